/*
 * Pans and zooms an orthographic map camera from touch or mouse input, and keeps it inside a
 * rectangular bound that shrinks as the view widens. OnGUI turns single-finger press, drag and
 * release events into camera moves and a glide vector. Update advances a clock, recomputes the
 * aspect adjustor on resize, gathers two-finger pinch points, then calls HandleMouseInput for the
 * glide after release and ModifyCameraSize for pinch zoom. BorderMove and BorderScale clamp
 * positions through SizeDisX/SizeDisY, shared fields that many paths rewrite. Start must run
 * first, since it finds both cameras and sets adjustor.
 */
using UnityEngine;
using System;
using LuaFramework;
using Bow.LuaToCS;
using Bow.Data;

public class MainCameraScale : MonoBehaviour {
    
    /// <summary>
    /// Camera on this object; its orthographicSize is the zoom value that the bounds and clamps
    /// below read.
    /// </summary>
    private Camera m_cam;
    /// <summary>
    /// Child camera named EffectCamera; its orthographicSize is copied from m_cam after zoom
    /// changes, so both render at the same scale.
    /// </summary>
    private Camera m_effectCamera;
    /// <summary>
    /// Set only on a press while exactly one touch is active. Cleared on release or when a
    /// different finger is reported; it gates the drag branch of OnGUI.
    /// </summary>
    private bool isMousePressed = false;
    /// <summary>
    /// True while the camera is being dragged or gliding; only ChangeCameraMoveState writes it.
    /// </summary>
    private bool isCameraMove = false;
    public bool IsMousePressed
    {
        get
        {
            return isMousePressed;
        }
    }
    public bool IsCameraMove
    {
        get
        {
            return isCameraMove;
        }
    }

    // 摄像机缩放
    float speedTime = 0;
    /// <summary>
    /// lastMoveTime, mouseEndTime and startTime are stamps of speedTime, the clock Update advances.
    /// A glide only starts when the release comes at most 0.1 s after the last drag event.
    /// </summary>
    float lastMoveTime = 0;
    float mouseEndTime = 0;
    float m_scaleSpeed = 0.05f;             // 摄像机缩放速度
    float startTime = 0;
    /// <summary>
    /// Set on release to the press duration in seconds (mouseEndTime - startTime) and passed to
    /// GetVector.
    /// </summary>
    float value = 0;                        //移动距离
    Vector2 startMousePosition = Vector2.zero;
    /// <summary>
    /// During a drag, the world offset from the press point to the current finger, with y flipped;
    /// on release GetVector rescales it into the glide velocity that HandleMouseInput decays.
    /// </summary>
    Vector3 inertia;// 惯性
    Vector3 inertiaSpeed;// 键盘惯性
    Vector3 currentSpeed;// 当前速度
    /// <summary>
    /// World offset of the latest drag step only; on release its length becomes moveDis, which must
    /// exceed 0.05 for a glide.
    /// </summary>
    Vector3 moveInertia;
    float moveDis = 0;

    /// <summary>
    /// Soft upper size: zooming out past it sets boost, and Update shrinks the size back to it once
    /// no touch is down.
    /// </summary>
    public float MaxCameraSize = 8.38f;                    // 摄像机的视野宽度的1/2
    /// <summary>
    /// Soft lower size: going below it sets narrow, and Update grows the size back to it.
    /// </summary>
    public float MinCameraSize = 3.0f;                     // 摄像机最小可视距离（视野宽度）
    /// <summary>
    /// Hard floor and cap, divided by adjustor in the scroll and pinch paths; e.g. adjustor 1.111
    /// gives 1.8 and 9.34.
    /// </summary>
    public float DefaultMinSize = 2.0f;                     // 摄像机最小可视距离（视野宽度）
    public float DefaultMaxSize = 10.38f;                   // 摄像机最大可视距离（视野宽度）
    public float BestCameraSize = 4.0f;                     // 摄像机最佳视野宽度
    /// <summary>
    /// Half extents of the area the view must stay inside; BorderMove shrinks them by the view
    /// margin.
    /// </summary>
    public float MaxPositionX = 11.88f; // 摄像机可达的最远处
    public float MaxPositionY = 7.5f; // 摄像机可达的最远处
    /// <summary>
    /// Once the size reaches this divided by adjustor, BorderScale snaps to the bound instead of
    /// easing toward it.
    /// </summary>
    private float MaxStaticCameraSize = 10.4f;
    /// <summary>
    /// Margin subtracted from the size, after dividing by adjustor, when SizeDisX/SizeDisY are
    /// computed.
    /// </summary>
    private float ConstSize = 3.0f;
    private float initCameraSize = 1.0f;                   //摄像机初始视野
    //记录两个手指最后的位置

