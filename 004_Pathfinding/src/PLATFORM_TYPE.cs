public enum PLATFORM_TYPE
{
	None,
	Normal,
	Google,
	GameCenter,
	Facebook,
	Kakao,
	Instagram
}
