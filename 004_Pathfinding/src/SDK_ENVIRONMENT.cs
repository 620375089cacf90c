public enum SDK_ENVIRONMENT
{
	None,
	BASE,
	/// <summary>The plain account login, as the login view names it; the net logic names it BASE.</summary>
	Default = BASE,
	eSimple,
	Normal,
	Qutang,
	AsyncLoginCer,
	SyncLoginCer,
	ComplexSyncLoginCer,
	KakaoSyncLoginCer
}
