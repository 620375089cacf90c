/// <summary>
/// Spaced values leave room for new layers; Default stays 0, Bottom below it.
/// </summary>
public enum UILayer
{
	Bottom = -1,
	Default,
	Layer1 = 10,
	Layer2 = 20,
	Layer3 = 30,
	Pop = 40,
	Pop2 = 45,
	Tip = 50,
	Tip2 = 55,
	Top = 60,
	Mode = 70,
	Mode2 = 80,
	// The loading screen's layer; views below it play the open sound.
	Loading = Mode
}
