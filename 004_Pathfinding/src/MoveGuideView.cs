/*
 * Draws an on-screen movement dial that is fed from GamePlayer's move guide manager. OnShow
 * converts the manager's centre screen position into UI local coordinates, places the dial there
 * and resets the knob. Each frame Update measures the touch offset from the centre, stores its
 * angle on the manager, moves the knob within m_preSetDis and sends MainUI_MoveGuide.
 */
using UnityEngine;

public class MoveGuideView : IView
{
	protected override void Init()
	{
		this.NeedUpdate = true;
		this.m_IsStack = false;
		this.m_Layer = UILayer.Layer1;
		this.m_IsAudio = false;
		base.Init();
		this.InitNGUI();
	}

	private void InitNGUI()
	{
		this.m_luoPanObj = base.GetChild("luoPan");
		this.m_moveObj = base.GetChild("luoPan/moveObj");
	}

	protected override void OnShow()
	{
		base.OnShow();
		Vector3 centreScreenPos = GamePlayer.Instance.GetMoveGuideManager()._centreScreenPos;
		// Moves the screen origin to the screen centre and scales to a 768-high reference. For
		// example, on a 2048x1536 screen the point (1536,768) becomes (512,0)*0.5 = (256,0).
		this.m_centreLocalPos = (centreScreenPos + this.m_offset) * this.scale;
		this.m_luoPanObj.transform.localPosition = this.m_centreLocalPos;
		this.m_moveObj.transform.localPosition = Vector3.zero;
		// Setting current to the centre makes Update return early until new input moves it.
		GamePlayer.Instance.GetMoveGuideManager()._currentScreenPos = GamePlayer.Instance.GetMoveGuideManager()._centreScreenPos;
	}

	public override void Update()
	{
		base.Update();
		Vector3 currentScreenPos = GamePlayer.Instance.GetMoveGuideManager()._currentScreenPos;
		Vector3 centreScreenPos = GamePlayer.Instance.GetMoveGuideManager()._centreScreenPos;
		if (currentScreenPos == centreScreenPos)
		{
			return;
		}
		Vector2 lhs = new Vector2((currentScreenPos - centreScreenPos).x, (currentScreenPos - centreScreenPos).y);
		// Vector2.Angle gives 0 to 180, so offsets below the x axis are mirrored to give 0 to 360.
		// For example, (0,-1) gives 90, which becomes 270.
		float num = Vector2.Angle(lhs, Vector2.right);
		if (lhs.y < 0f)
		{
			num = 360f - num;
		}
		GamePlayer.Instance.GetMoveGuideManager().m_angle = num;
		// Inside the radius the knob follows the offset. Beyond it the knob is placed on the
		// circle in the same direction.
		if (Vector3.Distance(currentScreenPos, centreScreenPos) <= GamePlayer.Instance.GetMoveGuideManager().m_preSetDis)
		{
			this.m_moveObj.transform.localPosition = currentScreenPos - centreScreenPos;
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUI_MoveGuide);
		}
		else
		{
			Vector3 a = new Vector3(currentScreenPos.x, currentScreenPos.y);
			Vector3 b = new Vector3(centreScreenPos.x, centreScreenPos.y);
			Vector3 normalized = (a - b).normalized;
			Vector3 localPosition = normalized * GamePlayer.Instance.GetMoveGuideManager().m_preSetDis;
			this.m_moveObj.transform.localPosition = localPosition;
			LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.MainUI_MoveGuide);
		}
	}

	private GameObject m_luoPanObj;

	private GameObject m_moveObj;

	private Vector3 m_centreLocalPos;

	/// <summary>
	/// Computed once when the field is initialized, from the screen height at that moment.
	/// </summary>
	private float scale = 768f / (float)Screen.height;

	private Vector3 m_offset = new Vector3((float)(-Screen.width / 2), (float)(-Screen.height / 2), 0f);
}
