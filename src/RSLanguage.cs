/// <summary>
/// A language as the player sees it in the settings.
/// </summary>
public class RSLanguage
{
	private LanguageType m_type;

	public RSLanguage(LanguageType type)
	{
		m_type = type;
	}

	/// <summary>
	/// The language's name in the language itself.
	/// </summary>
	public string GetLanguageDescription()
	{
		switch (m_type)
		{
			case LanguageType.Traditional:
				return "繁體中文";
			case LanguageType.Simplified:
				return "简体中文";
			case LanguageType.English:
				return "English";
			case LanguageType.Japan:
				return "日本語";
			default:
				return string.Empty;
		}
	}
}