    // 缩放中专用到
    private Vector2 oldPosition1 = Vector2.zero;
    /// <summary>
    /// Previous pinch points; Vector2.zero means no baseline yet, so Update seeds them from the
    /// current touches.
    /// </summary>
    private Vector2 oldPosition2 = Vector2.zero;
    private Vector2 newPosition1;
    private Vector2 newPosition2;
    /// <summary>
    /// Fraction of size changed per pinch step, set by isEnlarge and reset to 0.05 whenever no
    /// scaling is going on.
    /// </summary>
    float scaleSpeed = 0.4f;

    /// <summary>
    /// Previous and current GUI-space drag points; first advances to second on each drag event, so
    /// each move uses only that event's delta.
    /// </summary>
    Vector2 first = Vector2.zero;
    Vector2 second = Vector2.zero;
    Vector3 _target;

    float StandardWidth;
    float StandardHeight;
    /// <summary>
    /// Ratio of the larger to the smaller of the device aspect and 1.6, so it is at least 1 once
    /// set; it stays zero until SetCameraSize runs.
    /// </summary>
    float adjustor;
    float standard_aspect;//标准设备长宽比 
    float device_aspect;//目标设备长宽比 

    /// <summary>
    /// Shared value: usually the view's half extent minus the ConstSize margin, but the zoom-out
    /// paths briefly hold the size change in it before BorderScale overwrites it.
    /// </summary>
    public float SizeDisX;
    public float SizeDisY;

    Vector3 movingDis = Vector3.zero;
    Vector2 mouseUpPos = Vector2.zero;

    bool narrow = false;     //缩小标志位
    bool boost = false;      //放大标志位

    private bool isCameraScale = false;

    private bool runType;

    /// <summary>
    /// Order matters: m_effectCamera must be found before SetCameraSize, which writes its size.
    /// </summary>
    void Start()
    {
        m_cam = this.gameObject.GetComponent<Camera>();
        m_effectCamera = transform.FindChild("EffectCamera").GetComponent<Camera>();
        AppConst.EffectCamera = m_effectCamera;
        UICamera.currentCamera = m_cam;
        initCameraSize = m_cam.orthographicSize;
        SetCameraSize(m_cam);
        AppConst.MainCameraScale = this;
        AppConst.GameCamera = m_cam;
    }

