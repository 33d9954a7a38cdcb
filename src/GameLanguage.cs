/// <summary>
/// The language the game's texts were read for.
/// </summary>
public class GameLanguage
{
	private LanguageKey key;

	public GameLanguage(LanguageKey _key)
	{
		key = _key;
	}
}
