/// <summary>
/// Discount offers, in Action.All order. Bonus and ToConfirmButton use the position of a value,
/// and the store id is "telrono." + the lower-cased name, so names and order are fixed.
/// </summary>
public enum ActionTypes {
	Discount75_170000,
	Discount70_900000,
	Discount75_2200000
}
