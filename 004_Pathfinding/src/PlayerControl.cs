/*
 * Turns the local player's input into movement. Taps on ground, NPCs, other players or portals,
 * and a drag or long press that opens the move guide, all lead to MoveTo or PathFinding. These
 * snap the point onto the NavMesh, start the RoleStateManager run and send a throttled move
 * request to the server. The camera follows at a fixed offset each frame. Handlers registered in
 * OnEnable are removed in OnDisable.
 */
using UnityEngine;

public class PlayerControl : CityUnitControl
{
    RoleStateManager roleSM;
    public Vector3 cameraPos = Vector3.zero;
    private GameObject EffectTarget;
    float m_LastReqMoveTime;
    bool m_MoveGuide;

    Transform m_CameraTrans;

    protected override void Awake()
    {
        base.Awake();
        m_CameraTrans = GamePlayer.Instance.GetSceneManager().GetCameraTrans();
        cameraPos = GamePlayer.Instance.GetSceneManager().GetCameraOffset();
        // INVALID_POINT signals that the scene has no camera offset or angle configured, and fixed
        // defaults are used in that case.
        if (cameraPos == CommonDefine.INVALID_POINT)
        {
            cameraPos = new Vector3(0.0f, 4.8f, -10.0f);
        }
        Vector3 angle = GamePlayer.Instance.GetSceneManager().GetCameraAngle();
        if (angle == CommonDefine.INVALID_POINT)
        {
            angle = new Vector3(15.0f, 0.0f, 0.0f);
        }
        m_CameraTrans.eulerAngles = angle;
        m_CameraTrans.camera.fieldOfView = 45.0f;
        roleSM = new RoleStateManager(gameObject, SceneUnitType.MainPlayer);

		// The tap marker is parked at 9999 on each axis until OnMoveTarget places it at a tapped
		// point.
		EffectTarget = ResourcesManager.Instance.GetPrefab("MoveTarget");
        NsEffectManager.SetReplayEffect(EffectTarget);
        EffectTarget.transform.position = Vector3.one * 9999.0f;
    }