    Vector3 m_targetPos;
    Touch touch;
    Ray m_uiRay;
    RaycastHit m_uiHit;
    Ray m_sceneRay;
    RaycastHit m_sceneHit;

    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown && UICamera.currentCamera != null)
        {
            if (Input.touchCount == 1)
            {
                touch = Input.GetTouch(0);
                this.first = Event.current.mousePosition;
                startMousePosition = Event.current.mousePosition;
                startTime = speedTime;
                isMousePressed = true;
            }
            // The drag start above is recorded before this check, so a press over UI still begins
            // tracking. Presses on UI or on a collider tagged OperationBtn stop here; other
            // presses reset building dragging on the Lua side unless the hit object's parent is
            // tagged BuildingSelect.
            if (UICamera.isOverUI)
            {
                return;
            }
            m_uiRay = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(m_uiRay, out m_uiHit) && m_uiHit.collider.gameObject.transform.tag == "OperationBtn")
            {
                return;
            }
            m_sceneRay = m_cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(m_sceneRay, out m_sceneHit))
            {
                if (m_sceneHit.collider.gameObject.transform.parent == null || m_sceneHit.collider.gameObject.transform.parent.tag != "BuildingSelect")
                {
                    LuaFramework.Util.CallMethod("BuildingScene", "ResetDragingBuildingState", new object[0]);
                }
            }
            else
            {
                LuaFramework.Util.CallMethod("BuildingScene", "ResetDragingBuildingState", new object[0]);
            }
        }
        else if (isMousePressed && !LuaToCSFunction.IsEnterMainValue() && Input.touchCount == 1 && !UICamera.isOverUI && Event.current.type == EventType.MouseDrag && !ConfigManager.Instance.IsDragingModel)
        {
            // Drag applies only with one touch, outside main-value mode, off the UI and while no
            // model is dragged; a report from a different fingerId ends the press instead.
            if (Input.GetTouch(0).fingerId != touch.fingerId)
            {
                isMousePressed = false;
            }
            else
            {
                isCameraScale = false;
                ChangeCameraMoveState(true);
                this.second = Event.current.mousePosition;
                // Screen drag is turned into world movement, which already scales with the current
                // size, so the map keeps up with the finger at any zoom.
                m_targetPos = m_cam.ScreenToWorldPoint(first) - m_cam.ScreenToWorldPoint(second);
                // IMGUI mouse positions grow downward while ScreenToWorldPoint expects y growing
                // upward, so y is negated; z is pinned at -10 for the camera.
                m_targetPos = transform.position + new Vector3(m_targetPos.x, -m_targetPos.y, m_targetPos.z);
                m_targetPos.z = -10;
                moveInertia = m_cam.ScreenToWorldPoint(second) - m_cam.ScreenToWorldPoint(first);


                moveInertia = new Vector3(moveInertia.x, -moveInertia.y, 0);
                first = second;
                SizeDisX = (m_cam.orthographicSize - ConstSize / adjustor) * (StandardWidth / StandardHeight);
                SizeDisY = (m_cam.orthographicSize - ConstSize / adjustor) * 1.0f;
                m_targetPos = BorderMove(m_targetPos);
                // A TweenPosition with zero duration places the camera at the clamped target.
                TweenPosition.Begin(m_cam.transform.gameObject, 0, m_targetPos);
                inertia = m_cam.ScreenToWorldPoint(second) - m_cam.ScreenToWorldPoint(startMousePosition);
                inertia = new Vector3(inertia.x, -inertia.y, 0);
                lastMoveTime = speedTime;
            }
        }
        else if (Event.current.type == EventType.MouseUp)
        {
            // Release turns press duration into the glide vector; e.g. 0.3 s with inertia (2,0,0)
            // gives (2,0,0) * 0.7 * 10 = (14,0,0).
            mouseEndTime = speedTime;
            value = mouseEndTime - startTime;
            inertia = GetVector(value);
            first = Vector2.zero;
            second = Vector2.zero;
            isMousePressed = false;
            isCameraScale = false;
        }
    }

    public float Adjustor {
        get { return adjustor; }
    }

    private void ChangeCameraMoveState(bool isMove)
    {
        if (isMove == isCameraMove)
        {
            return;
        }
        isCameraMove = isMove;
    }

    /// <summary>
    /// 鼠标点击（手机单指）
    /// </summary>
    private void HandleMouseInput()
    {
        // Glide runs only while button 0 is up, no pinch is active and the game is outside
        // main-value mode.
        if (!Input.GetMouseButton(0))
        {
            //摄像机处于惯性状态  + 移动了一定距离
            if (!isCameraScale && !LuaToCSFunction.IsEnterMainValue())
            {
                // A glide needs a release within 0.1 s of the last drag event and a last drag step
                // longer than 0.05 world units.
                if ((mouseEndTime > 0 && lastMoveTime > 0 && mouseEndTime - lastMoveTime <= 0.1f && moveDis > 0.05f))
                {
                    // Speed is taken before decay; inertia then loses 10% per frame until both
                    // components are at most 0.2. Example: x = 1 falls to 0.9, 0.81, and after 16
                    // frames to 0.185, when the stamps are zeroed; the test above needs them
                    // positive, so the glide stops.
                    currentSpeed = -inertia * Time.deltaTime;
                    if (Mathf.Abs(inertia.y) > 0.2f || Mathf.Abs(inertia.x) > 0.2f)
                    {
                        inertia -= inertia / 10;
                    }
                    else
                    {
                        inertia = Vector3.zero;
                    }
                    transform.position += currentSpeed;
                    transform.position = BorderMove(transform.position);
                    if (Mathf.Abs(inertia.y) <= 0.2f && Mathf.Abs(inertia.x) <= 0.2f)
                    {
                        lastMoveTime = 0;
                        mouseEndTime = 0;
                        speedTime = 0;
                        moveDis = 0;
                        ChangeCameraMoveState(false);
                    }
                }
                else
                {
                    ChangeCameraMoveState(false);
                }
            }
        }
    }

    /// <summary>
    /// 鼠标点击（pc端）
    /// </summary>
    private void HandlePCInput()
    {
        // Mouse-axis panning and glide plus scroll-wheel zoom; a new press cancels any glide in
        // progress.
        if (Input.GetMouseButtonDown(0))
        {
            inertiaSpeed = Vector3.zero;
        }
        #region 鼠标按下

        if (Input.GetMouseButton(0) && !ConfigManager.Instance.IsDragingModel)
        {
            float tmpX = Input.GetAxis("Mouse X");
            float tmpY = Input.GetAxis("Mouse Y");
            
            //移动摄像机
            Vector3 pos = transform.position - new Vector3(tmpX / (3.5f), tmpY / (3.5f), 0);
            // Axis deltas divided by 3.5 move the camera opposite the mouse; move state is set
            // only when the clamp left room to move.
            pos = BorderMove(pos);
            if (transform.position != pos)
            {
                transform.position = pos;
                ChangeCameraMoveState(true);
            }
            else
            {
                ChangeCameraMoveState(false);
            }
        }
        #endregion
        #region 鼠标抬起
        if (Input.GetMouseButtonUp(0))
        {
            float tmpX = Input.GetAxis("Mouse X");
            float tmpY = Input.GetAxis("Mouse Y");
            // The last frame's axis delta becomes the glide speed, which decays 10% per frame like
            // the touch glide but with no timing test.
            inertiaSpeed = new Vector3(tmpX / (3.5f), tmpY / (3.5f), 0);
        }
        if (inertiaSpeed.x != 0 || inertiaSpeed.y != 0)
        {
            Vector3 pos = transform.position - inertiaSpeed;

            if (Mathf.Abs(inertiaSpeed.y) > 0.2f || Mathf.Abs(inertiaSpeed.x) > 0.2f)
            {
                inertiaSpeed -= inertiaSpeed / 10;
            }
            else
            {
                inertiaSpeed = Vector3.zero;
            }
            pos = BorderMove(pos);
            if (pos.x != 0 || pos.y != 0)
            {
                transform.position = pos;
            }
            ChangeCameraMoveState(true);

        }
        else if (!Input.GetMouseButtonDown(0))
        {
            ChangeCameraMoveState(false);
        }

        #endregion
        #region 滚轮缩放
        // Scrolling up shrinks the size 5% (zoom in), floored at DefaultMinSize/adjustor;
        // scrolling down grows it 5%, capped at DefaultMaxSize/adjustor. Crossing MinCameraSize or
        // MaxCameraSize sets narrow or boost for the spring-back in Update.
        if (Input.GetAxis("Mouse ScrollWheel") != 0)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * m_scaleSpeed;


                if (m_cam.orthographicSize <= DefaultMinSize / adjustor)
                {
                    m_cam.orthographicSize = DefaultMinSize / adjustor;
                }
                if (m_cam.orthographicSize < MinCameraSize)
                {
                    narrow = true;
                }
            }
            else if (Input.GetAxis("Mouse ScrollWheel") < 0)
            {
                float oldZoom = m_cam.orthographicSize;
                float newZoom = m_cam.orthographicSize + m_cam.orthographicSize * m_scaleSpeed;
                m_cam.orthographicSize = newZoom;
                if (m_cam.orthographicSize >= DefaultMaxSize / adjustor)
                {
                    m_cam.orthographicSize = DefaultMaxSize / adjustor;
                }
                if (m_cam.orthographicSize > MaxCameraSize)
                {
                    boost = true;
                }
                // Passes the size change, e.g. 4 to 4.2 gives 0.2 * aspect and 0.2, so BorderScale
                // can ease the camera back inside.
                SizeDisX = (m_cam.orthographicSize - oldZoom) * (StandardWidth / StandardHeight);
                SizeDisY = (m_cam.orthographicSize - oldZoom) * 1f;

                BorderScale(SizeDisX, SizeDisY);
            }
            m_effectCamera.orthographicSize = m_cam.orthographicSize;
            oldPosition1 = newPosition1;
            oldPosition2 = newPosition2;
        }
        #endregion
    }

    /// <summary>
    /// 获取当前速度的方法
    /// </summary>
    /// <param name="va">记录鼠标按下的时间与鼠标抬起时间的查</param>
    /// <returns></returns>
    private Vector3 GetVector(float va)
    {
        // moveDis is the length of the last drag step only, and the glide test reads it.
        moveDis = Mathf.Sqrt(moveInertia.x * moveInertia.x + moveInertia.y * moveInertia.y);
        Vector3 vector = Vector3.zero;
        // Presses under 1 s scale inertia by (1 - va) * 10, so shorter presses glide faster (0.5 s
        // gives 5x). From 1 s up it scales by va itself, and a zero or negative duration gives no
        // glide.
        if (va > 0 && va < 1)
        {
            vector = inertia * (1 - va) * 10;
        }
        else if (va >= 1)
        {
            vector = inertia * va;
        }
        else if (va <= 0)
        {
            vector = Vector3.zero;
        }
        return vector;
    }

    void Update()
    {
        // StandardWidth/StandardHeight hold the last screen size, so this only runs after a
        // resize; e.g. 1920x1080 gives aspect 1.778 and adjustor 1.111, and a 4:3 screen gives
        // adjustor 1.2.
        if (StandardWidth != Screen.width || StandardHeight != Screen.height)
        {
            standard_aspect = 1.6f;
            device_aspect = (float)Screen.width / (float)Screen.height;
            StandardWidth = Screen.width;
            StandardHeight = Screen.height;
            if (device_aspect >= standard_aspect)
            {
                adjustor = device_aspect / standard_aspect;
            }
            else
            {
                adjustor = standard_aspect / device_aspect;
            }
            SizeDisX = (m_cam.orthographicSize - ConstSize / adjustor) * (StandardWidth / StandardHeight);
            SizeDisY = (m_cam.orthographicSize - ConstSize / adjustor) * 1f;
            TweenPosition.Begin(m_cam.transform.gameObject, 0, BorderMove(transform.position));
        }
        //time
        speedTime += Time.deltaTime;

        //战斗还原方法
        if (Bow.LuaToCS.LuaToCSFunction.IsEnterMainValue())
        {
            // In main-value mode the size falls 2% per frame (0.4 * m_scaleSpeed) until it reaches
            // BestCameraSize, then snaps to it and reports to the Lua side; a size already below
            // it snaps up on the first frame.
            m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * 0.4f * m_scaleSpeed;
            m_effectCamera.orthographicSize = m_cam.orthographicSize;
            if (m_cam.orthographicSize <= BestCameraSize)
            {
                LuaToCSFunction.SetCameraScaleMove(false);
                LuaToCSFunction.SetMainScaleFinish();
                m_cam.orthographicSize = BestCameraSize;
                m_effectCamera.orthographicSize = m_cam.orthographicSize;
            }
        }
        // Spring-back runs only with no touches, so a pinch can hold the size past the soft
        // limits; each frame moves it 5% toward the limit and snaps on arrival.
        if (Input.touchCount == 0)
        {
            if (m_cam.orthographicSize > MaxCameraSize && boost == true)
            {
                m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * m_scaleSpeed;
                m_effectCamera.orthographicSize = m_cam.orthographicSize;
                if (m_cam.orthographicSize <= MaxCameraSize)
                {
                    boost = false;
                    m_cam.orthographicSize = MaxCameraSize;
                    m_effectCamera.orthographicSize = m_cam.orthographicSize;
                }
            }

            if (m_cam.orthographicSize < MinCameraSize && narrow == true)
            {
                m_cam.orthographicSize = m_cam.orthographicSize + m_cam.orthographicSize * m_scaleSpeed;
                m_effectCamera.orthographicSize = m_cam.orthographicSize;
                if (m_cam.orthographicSize >= MinCameraSize)
                {
                    narrow = false;
                    m_cam.orthographicSize = MinCameraSize;
                    m_effectCamera.orthographicSize = m_cam.orthographicSize;
                }
            }
        }

        // Over UI, glide and pinch handling are skipped for this frame and the scaling state is
        // dropped.
        if (UICamera.isOverUI)
        {
            ChangeCameraMoveState(false);
            isCameraScale = false;
            return;
        }
        
        if (Input.touchCount > 1)
        { 
            // 只有在多点触摸,并且手指开始移动的时候才进行缩放
            if (Input.GetTouch(0).phase == TouchPhase.Moved ||
                Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                ChangeCameraMoveState(false);
                isCameraScale = true;
                // Seeding old and new from the same touches makes the first moving frame report no
                // change, so zooming starts from the next frame.
                if (oldPosition1 == Vector2.zero || oldPosition2 == Vector2.zero)
                {
                    oldPosition1 = Input.GetTouch(0).position;
                    oldPosition2 = Input.GetTouch(1).position;
                }
                newPosition1 = Input.GetTouch(0).position;
                newPosition2 = Input.GetTouch(1).position;
            }
        }

        HandleMouseInput();

        // Leaving scaling resets the pinch baseline to zero, so the next pinch starts fresh.
        if (isCameraScale && !LuaToCSFunction.IsEnterMainValue())
        {
            ModifyCameraSize();
        }
        else
        {
            scaleSpeed = 0.05f;
            oldPosition1 = Vector2.zero;
            oldPosition2 = Vector2.zero;
            newPosition1 = Vector2.zero;
            newPosition2 = Vector2.zero;
        }
    }
    /// <summary>
    /// 边界限制方法
    /// </summary>
    /// <param name="detalPosition"></param>
    /// <returns></returns>
    private Vector3 BorderMove(Vector3 detalPosition)
    {   // 视野缩放导致边界变化
        // Clamps a position into ±MaxPositionX/MaxPositionY shrunk by the view margin, and leaves
        // that margin in SizeDisX/SizeDisY. Example: size 4 at 1920x1080 gives 4 - 3/1.111 = 1.3,
        // so x stays within ±9.57 and y within ±6.2.
        SizeDisX = (m_cam.orthographicSize - ConstSize / adjustor) * (StandardWidth / StandardHeight);
        SizeDisY = (m_cam.orthographicSize - ConstSize / adjustor) * 1f;

        // If SizeDisX exceeds MaxPositionX the bounds cross and x always ends at MaxPositionX -
        // SizeDisX; crossed y bounds end at the lower one, since that check runs last.
        if (detalPosition.x.CompareTo(-MaxPositionX + SizeDisX) < 0)
        {
            detalPosition.x = -MaxPositionX + SizeDisX;
        }
        if (detalPosition.x.CompareTo(MaxPositionX - SizeDisX) > 0)
        {
            detalPosition.x = MaxPositionX - SizeDisX;
        }
        if (detalPosition.y.CompareTo(MaxPositionY - SizeDisY) > 0)
        {
            detalPosition.y = MaxPositionY - SizeDisY;
        }
        if (detalPosition.y.CompareTo(-MaxPositionY + SizeDisY) < 0)
        {
            detalPosition.y = -MaxPositionY + SizeDisY;
        }
        return detalPosition;
    }

    /// <summary>
    /// 先判断放大还是缩小,然后修改视野
    /// </summary>
    private void ModifyCameraSize()
    {
        // Fingers spreading (1) shrink the size, zooming in; fingers closing (-1) grow it, with
        // the same floors, caps and spring-back flags as the scroll wheel but stepped by the pinch
        // speed.
        int scaleStatus = isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2);
        if (scaleStatus > 0)
        {
            m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * scaleSpeed;


            if (m_cam.orthographicSize <= DefaultMinSize / adjustor)
            {
                m_cam.orthographicSize = DefaultMinSize / adjustor;
            }
            if (m_cam.orthographicSize < MinCameraSize)
            {
                narrow = true;
            }
        }
        else if (scaleStatus < 0)
        {
            float oldZoom = m_cam.orthographicSize;
            float newZoom = m_cam.orthographicSize + m_cam.orthographicSize * scaleSpeed;
            m_cam.orthographicSize = newZoom;
            if (m_cam.orthographicSize >= DefaultMaxSize / adjustor)
            {
                m_cam.orthographicSize = DefaultMaxSize / adjustor;
            }
            if (m_cam.orthographicSize > MaxCameraSize)
            {
                boost = true;
            }
            SizeDisX = (m_cam.orthographicSize - oldZoom) * (StandardWidth / StandardHeight);
            SizeDisY = (m_cam.orthographicSize - oldZoom) * 1f;

            BorderScale(SizeDisX, SizeDisY);
        }
        else
        {
            // Returning keeps the old pinch points, so movements under 10 px add up across frames
            // until one crosses the threshold.
            return;
        }
        m_effectCamera.orthographicSize = m_cam.orthographicSize;
        oldPosition1 = newPosition1;
        oldPosition2 = newPosition2;
    }

    /// <summary>
    /// 缩放时对边界处理
    /// </summary>
    /// <param name="_px"></param>
    /// <param name="_py"></param>
    private void BorderScale(float _px, float _py)
    {
        // Unlike BorderMove, a camera found outside a bound moves inward only by the size change
        // passed in, easing back over several steps; at MaxStaticCameraSize/adjustor or above it
        // snaps to the bound. The margin computed here is left in SizeDisX/SizeDisY.
        _target = transform.position;
        SizeDisX = (m_cam.orthographicSize - ConstSize / adjustor) * (StandardWidth / StandardHeight);
        SizeDisY = (m_cam.orthographicSize - ConstSize / adjustor) * 1f;

        if (_target.x.CompareTo(-MaxPositionX + SizeDisX) < 0)
        {
            _target.x += _px;
            if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) { _target.x = -MaxPositionX + SizeDisX; }
        }
        if (_target.x.CompareTo(MaxPositionX - SizeDisX) > 0)
        {
            _target.x -= _px;
            if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) { _target.x = MaxPositionX - SizeDisX; }
        }
        if (_target.y.CompareTo(MaxPositionY - SizeDisY) > 0)
        {
            _target.y -= _py;
            if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) { _target.y = MaxPositionY - SizeDisY; }
        }
        if (_target.y.CompareTo(-MaxPositionY + SizeDisY) < 0)
        {
            _target.y += _py;
            if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) { _target.y = -MaxPositionY + SizeDisY; }
        }
        transform.position = _target;
    }

    /// <summary>
    /// 判断放大还是缩小,返回1为放大,返回-1为缩小
    /// </summary>
    private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        // Compares finger distance before and after; a change of at least 10 px sets scaleSpeed to
        // the change divided by 800. Example: 200 to 240 px gives 0.05 and returns 1, and
        // ModifyCameraSize then takes size 4 to 3.8.
        float eRecent = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float eNow = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if ((eNow - eRecent) >= 10)
        {
            scaleSpeed = (eNow - eRecent) / 800f;
            return 1;
        }
        else if ((eRecent - eNow) >= 10)
        {
            scaleSpeed = (eRecent - eNow) / 800f;
            return -1;
        }
        return 0;
    }

    void SetCameraSize(Camera ca)
    {
        // These aspect values are locals, so the standard_aspect and device_aspect fields stay
        // unset until Update sees a resize.
        float standard_aspect = 1.6f;//标准设备长宽比 
        float device_aspect = (float)Screen.width / (float)Screen.height;//目标设备长宽比 
        StandardWidth = Screen.width;
        StandardHeight = Screen.height;
        if (device_aspect >= standard_aspect)
        {
            adjustor = (device_aspect / standard_aspect);
        }
        else
        {
            adjustor = (standard_aspect / device_aspect);
        }
        // initCameraSize becomes BestCameraSize here, overriding the value read in Start.
        initCameraSize = BestCameraSize;
        ca.orthographicSize = initCameraSize;
        m_effectCamera.orthographicSize = initCameraSize;

        SizeDisX = (m_cam.orthographicSize - ConstSize / adjustor) * (StandardWidth / StandardHeight);
        SizeDisY = (m_cam.orthographicSize - ConstSize / adjustor) * 1f;
    }

    public void SetGameCameraSize(float size)
    {
        // adjustor stays zero until SetCameraSize runs, and calls made before then are ignored.
        if (adjustor == 0)
        {
            return;
        }
        float targetSize = size;
        // Clamps against the raw DefaultMinSize and DefaultMaxSize, not divided by adjustor as in
        // the scroll and pinch paths, and leaves the camera position unchanged.
        if (size < DefaultMinSize)
        {
            targetSize = DefaultMinSize;
        }
        else if (size > DefaultMaxSize)
        {
            targetSize = DefaultMaxSize;
        }
        m_cam.orthographicSize = targetSize;
        m_effectCamera.orthographicSize = targetSize;
        SizeDisX = (m_cam.orthographicSize - ConstSize / adjustor) * (StandardWidth / StandardHeight);
        SizeDisY = (m_cam.orthographicSize - ConstSize / adjustor) * 1f;
    }
}
