/// <summary>
/// The three race modes, in this order: the localized mode titles, MainMenu's "shown" bit mask and
/// Notification's dop are positional, and the names build scene and sprite names ("Scene_Sprint01_01",
/// "map_sprint_button"). Every Enum.GetValues loop indexes CC tables that have exactly these keys.
/// </summary>
public enum RaceMode {
	Sprint,
	Drift,
	Time
}
