/*
 * Gives a waiting fight-result screen two buttons: one asks FightData to send the fight result
 * again, the other leaves the fight scene.
 */
using UnityEngine;

public class FightResultWaitView : IView
{
	protected override void Init()
	{
		m_IsAudio = false;
		m_IsStack = false;
		UIButton child = GetChild<UIButton>("BtnSend");
		EventDelegate.Add(child.onClick, OnBtnSendHandler);
		UIButton child2 = GetChild<UIButton>("BtnBack");
		EventDelegate.Add(child2.onClick, OnBtnBackHandler);
	}

	private void OnBtnSendHandler()
	{
		FightData.Instance().SendFightResult();
	}

	private void OnBtnBackHandler()
	{
		GamePlayer.Instance.GetSceneManager().ExitFightScene();
	}
}
