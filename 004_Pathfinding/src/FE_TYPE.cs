/// <summary>
/// Implicit values from zero: ShowTalk 0 through EndCameaPath 3.
/// </summary>
public enum FE_TYPE
{
	ShowTalk,
	HatchWave,
	CameraPath,
	EndCameaPath
}
