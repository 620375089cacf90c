/// <summary>
/// Nine implicit values from zero: SpecialTrain 0 through BingFaFatigueRecovery 8.
/// </summary>
public enum ERoyalWorldLogType
{
	SpecialTrain,
	SpecialTrainExp,
	DiscoveryingFinish,
	SpecialDiscoveryNewEvent,
	RoyalSetPosReocrd,
	SpecialRoyalCanOperate,
	SpecialSnatchCompound,
	SnatchCompoundedRecord,
	BingFaFatigueRecovery
}
