/*
 * Drives the battle camera through a state machine held in curState. Each Update frame picks a
 * focus point for the current state: a free drag point, an army being followed, a focused unit, a
 * story unit, or a forward push in the moba state. It then eases the FOV zoom toward a clamped
 * ideal and lerps the camera to the focus plus an orbit offset, looking back along that offset.
 * Drag, pinch and twist input adjust the ideal focus, zoom and offset, and every focus point goes
 * through ConstrainToMoveArea. Start picks a random preview path and hooks StartGame to its end,
 * which later triggers the fight-start UI event from Update.
 */
using UnityEngine;
using System.Collections.Generic;
public class BattleCamera : MonoBehaviour
{

    /// <summary>
    /// State to return to after UnFocus or StoryEnd; Focus and StoryBegin only overwrite it when
    /// not already focusing, unfocusing or in a story, so nested calls keep the original state.
    /// </summary>
    public BattleCameraState lastState;
    public BattleCameraState curState;//相机状态机

    /// <summary>
    /// Focus point the camera orbits; it is the listener object created in Awake, so moving the
    /// focus also moves that listener.
    /// </summary>
    private Transform focusTransform;//相机焦点的Transform
    private Transform cachedTransform;
    
    /// <summary>
    /// Picked at random in Start from m_PathAnimatorLists; stays null when that list is empty, and
    /// every use checks for that.
    /// </summary>
    private CameraPathAnimator m_CurrentAnimator;
    public List<CameraPathAnimator> m_PathAnimatorLists;

	public bool needSeek;

    public GameObject moveArea;
    /// <summary>
    /// Bounds is a struct, so these are world boxes captured once in Start; later changes to the
    /// colliders are not seen here.
    /// </summary>
    private List<Bounds> moveAreaBoundsList;

    private float sensitivity = 0.03f;//镜头旋转滑动灵敏度
    /// <summary>
    /// Factor for easing the focus in the normal state; OnDrag overwrites it with the drag's total
    /// length, so a longer drag makes the focus catch up faster.
    /// </summary>
    private float normalSpeed = 8f;//镜头正常模式下移动速度

    /// <summary>
    /// The camera sits at focus + offset and looks along -offset; x and z stay on a circle of
    /// radius rTwist while y stays 40.
    /// </summary>
    private Vector3 offset;//相机偏移
    private float rTwist = 28f;//偏移基础量

    private float postZoomAmount;//缩放量的中间缓冲量
    private Vector3 idealFoucsPos;//理想焦点位置
    private float idealZoomAmount;//理想的缩放量
    private float zoomSpeed = 5f;//缩放速度
    /// <summary>
    /// Subtracted from defaultFov to give the FOV: zoom 10 gives FOV 36, zoom -15 gives FOV 61.
    /// </summary>
    private float zoomAmount;//当前的缩放量
    private float minZoomAmount = -15f;//镜头近缩放量
    private float maxZoomAmount = 10f;//镜头远缩放量
    private float zoomSmoothSpeed = 6f;//镜头缩放平滑速度
    private float defaultFov = 46f;//默认fov值

    /// <summary>
    /// Seconds of normal-state time before the camera returns to following the army; each drag and
    /// each follow frame reset it to 4.
    /// </summary>
    private float autoFollowTime = 4f;//镜头自动跟随
    
    public bool enableOperate = true;//镜头是否响应手势

    // FingerGestures
    private DragGesture dragGesture;

    private Army followArmy;

    private MiliBase focusMili;
    private MiliBase storyMili;

    // cache moba start camera param
    private float mobaStart = 1f;
    /// <summary>
    /// Time.time when StartGame ran; Update sends UI_Fight_Start once mobaStart seconds have passed
    /// after it while needDelay is set.
    /// </summary>
    private float endTime;
    private bool needDelay;
    private bool isShakeing;

    public float IdealZoomAmount {
        get { return idealZoomAmount; }
        // Kept within [-15, 10]; Update eases ZoomAmount toward this value in every state except
        // moba.
        set { idealZoomAmount = Mathf.Clamp(value, minZoomAmount, maxZoomAmount); }
    }
    public float ZoomAmount {
        get { return zoomAmount; }
        set {
            zoomAmount = Mathf.Clamp(value, minZoomAmount, maxZoomAmount);
            // Floored at 0.1 so the field of view never reaches zero or goes negative.
            CameraFov = Mathf.Max(defaultFov - zoomAmount, 0.1f);
        }
    }

