/*
 * Lets the player redeem a gift code. The send button rejects empty input with a popup; otherwise
 * it passes the code to HttpServer along with OnActivityCallBack, which maps the reply string to a
 * popup. Hide clears the input field.
 */
using UnityEngine;

public class OpGift : OpActivityTemplate
{
	private UIInput m_InputGiftCode;

	public OpGift(GameObject tempObj, OpActivityView view, int tempId)
		: base(tempObj, view, tempId)
	{
		m_InputGiftCode = UIHelper.GetChild<UIInput>(m_Obj, "InputCode");
		UIButton btnSend = UIHelper.GetChild<UIButton>(m_Obj, "BtnSend");
		EventDelegate.Add(btnSend.onClick, SendGiftCodeHandler);
	}

	private void SendGiftCodeHandler()
	{
		if (string.IsNullOrEmpty(m_InputGiftCode.value))
		{
			GUIManager.Instance.ShowPopView("GiftCodeUnValid");
		}
		else
		{
			HttpServer.Instance.SendGiftCodeActivite(m_InputGiftCode.value, OnActivityCallBack);
		}
	}

	/// <summary>
	/// Empty replies are ignored. "ok" clears the input, while "0", "-1", "-2", "-3" and "no" each
	/// open their own popup; any other reply is only logged. The comparisons are case-sensitive.
	/// </summary>
	private void OnActivityCallBack(string arg)
	{
		if (string.IsNullOrEmpty(arg))
		{
			return;
		}

		Debuger.Log("OnGiftCallBack: " + arg);
		// 注：当礼品码无异常情况下，arg返回值为OK，与类型(int)不冲突
		if (arg == "ok" && m_InputGiftCode != null)
		{
			m_InputGiftCode.value = string.Empty;
		}
		else if (arg == "0")
		{
			GUIManager.Instance.ShowPopView("GiftCodeUsed");
		}
		else if (arg == "-1")
		{
			GUIManager.Instance.ShowPopView("GiftCodeNotExist");
		}
		else if (arg == "-2")
		{
			GUIManager.Instance.ShowPopView("GiftCodeDateOut");
		}
		else if (arg == "-3")
		{
			GUIManager.Instance.ShowPopView("GiftHasGet");
		}
		else if (arg == "no")
		{
			GUIManager.Instance.ShowPopView("GiftGetFailed");
		}
	}

	public override void Hide()
	{
		m_InputGiftCode.value = string.Empty;
		base.Hide();
	}
}
