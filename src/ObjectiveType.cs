/// <summary>
/// Bonus objectives of a race (CC.RacesObjectives). NoCollisions carries no number (value -1).
/// </summary>
public enum ObjectiveType {
	DriftPoints,
	SingleDrift,
	MaxSpeed,
	FlyTime,
	NoCollisions,
	TimeAttack
}
