public enum SDK_ENVIRONMENT
{
	None,
	Default,
	BASE,
	eSimple,
	Normal,
	Qutang,
	AsyncLoginCer,
	SyncLoginCer,
	ComplexSyncLoginCer,
	KakaoSyncLoginCer
}