    private float CameraFov {
        // Needs a Camera component on the same GameObject.
        get { return GetComponent<Camera>().fieldOfView; }
        set { GetComponent<Camera>().fieldOfView = value; }
    }
    /* 初始化 */
    private void Awake() {
        cachedTransform = transform;
        // Stored view setting is turned into a zoom amount, e.g. a stored 40 gives 46 - 40 = 6,
        // then clamped.
        IdealZoomAmount = defaultFov - PlayerPrefsManager.Instance.GetViewZoom();
        // Start of the twist circle: angle 0, so x = rTwist and z = 0.
        offset = new Vector3(rTwist, 40, 0);
        focusTransform = AudioManager.Instance.CreateListener().transform;
        focusTransform.position = Vector3.zero;
        focusTransform.rotation = Quaternion.identity;
    }
    private void OnDestroy()
    {
        if (m_CurrentAnimator != null)
        {
            if (m_CurrentAnimator.cameraPath.nextPath != null)
            {
                // Unsubscribes from the same animator Start subscribed to: the chained path's
                // animator if there is one, else the current one.
                m_CurrentAnimator.cameraPath.nextPath.GetComponent<CameraPathAnimator>().AnimationFinishedEvent -= StartGame;
            }
            else 
            {
                m_CurrentAnimator.AnimationFinishedEvent -= StartGame;
            }
        }
    }
    private void OnEnable() {
        // Paired with the UnRegisterInput calls in OnDisable so a disabled camera gets no
        // gestures.
        InputManager.Instance.RegisterInput(OnDrag);
        InputManager.Instance.RegisterInput(OnPinch);
        InputManager.Instance.RegisterInput(OnTwist);
	}
    private void OnDisable(){
        InputManager.Instance.UnRegisterInput(OnDrag);
        InputManager.Instance.UnRegisterInput(OnPinch);
        InputManager.Instance.UnRegisterInput(OnTwist);
    }

    void Start() 
    {
        enableOperate = true;
        moveAreaBoundsList = new List<Bounds>();
        // The true argument also collects colliders on inactive children.
        BoxCollider[] boxArray = moveArea.GetComponentsInChildren<BoxCollider>(true);
        for (int i = 0; i < boxArray.Length; i++) 
        {
            moveAreaBoundsList.Add(boxArray[i].bounds);
        }
        //预览动画
        if (m_PathAnimatorLists.Count > 0)
        {
            // The int overload's upper bound is exclusive, so every index from 0 to Count-1 can be
            // picked.
            int nRandom = Random.Range(0, m_PathAnimatorLists.Count);
            m_CurrentAnimator = m_PathAnimatorLists[nRandom];
            if (FightData.Instance().eBattleType == EBattleType.BT_WORLD_BOSS)
            {
                // For world boss battles the chained path is dropped, so StartGame hooks onto the
                // first path's finish instead.
                m_CurrentAnimator.cameraPath.nextPath = null;
            }
        }
        
        if (m_CurrentAnimator != null)
        {
            
            // Preview does not play by itself; ShowAround starts it.
            m_CurrentAnimator.playOnStart = false;
            if (m_CurrentAnimator.cameraPath.nextPath != null)
            {
                // With a chained path, StartGame waits for the second path to finish, and that
                // path moves this camera too.
                m_CurrentAnimator.cameraPath.nextPath.GetComponent<CameraPathAnimator>().AnimationFinishedEvent += StartGame;
                m_CurrentAnimator.cameraPath.nextPath.GetComponent<CameraPathAnimator>().animationObject = cachedTransform;
            }
            else
            {
                m_CurrentAnimator.AnimationFinishedEvent += StartGame;
            }
            m_CurrentAnimator.animationObject = cachedTransform;
        }
        else 
        {
            // With no preview path the game starts at once.
            StartGame();
        }
    }
    
