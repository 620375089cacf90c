/// <summary>
/// Platform kind: Normal is an alias of None at 0, and the five after it run from 1 to 5.
/// </summary>
public enum PLATFORM_TYPE
{
	None,
	Normal = None,
	Google,
	GameCenter,
	Facebook,
	Kakao,
	Instagram
}
