/// <summary>
/// Car classes. Bonus.GetBonusUpgradePrice takes the value at position log2(classID), so the
/// order follows the class bits of RaceRequirement.CarClasses: 1 = A2, 2 = A1, 4 = B2, 8 = B1,
/// 16 = C2, 32 = C1.
/// </summary>
public enum CarClassesEnum {
	A2,
	A1,
	B2,
	B1,
	C2,
	C1
}