    private void OnDrag(DragGesture gesture){
    	if (!enableOperate) return;

        if (curState == BattleCameraState.BATTLE_CAMERA_SID_NORMAL) {
            // The release frame counts as no gesture, so it moves nothing, though the auto-follow
            // timer is still reset.
            gesture = gesture.State == GestureRecognitionState.Ended ? null : gesture;
            if (gesture != null) {

                if (gesture.DeltaMove.SqrMagnitude() > 0.0f) {

                    Vector2 delta = sensitivity * gesture.DeltaMove;
                    // The drag is mapped onto the camera's right and up axes, then flattened so
                    // the focus stays level; e.g. a 100-pixel horizontal drag gives 3 units along
                    // the camera's right. It is subtracted so the scene follows the finger.
                    Vector3 dir = delta.x * cachedTransform.right + delta.y * cachedTransform.up;
                    dir.y = 0;
                    idealFoucsPos -= dir;
                    idealFoucsPos = ConstrainToMoveArea(idealFoucsPos);
                    normalSpeed = gesture.TotalMove.magnitude;
                }
            }
            autoFollowTime = 4f;
        }
        else if (curState == BattleCameraState.BATTLE_CAMERA_SID_FOLLOW) {
            gesture = gesture.State == GestureRecognitionState.Ended ? null : gesture;
            // In the follow state a drag only gives control back: the focus is seeded from its
            // current position so the camera does not jump, and this drag's delta is not applied.
            curState = BattleCameraState.BATTLE_CAMERA_SID_NORMAL;
            idealFoucsPos = focusTransform.position;
            idealFoucsPos = ConstrainToMoveArea(idealFoucsPos);
        }

    }

    private void OnTwist(TwistGesture gesture) {
    	if (!enableOperate) return;

        if (curState == BattleCameraState.BATTLE_CAMERA_SID_NORMAL || curState == BattleCameraState.BATTLE_CAMERA_SID_FOLLOW) {
            if (gesture.Phase == ContinuousGesturePhase.Updated) {

                // Recovers the orbit angle from offset.z because the offset lies on the rTwist
                // circle. The angle is clamped to ±45°, so for a delta of 10 from angle 0 it
                // becomes -0.2 rad, giving x ≈ 27.44 and z ≈ -5.56.
                float angle = Mathf.Asin(offset.z / rTwist);
                angle -= gesture.DeltaRotation * 0.02f;
                angle = Mathf.Clamp(angle, -Mathf.PI / 4, Mathf.PI / 4);
                float x = rTwist * Mathf.Cos(angle);
                float z = rTwist * Mathf.Sin(angle);
                offset = new Vector3(x, 40, z);
            }
        }
    }

