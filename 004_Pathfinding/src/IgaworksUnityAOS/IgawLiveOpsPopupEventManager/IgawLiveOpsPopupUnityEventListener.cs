/*
 * Internal callback contract with two parameterless hooks, one for a popup click and one for its
 * cancel button.
 */
namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	internal interface IgawLiveOpsPopupUnityEventListener
	{
		void onPopupClick();

		void onCancelPopupBtnClick();
	}
}
