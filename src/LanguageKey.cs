public enum LanguageKey
{
	English
}