    private void OnPinch(PinchGesture gesture) {
    	if (!enableOperate) return;

        if (curState == BattleCameraState.BATTLE_CAMERA_SID_NORMAL || curState == BattleCameraState.BATTLE_CAMERA_SID_FOLLOW) {
            // Each centimetre of pinch delta changes the ideal zoom by 5; the setter clamps it and
            // Update eases the real zoom toward it.
            IdealZoomAmount += zoomSpeed * gesture.Delta.Centimeters();
        }
    }

    
    #region update camera
    /// <summary>
    /// Camera motion uses unscaledDeltaTime, so it keeps moving when the time scale is slowed or
    /// zero, while the auto-follow countdown below uses scaled deltaTime.
    /// </summary>
    private void Update() {
        if (curState == BattleCameraState.BATTLE_CAMERA_SID_MOBA) {
            // 镜头向前移动
            Vector3 targetPos = cachedTransform.forward;
            targetPos.y = 0f;
            // Moba state: moves along the flattened forward axis at 6 units a second with no focus
            // or zoom handling.
            cachedTransform.position += targetPos * Time.unscaledDeltaTime * 6f;
        }
        else if (curState == BattleCameraState.BATTLE_CAMERA_SID_FOLLOW) {
            // 自动跟随我方部队
            idealFoucsPos = followArmy.GetTrans().position + followArmy.GetTrans().forward * 8;
            idealFoucsPos = ConstrainToMoveArea(idealFoucsPos);
            
            ZoomAmount = Mathf.Lerp(ZoomAmount, IdealZoomAmount, Time.unscaledDeltaTime * zoomSmoothSpeed);
            focusTransform.position = idealFoucsPos;
            
            cachedTransform.position = Vector3.Lerp(cachedTransform.position, focusTransform.position + offset, Time.unscaledDeltaTime * 3);
            cachedTransform.rotation = Quaternion.Lerp(cachedTransform.rotation, Quaternion.LookRotation(-offset), Time.unscaledDeltaTime * 10);

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Camera_Move);

            autoFollowTime = 4f;

        }
        else if (curState == BattleCameraState.BATTLE_CAMERA_SID_STORY) {
            idealFoucsPos = storyMili.GetTrans().position;
            idealFoucsPos = ConstrainToMoveArea(idealFoucsPos);
            
            ZoomAmount = Mathf.Lerp(ZoomAmount, IdealZoomAmount, Time.unscaledDeltaTime * zoomSmoothSpeed);
            float dampenSpeed = Vector3.Distance(focusTransform.position, idealFoucsPos);
            // The easing factor grows with distance, e.g. 20 units away at 60 fps gives 20 × 0.15
            // / 60 = 0.05 per frame, so far targets close quickly and near ones settle gently.
            focusTransform.position = Vector3.Lerp(focusTransform.position, idealFoucsPos, Time.unscaledDeltaTime * dampenSpeed * 0.15f);

            cachedTransform.position = Vector3.Lerp(cachedTransform.position, focusTransform.position + offset, Time.unscaledDeltaTime * 13);
            cachedTransform.rotation = Quaternion.Lerp(cachedTransform.rotation, Quaternion.LookRotation(-offset), Time.unscaledDeltaTime * 10);

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Camera_Move);
        }
        else if (curState == BattleCameraState.BATTLE_CAMERA_SID_NORMAL) {
            ZoomAmount = Mathf.Lerp(ZoomAmount, IdealZoomAmount, Time.unscaledDeltaTime * zoomSmoothSpeed);

            // With the default normalSpeed of 8, the lerp factor is 0.8 per second of unscaled
            // time.
            focusTransform.position = Vector3.Lerp(focusTransform.position, idealFoucsPos, Time.unscaledDeltaTime * normalSpeed * 0.1f);

            cachedTransform.position = Vector3.Lerp(cachedTransform.position, focusTransform.position + offset, Time.unscaledDeltaTime * 13);
            cachedTransform.rotation = Quaternion.Lerp(cachedTransform.rotation, Quaternion.LookRotation(-offset), Time.unscaledDeltaTime * 10);

            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Camera_Move);

            // 视角锁定归位
            if (followArmy != null && !followArmy.IsDead() && !followArmy.m_bIsDisappear) {
                autoFollowTime -= Time.deltaTime;
                if (autoFollowTime < 0f) {
                    curState = BattleCameraState.BATTLE_CAMERA_SID_FOLLOW;
                }
            }

        }
        // 镜头锁定
        else if (curState == BattleCameraState.BATTLE_CAMERA_SID_FOCUSING) {

            ZoomAmount = Mathf.Lerp(ZoomAmount, IdealZoomAmount, Time.unscaledDeltaTime * zoomSmoothSpeed);

            idealFoucsPos = focusMili.GetTrans().position + focusMili.GetTrans().forward * 8;
            idealFoucsPos = ConstrainToMoveArea(idealFoucsPos);

            focusTransform.position = Vector3.Lerp(focusTransform.position, idealFoucsPos, Time.unscaledDeltaTime * 7);
            // Focusing moves the camera closer and lower, e.g. offset (28,40,0) becomes
            // (23.8,16,0), for a flatter look; this state sends no Camera_Move event.
            Vector3 targetPos = new Vector3(offset.x * 0.85f, offset.y * 0.4f, offset.z * 0.85f);
            cachedTransform.position = Vector3.Lerp(cachedTransform.position, focusTransform.position + targetPos, Time.unscaledDeltaTime * 13);
            cachedTransform.rotation = Quaternion.Lerp(cachedTransform.rotation, Quaternion.LookRotation(-targetPos), Time.unscaledDeltaTime * 10);
        }
        // 镜头解锁
        else if (curState == BattleCameraState.BATTLE_CAMERA_SID_UNFOCUSING) {

            ZoomAmount = Mathf.Lerp(ZoomAmount, IdealZoomAmount, Time.unscaledDeltaTime * zoomSmoothSpeed);

            idealFoucsPos = focusMili.GetTrans().position + focusMili.GetTrans().forward * 8;
            idealFoucsPos = ConstrainToMoveArea(idealFoucsPos);

            focusTransform.position = Vector3.Lerp(focusTransform.position, idealFoucsPos, Time.unscaledDeltaTime * 7);
            Vector3 targetPos = focusTransform.position + offset;
            cachedTransform.position = Vector3.Lerp(cachedTransform.position, targetPos, Time.unscaledDeltaTime * 13);
            cachedTransform.rotation = Quaternion.Lerp(cachedTransform.rotation, Quaternion.LookRotation(-offset), Time.unscaledDeltaTime * 10);

            // Once the camera is within 0.5 units of its normal offset position, the unfocus is
            // announced and the saved state comes back.
            if (Vector3.Distance(cachedTransform.position,targetPos) < 0.5f) {
                LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Camera_UnFocus);
                curState = lastState;
            }

        }
        
        // Fires once, mobaStart seconds of scaled time after StartGame.
        if (needDelay && Time.time - endTime > mobaStart)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.UI_Fight_Start);
            needDelay = false;
        }
    }
    #endregion


    #region 镜头动作
    // 将镜头锁定到目标
    public void Focus(MiliBase focusMili) {
        this.focusMili = focusMili;

        if (curState != BattleCameraState.BATTLE_CAMERA_SID_FOCUSING && curState != BattleCameraState.BATTLE_CAMERA_SID_UNFOCUSING && curState != BattleCameraState.BATTLE_CAMERA_SID_STORY) {
            lastState = curState;
        }
        curState = BattleCameraState.BATTLE_CAMERA_SID_FOCUSING;
        
        // Stops iTween tweens on this object, such as a running shake, so they do not fight the
        // focus motion.
        iTween.Stop(gameObject);
    }
    // 镜头解锁
    public void UnFocus() {
        // Update switches to lastState once the camera has returned near its normal position.
        curState = BattleCameraState.BATTLE_CAMERA_SID_UNFOCUSING;

        iTween.Stop(gameObject);
    }

    public void Shake(Vector3 shakePos,float time) {
        if (isShakeing) {
            return;
        }

        // iTween calls ShakeComplete by name through oncomplete, so that method name must not
        // change.
        iTween.ShakePosition(gameObject, iTween.Hash("amount", shakePos, "time", time, 
                                                     "oncomplete", "ShakeComplete", "ignoretimescale", true));
    }

    private void ShakeComplete() {
        isShakeing = false;
    }

    // 飞行到部队目标
    public void FlyTo(Army army) {
        // Update reads this army every frame in the follow state, so it must not be null.
        curState = BattleCameraState.BATTLE_CAMERA_SID_FOLLOW;
        followArmy = army;
    }
    // 飞行到指定位置
    public void FlyTo(Vector3 pos) { 
        curState = BattleCameraState.BATTLE_CAMERA_SID_NORMAL;

        // The target is clamped into the move area; the normal state then eases the camera there.
        idealFoucsPos = ConstrainToMoveArea(pos);
    }

    // 特性演出开始
    public void StoryBegin(MiliBase mili) {
        if (curState != BattleCameraState.BATTLE_CAMERA_SID_FOCUSING && curState != BattleCameraState.BATTLE_CAMERA_SID_UNFOCUSING && curState != BattleCameraState.BATTLE_CAMERA_SID_STORY) {
            lastState = curState;
        }
        if (curState == BattleCameraState.BATTLE_CAMERA_SID_FOCUSING || curState == BattleCameraState.BATTLE_CAMERA_SID_UNFOCUSING) {
            // Interrupting a focus skips the unfocusing finish, so Camera_UnFocus is sent here
            // instead.
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Camera_UnFocus);
        }
        curState = BattleCameraState.BATTLE_CAMERA_SID_STORY;
        storyMili = mili;
        // Player orders are off for the whole story; StoryEnd turns them back on.
        FightData.Instance().kPlayerOrder.enabled = false;
    }
    // 特性演出结束
    public void StoryEnd() {
        curState = lastState;
        FightData.Instance().kPlayerOrder.enabled = true;
    }

    // Moba开局镜头初始化
    public void MobaStartInit() {
        if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE) {
            cachedTransform.position = new Vector3(00f, 5f, -20f);
            cachedTransform.rotation = Quaternion.Euler(new Vector3(5, 0, 0));
            // The first battle also starts zoomed fully in at the upper clamp.
            IdealZoomAmount = 10f;
        }
        else {
            cachedTransform.position = new Vector3(0f, 9.2f, -52.7f);
            cachedTransform.rotation = Quaternion.Euler(new Vector3(22.8f, 0, 0));
        }
    }

    // 镜头展示战局结束停留位置
    public void EndShowAround() {
        //回归正常视角
        Vector3 focusPos = cachedTransform.position - offset;
        if (FightData.Instance().eBattleType == EBattleType.BT_FIRST_BATTLE) {
            focusPos = new Vector3(00f, 00f, 36f);
        }

        idealFoucsPos = focusPos;
        focusTransform.position = idealFoucsPos;

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.UI_Fight_Normal, true);
    }
    
    // 镜头展示剧情
    public void StartTalking() {
        // 视角移动
        if (m_CurrentAnimator != null)
        {
			if (needSeek)
			{
				List<Army> armyList = FightData.Instance().kFightMain.GetArmysBySide(ESide.SIDE_Enemy);
				// Starts at 1.0, so with no enemy armies the path seeks to the end. Otherwise it
				// keeps the smallest nearest-point progress among the enemies.
				float minSeek = 1.0f;
				for (int i = 0; i < armyList.Count; ++i)
				{
					float progress = m_CurrentAnimator.cameraPath.GetNearestPoint(armyList[i].GetPos(), true);
					if (progress < minSeek)
					{
						minSeek = progress;
					}
				}
				m_CurrentAnimator.Seek(minSeek);
				// Speed shrinks with the remaining fraction but never goes below 10, e.g. 40 at
				// minSeek 0.25 gives 30, while minSeek 0.9 gives 10. The change stays on the
				// animator.
				m_CurrentAnimator.pathSpeed = Mathf.Max(10.0f, m_CurrentAnimator.pathSpeed*(1.0f - minSeek));
			}
			else
			{
				m_CurrentAnimator.Seek(0);
			}
        }
    }

    //镜头演出开始
    public void ShowAround() {
        if (m_CurrentAnimator != null)
        {
            // Plays the preview set up in Start; when it finishes, the hooked StartGame runs.
            m_CurrentAnimator.Play();
        }
    }


    /// <summary>
    /// A point inside any box is returned as is. Otherwise it is clamped on every axis to the
    /// nearest box by squared distance, e.g. box (-10,0,-10)–(10,5,10) turns (15,2,3) into
    /// (10,2,3). A zero-size result means no box, and the point is returned unchanged.
    /// </summary>
    private Vector3 ConstrainToMoveArea(Vector3 p) {
        bool isContaining = false;
        for (int i = 0; i < moveAreaBoundsList.Count; i++) {
            if (moveAreaBoundsList[i].Contains(p)) {
                isContaining = true;
            }
           
        }
        if (!isContaining ) {
           
            Bounds tempBounds = new Bounds(Vector3.zero,Vector3.zero);
            float sqrDist = float.PositiveInfinity;
            for (int i = 0; i < moveAreaBoundsList.Count; i++) {

                float tempDist = moveAreaBoundsList[i].SqrDistance(p);
                if (sqrDist > tempDist) {
                    sqrDist = tempDist;
                    tempBounds = moveAreaBoundsList[i];
                }
            }
            if (tempBounds != new Bounds(Vector3.zero, Vector3.zero)) {
                Vector3 min = tempBounds.min;
                Vector3 max = tempBounds.max;
                p.x = Mathf.Clamp(p.x, min.x, max.x);
                p.y = Mathf.Clamp(p.y, min.y, max.y);
                p.z = Mathf.Clamp(p.z, min.z, max.z);
            }
        }
        return p;
    }
    #endregion
    
    /// <summary>
    /// Marks the show-around as over and starts the delay that Update uses for the fight-start
    /// event.
    /// </summary>
    private void StartGame()
    {
        endTime = Time.time;
        needDelay = true;
        FightData.Instance().bShowAroundEnd = true;
    }

    public void StartPathEnd()
    {
        if (m_CurrentAnimator != null)
        {
            m_CurrentAnimator.Stop();
            // Jumps to the path end only when the show-around has not ended and the mode is
            // neither moba nor PM_DUICHONG.
            if (!FightData.Instance().bShowAroundEnd && FightData.Instance().ePlayMode != EPlayMode.PM_MOBA && FightData.Instance().ePlayMode != EPlayMode.PM_DUICHONG)
            {
                m_CurrentAnimator.Seek(1);
            }
            if (m_CurrentAnimator.cameraPath.nextPath != null)
            {
                m_CurrentAnimator.cameraPath.nextPath.GetComponent<CameraPathAnimator>().Stop();
            }
            // Calls StartGame directly, since the stopped animators may not raise their finished
            // event.
            StartGame();
        }
    }
}
