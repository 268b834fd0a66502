/// <summary>
/// The tables Words and Words_Template can force; MULTI follows the device's language.
/// </summary>
public enum Language
{
	MULTI,
	ENGLISH,
	RUSSIAN,
	JAPAN,
	FRENCH,
	GERMAN,
	KOREAN,
	PORTUGUESE,
	SPANISH,
	ITALIAN,
	CHINESE
}
