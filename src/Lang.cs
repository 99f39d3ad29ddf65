/// <summary>
/// Interface languages. The names are those of UnityEngine.SystemLanguage, because
/// Utils.SetLocalization parses Application.systemLanguage.ToString() and the saved name.
/// </summary>
public enum Lang {
	English,
	Russian,
	German,
	French,
	Italian,
	Spanish,
	Korean
}
