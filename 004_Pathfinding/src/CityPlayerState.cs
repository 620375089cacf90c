/// <summary>
/// Town role states: idle is 0, the default value, and running is 1.
/// </summary>
public enum CityPlayerState
{
	CITY_ROLE_IDLE,
	CITY_ROLE_RUN
}