    private void OnEnable()
    {

        InputManager.Instance.RegisterInput(OnTap);
        InputManager.Instance.SetTapMoveTolerance(0.5f);
        InputManager.Instance.RegisterInput(OnDrag);
        InputManager.Instance.RegisterInput(OnFingerUp);
        InputManager.Instance.RegisterInput(OnLongPress);

        LogicEventDispatcher.Instance.AddListener(LogicEventType.MainUI_MoveGuide, OnReceiveLogicEvent);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.MainUI_CloseMoveGuide, OnReceiveLogicEvent);
    }
    private void OnDisable()
    {
        InputManager.Instance.UnRegisterInput(OnTap);
        InputManager.Instance.UnRegisterInput(OnDrag);
        InputManager.Instance.UnRegisterInput(OnFingerUp);
        InputManager.Instance.UnRegisterInput(OnLongPress);

        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.MainUI_MoveGuide, OnReceiveLogicEvent);
        LogicEventDispatcher.Instance.RemoveListener(LogicEventType.MainUI_CloseMoveGuide, OnReceiveLogicEvent);
    }

    private void Start()
    {

        // Only these layers are hit by the ray caster, and OnTap chooses its action from the hit
        // object's layer.
        InputManager.Instance.SetRayCasterLayer(1 << CommonDefine.Layer_Target| 1 << 22 | 1 << CommonDefine.Layer_Npc|1 << CommonDefine.Layer_Portal|1<< CommonDefine.Layer_OtherRole);
    }

    private void Update()
    {
        UpdateCamera();
        roleSM.Update(Time.deltaTime);
    }

    public void UpdateCamera()
    {
        // Only the position follows the player; the camera rotation set in Awake stays fixed.
        m_CameraTrans.position = gameObject.transform.position + cameraPos;
    }

    private void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.MainUI_MoveGuide)
        {
            CaculateMovePos();
        }
        else if (package.EventType == LogicEventType.MainUI_CloseMoveGuide)
        {
            GUIManager.Instance.HideView<MoveGuideView>();
            m_MoveGuide = false;
        }
    }

    private void CaculateMovePos()
    {
        // The yaw becomes 90 minus the guide angle, so an angle of 90 faces world forward and an
        // angle of 0 faces world right; each MoveGuide event then moves one unit ahead.
        float angle = GamePlayer.Instance.GetMoveGuideManager().m_angle;
        m_Transform.eulerAngles = new Vector3(0, -angle + 90, 0);
        MoveTo(m_Transform.forward * 1.0f + m_Transform.position);
    }

    private void OnDrag(DragGesture dragGesture)
    {
        if (dragGesture.State != GestureRecognitionState.Ended)
        {
            // A drag longer than 30 screen units opens the guide once, centred on the drag's start
            // with z zeroed, if the guide manager allows movement and one of the listed views is
            // showing.
            if (dragGesture.TotalMove.magnitude > 30.0f && !m_MoveGuide &&
                GamePlayer.Instance.GetMoveGuideManager().isMove)
            {
                if (GUIManager.Instance.IsViewEnabled<MainUI>() ||
                    GUIManager.Instance.IsViewEnabled<WorldBossView>() ||
                    GUIManager.Instance.IsViewEnabled<ForceFBPrepareView>())
                {
                    GamePlayer.Instance.GetMoveGuideManager()._centreScreenPos = dragGesture.StartPosition;
                    GamePlayer.Instance.GetMoveGuideManager()._centreScreenPos.z = 0;
                    GUIManager.Instance.ShowView<MoveGuideView>();
                    m_MoveGuide = true;
                }
            }
        }
        // Stored on every drag event, including the final one, so the guide sees the latest finger
        // position.
        GamePlayer.Instance.GetMoveGuideManager()._currentScreenPos = dragGesture.Position;
    }

    private void OnFingerUp(FingerUpEvent upEvent)
    {
        if (m_MoveGuide)
        {
            GUIManager.Instance.HideView<MoveGuideView>();
            m_MoveGuide = false;
        }
    }

    private void OnTap(TapGesture gesture)
    {
        // Ground taps move and show the marker, NPC or other-player taps start a talk, and portal
        // taps walk to the door.
        if (gesture.Selection == null)
        {
            return;
        }
        if (gesture.Selection.layer == CommonDefine.Layer_Target)
        {
            ScreenRaycastData data = gesture.Raycast;
            OnMoveTarget(data.Hit3D.point);
        }
        else if (gesture.Selection.layer == CommonDefine.Layer_Npc)
        {
            SceneNpc sceneNpc = GamePlayer.Instance.GetSceneManager().GetSceneNpc(gesture.Selection);
            if (sceneNpc != null)
            {
                sceneNpc.Talk();
            }
        }
        else if (gesture.Selection.layer == CommonDefine.Layer_OtherRole)
        {
            OtherPlayer otherPlayer = GamePlayer.Instance.GetSceneManager().GetOtherPlayer(gesture.Selection);
            if (otherPlayer != null)
            {
                otherPlayer.Talk();
            }
        }
        else if (gesture.Selection.layer == CommonDefine.Layer_Portal)
        {
            OnClickTransferDoor(gesture.Selection);
        }
    }

    private void OnLongPress(LongPressGesture gesture)
    {
        if (!m_MoveGuide)
        {
            if (GUIManager.Instance.IsViewEnabled<MainUI>() || GUIManager.Instance.IsViewEnabled<WorldBossView>())
            {
                // Unlike a drag, a long press opens the guide at the press position without
                // checking ForceFBPrepareView or the manager's move flag.
                GamePlayer.Instance.GetMoveGuideManager()._centreScreenPos = gesture.Position;
                GamePlayer.Instance.GetMoveGuideManager()._centreScreenPos.z = 0;
                m_MoveGuide = true;
                GUIManager.Instance.ShowView<MoveGuideView>();
            }
        }
    }

    private void OnMoveTarget(Vector3 target)
    {
        MoveTo(target);
        EffectTarget.transform.position = target;
        NsEffectManager.RunReplayEffect(EffectTarget, true);
    }

    public override void MoveTo(Vector3 target)
    {
        // These run before the target is checked, so an unreachable tap still cancels the scene
        // crossing and resets CurrentSetID.
        GamePlayer.Instance.GetSceneManager().CancelCrossScene();
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.PathFinding, false);
        GamePlayer.Instance.GetPveLevelManager().CurrentSetID = 0;

        target = CalculateTarget(target);
        if (target != CommonDefine.INVALID_POINT)
        {
            roleSM.SetMoveTarget(target);
            RequestServerMove(target);
        }
    }

    public void PathFinding(Vector3 target, CommonVoidDelegate callBack)
    {
        target = CalculateTarget(target);
		// CalculateTarget fills m_Agent.path; on a partial path, the last corner replaces the
		// target so that arrival can be reached and the callback can fire.
		if (m_Agent.path != null && m_Agent. path.status == NavMeshPathStatus.PathPartial && m_Agent.path.corners.Length > 0)
        {
			target = m_Agent. path.corners[m_Agent.path.corners.Length -1];
        }
        if (target != CommonDefine.INVALID_POINT)
        {
            roleSM.SetMoveTarget(target, callBack);
            RequestServerMove(target);
        }
    }

    private void OnClickTransferDoor(GameObject door)
    {
        if (door == null)
        {
            return;
        }
        TransferDoor transferDoor = door.GetComponent<TransferDoor>();
        if (transferDoor != null)
        {
            GamePlayer.Instance.GetPveLevelManager().ClearGuideLevelInfoView();
            // The stop point is two units toward world minus Z from the door.
            PathFinding(transferDoor.CacheTransform.position - Vector3.forward * 2.0f, OnReachTransferDoor);
        }
    }

    private void OnReachTransferDoor()
    {
        Debug.Log("OnReachTransferDoor");
        // On arrival the door is looked up again as the nearest one, rather than kept from the
        // click.
        TransferDoor transferDoor = GamePlayer.Instance.GetSceneManager().GetNearestTransferPoint(this.m_Transform.position);
        if (transferDoor != null)
        {
            //Call Sys: EnterScene
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqEnterScene(transferDoor.TransferSceneId, transferDoor.ExitPostion);
        }
    }

    private void RequestServerMove(Vector3 target)
    {
        // A request is sent only if the scene syncs movement and m_SyncMoveInterval seconds have
        // passed; a skipped target is never sent later.
        if (GamePlayer.Instance.GetSceneManager().NeedSyncMove() && (Time.time - m_LastReqMoveTime >= CommonDefine.SettingDefine.m_SyncMoveInterval))
        {
            m_LastReqMoveTime = Time.time;
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqMoveScene(target);
        }
    }

    public void WarpPos(Vector3 pos)
    {
        // Forcing isEndRun returns the state machine to idle on the next update after the
        // teleport.
        roleSM.isEndRun = true;
        m_Agent.Warp(pos);
    }
}
