/// <summary>
/// Car parts that can be upgraded. The position of a value is its index in UpgradeParams.GetAll()
/// and SetUpgrade, and "btn 1".."btn 6" follow it, so this order must not change.
/// </summary>
public enum UpgradeItem {
	Engine,
	Intake,
	Handling,
	Tires,
	Weight,
	Gearbox
}
