/// <summary>
/// Login account kind: None is 0, and the six after it run from 1 to 6.
/// </summary>
public enum LOGIN_TYPE
{
	None,
	Guest,
	ANDROID_GUEST,
	Google,
	Facebook,
	Kakao,
	Afreeca
}
