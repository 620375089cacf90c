/*
 * Runs the character-creation screen: four toggles pick a portrait slot, a text input holds the
 * name, and the enter button validates the name and sends ReqCreateChar with the chosen slot.
 * Names come from three cached strings (custom, male, female) that OnReceiveLogicEvent fills from
 * Random_Name_Update events. RefreshPlayerName copies one of them into the input. It detaches
 * OnPlayerNameChange first, so that writing the input from code is not treated as the player
 * typing.
 */
using System;
using System.Collections.Generic;

public class CreateRoleView : IView
{
	private UIInput m_InputName;

	private bool m_IsCustom;

	/// <summary>
	/// 1-based slot number, matching the toggle names "1" to "4"; it is sent to ReqCreateChar and
	/// used for the sex lookup.
	/// </summary>
	private int m_PlayerIndex = 1;

	private List<UIToggle> m_ToggleList = new List<UIToggle>();

	/// <summary>
	/// RefreshPlayerName uses the custom name first if it is not empty, then the male name when
	/// GetSex returns 1, else the female name.
	/// </summary>
	private string m_MaleName = string.Empty;

	private string m_FemaleName = string.Empty;

	private string m_CustomName = string.Empty;

	protected override void Init()
	{
		m_IsStack = false;
		m_IsAudio = false;
		m_InputName = GetChild<UIInput>("InputName");
		UIButton child = GetChild<UIButton>("BtnEnterGame");
		EventDelegate.Add(child.onClick, OnBtnEnterGameHandler);
		UIButton child2 = GetChild<UIButton>("BtnRandomName");
		EventDelegate.Add(child2.onClick, OnBtnRandomNameHandler);
		child2.gameObject.SetActive(value: false);
		for (int i = 1; i <= 4; i++)
		{
			UIToggle child3 = GetChild<UIToggle>("PlayerGrid/" + i);
			UIHelper.SetPlayerHeadSprite(child3.GetComponent<UISprite>(), DataManager.Instance.PlayerDescContainer.GetBigHead(i));
			UIHelper.SetPlayerHeadSprite(UIHelper.GetChild<UISprite>(child3.gameObject, "Checkmark"), DataManager.Instance.PlayerDescContainer.GetBigHead(i));
			EventDelegate.Add(child3.onChange, OnChangePlayer);
			m_ToggleList.Add(child3);
		}
		// The int overload of Random.Range excludes its upper bound, so with four toggles the
		// first selection is slot 1, 2 or 3.
		m_PlayerIndex = UnityEngine.Random.Range(1, m_ToggleList.Count);
		m_ToggleList[m_PlayerIndex - 1].value = true;
		InputManager.Instance.SetRayCasterLayer(4194304);
	}

	protected override void OnShow()
	{
		RefreshPlayerName();
		// The handler is added after the refresh because RefreshPlayerName removes it, so the
		// refreshed text never sets m_IsCustom.
		EventDelegate.Add(m_InputName.onChange, OnPlayerNameChange);
	}

	private void OnPlayerNameChange()
	{
		m_IsCustom = true;
		if (UIInput.current != null)
		{
			m_CustomName = UIInput.current.value;
		}
	}

	private void OnBtnEnterGameHandler()
	{
		// Spaces are stripped before checking, so "Ab cd ef" becomes "Abcdef": 6 characters, which
		// passes. IsMatch takes the string by ref, so the name sent is whatever it leaves there.
		string input = m_InputName.value.Replace(" ", string.Empty);
		if (input.Length > 6)
		{
			GUIManager.Instance.ShowPopView("RoleNameTooLong");
		}
		else if (DataManager.Instance.FilterWordContainer.IsMatch(ref input))
		{
			GUIManager.Instance.ShowPopView("RoleNameInvalid");
		}
		else
		{
			NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqCreateChar(input, m_PlayerIndex);
		}
	}

	private void OnBtnRandomNameHandler()
	{
		PlayerDesc data = DataManager.Instance.PlayerDescContainer.GetData(m_PlayerIndex);
		if (data != null)
		{
			NetLogicManager.Instance.GetNetLogic<LoginNetLogic>().ReqRandomCharName(data.m_sex);
		}
	}

	private void OnChangePlayer()
	{
		if (UIToggle.current.value)
		{
			// The toggle objects are named by slot number, so parsing the name gives the index
			// directly.
			m_PlayerIndex = Convert.ToInt32(UIToggle.current.name);
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Create_Player_Change, m_PlayerIndex);
			for (int i = 1; i <= m_ToggleList.Count; i++)
			{
				if (m_PlayerIndex == i)
				{
					// GetBigHead gets the raw slot index here, as in Init.
					UIHelper.SetPlayerNameSprite(GetChild<UISprite>("PlayerGrid/" + i + "/Sprite"), DataManager.Instance.PlayerDescContainer.GetBigHead(i), bHigh: true);
				}
				else
				{
					UIHelper.SetPlayerNameSprite(GetChild<UISprite>("PlayerGrid/" + i + "/Sprite"), DataManager.Instance.PlayerDescContainer.GetBigHead(i), bHigh: false);
				}
			}
		}
	}

	public override void OnReceiveLogicEvent(EventPackage package)
	{
		if (package.EventType != LogicEventType.Random_Name_Update)
		{
			return;
		}
		// The first Random_Name_Update only fills the female name and returns without refreshing
		// the input.
		if (string.IsNullOrEmpty(m_FemaleName))
		{
			m_FemaleName = package.EventObject[0].ToString();
			return;
		}
		if (m_IsCustom)
		{
			m_CustomName = package.EventObject[0].ToString();
		}
		else if (DataManager.Instance.PlayerDescContainer.GetSex(m_PlayerIndex) == 1)
		{
			m_MaleName = package.EventObject[0].ToString();
		}
		else
		{
			m_FemaleName = package.EventObject[0].ToString();
		}
		// This refresh leaves the onChange handler detached, and only OnShow adds it back.
		RefreshPlayerName();
	}

	private void RefreshPlayerName()
	{
		EventDelegate.Remove(m_InputName.onChange, OnPlayerNameChange);
		if (!string.IsNullOrEmpty(m_CustomName))
		{
			m_InputName.value = m_CustomName;
		}
		else if (DataManager.Instance.PlayerDescContainer.GetSex(m_PlayerIndex) == 1)
		{
			m_InputName.value = m_MaleName;
		}
		else
		{
			m_InputName.value = m_FemaleName;
		}
	}
}
