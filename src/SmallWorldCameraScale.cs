/*
 * Moves an orthographic camera over a bounded map. OnGUI turns a mouse or one-finger drag into
 * panning, and turns a press without movement into a call to the Lua function ClickSmallWorldMap.
 * Update handles two-finger pinch zoom, the glide that continues after release, and a spring back
 * of the size to MinCameraSize or MaxCameraSize. HandlePCInput holds a mouse-axis pan and
 * scroll-wheel zoom variant. Position changes pass through BorderMove, or BorderScale after
 * zooming out; the allowed area shrinks as orthographicSize grows and depends on adjustor. Update
 * advances the speedTime clock, and OnGUI samples it at press, drag and release so
 * HandleMouseInput can tell whether a release should glide.
 */
using UnityEngine;
using Bow.LuaToCS;
using Bow.Data;

public class SmallWorldCameraScale : MonoBehaviour
{
    /// <summary>
    /// Fixed zoom step of 5% of the current size per wheel notch or spring-back frame; also scaled
    /// to 2% per frame during the IsEnterMainValue zoom-in.
    /// </summary>
    private float m_scaleSpeed = 0.05f;
    /// <summary>
    /// Pinch zoom step, overwritten by isEnlarge from finger spread and put back to 0.05 by Update
    /// whenever no pinch is running.
    /// </summary>
    private float scaleSpeed = 0.1f;

    private Camera m_cam;
    /// <summary>
    /// Set on press and cleared when the press lands on a collider tagged "World"; drag panning and
    /// the release click both require it.
    /// </summary>
    private bool isMousePressed = false;
    /// <summary>
    /// True while a two-finger pinch is moving; it blocks the glide and selects ModifyCameraSize in
    /// Update.
    /// </summary>
    private bool isCameraScale = false;

    /// <summary>
    /// Below MinCameraSize or above MaxCameraSize the size is marked by narrow or boost and eased
    /// back once no finger touches. DefaultMinSize and DefaultMaxSize, divided by adjustor, are the
    /// hard zoom limits.
    /// </summary>
    public float MinCameraSize = 3.0f;
    public float DefaultMinSize = 3.5f;
    public float DefaultMaxSize = 4f;
    public float BestCameraSize = 3.5f;
    public float MaxCameraSize = 4f;

    /// <summary>
    /// Half extents of the area the camera centre may reach before SizeDisX and SizeDisY are
    /// subtracted.
    /// </summary>
    public float MaxPositionX = 1.6f;
    public float MaxPositionY = 3.3f;

    /// <summary>
    /// Pinch finger positions from the previous and current frame; a zero old position means the
    /// baseline still has to be captured.
    /// </summary>
    private Vector2 oldPosition1 = Vector2.zero;
    private Vector2 oldPosition2 = Vector2.zero;
    private Vector2 newPosition1;
    private Vector2 newPosition2;
    private Vector2 first = Vector2.zero;
    private Vector2 second = Vector2.zero;

    private Vector3 _target;

    /// <summary>
    /// Once the size reaches this value divided by adjustor, BorderScale snaps to the bound instead
    /// of nudging.
    /// </summary>
    private float MaxStaticCameraSize = 10.4f;
    /// <summary>
    /// Screen size last used to compute adjustor; Update compares it each frame to detect a
    /// resolution change.
    /// </summary>
    private float StandardWidth;
    private float StandardHeight;
    /// <summary>
    /// Always at least 1: aspect/1.6 for screens at least as wide as 1.6, else 1.6/aspect. For
    /// example, 1920x1080 gives 1.111 and 1024x768 gives 1.2.
    /// </summary>
    private float adjustor = 1f;

    public float Adjustor
    {
        get
        {
            return adjustor;
        }
    }

    private float ConstSize = 3.0f; ///偏移参数

    /// <summary>
    /// Margin subtracted from MaxPositionX/Y. For example, size 3.5 and adjustor 1.111 give (3.5 -
    /// 2.7) = 0.8 for Y, and 0.8 * 1.777 = 1.42 for X at 16:9.
    /// </summary>
    public float SizeDisX;
    public float SizeDisY;

    /// <summary>
    /// narrow and boost mark an overshoot past MinCameraSize or MaxCameraSize that Update eases
    /// back when no touches remain.
    /// </summary>
    private bool narrow = false;
    private bool boost = false;

    private Vector3 m_targetPos;

    /// <summary>
    /// Running clock in seconds from Update. startTime, lastMoveTime and mouseEndTime are samples
    /// of it taken at press, last drag and release.
    /// </summary>
    private float speedTime;
    private float lastMoveTime;
    private float mouseEndTime;
    private float startTime;
    /// <summary>
    /// Press duration in seconds, from release time minus press time, fed to GetVector.
    /// </summary>
    private float value;
    private Vector2 startMousePosition;
    private Vector2 mouseUpPos = Vector2.zero;
    /// <summary>
    /// During a drag this is the world offset from the press point to the current point. After
    /// release it is the glide velocity, which decays in HandleMouseInput.
    /// </summary>
    private Vector3 inertia;
    /// <summary>
    /// Glide velocity for HandlePCInput, taken from the mouse axes on release.
    /// </summary>
    private Vector3 inertiaSpeed;
    private Vector3 currentSpeed;
    private Vector3 movingDis = Vector3.zero;
    /// <summary>
    /// World offset of the latest drag step only; its length becomes moveDis and must exceed 0.05
    /// for a glide to start.
    /// </summary>
    private Vector3 moveInertia;
    private float moveDis;
    
    private float initCameraSize = 1f;
    private Touch touch;

    /// <summary>
    /// Screen offset of the pointer since the press; more than 3 pixels on either axis marks the
    /// gesture as a map move.
    /// </summary>
    private Vector3 m_offXY = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        m_cam = gameObject.transform.gameObject.GetComponent<Camera>();
        // OnGUI refuses presses while UICamera.currentCamera is null and raycasts through it, so
        // it is pointed at this camera first.
        UICamera.currentCamera = m_cam;
        initCameraSize = m_cam.orthographicSize;
        // SetCameraSize reads m_cam directly rather than its parameter, so m_cam must be assigned
        // before this call.
        SetCameraSize(m_cam);
    }

    void OnGUI()
    {
        if (Event.current.type == EventType.mouseDown && UICamera.currentCamera != null)
        {
            if (Input.touchCount == 1)
            {
                // Stores the pressing finger so a drag reported for a different single finger
                // cancels the press.
                touch = Input.GetTouch(0);
            }
            first = Event.current.mousePosition;
            startMousePosition = Event.current.mousePosition;
            // Starts the press timer that GetVector later uses to scale the glide.
            startTime = speedTime;
            isMousePressed = true;
            ConfigManager.Instance.IsMoveWorldMap = false;
            // Returning here leaves isMousePressed true, but the drag branch also requires the
            // pointer to be off the UI.
            if (UICamera.isOverUI)
            {
                return;
            }

            Ray mouseray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit mrHit;

            // Two casts from the same pointer, one through UICamera.currentCamera and one through
            // m_cam; a hit on a "World"-tagged collider in either cancels panning and the release
            // click.
            if (Physics.Raycast(mouseray, out mrHit))
            {
                if (mrHit.collider.gameObject.transform.tag == "World")
                {
                    isMousePressed = false;
                }
            }

            Ray ray = m_cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.transform.tag == "World")
                {
                    isMousePressed = false;
                }
            }

        }
        else if (isMousePressed && !LuaToCSFunction.IsEnterMainValue() && !UICamera.isOverUI && Event.current.type == EventType.mouseDrag)
        {
            if (Input.touchCount == 1)
            {
                // A single touch whose id differs from the stored finger means the original finger
                // lifted, so the drag is dropped rather than jumping.
                if (Input.GetTouch(0).fingerId != touch.fingerId)
                {
                    isMousePressed = false;
                    return;
                }
            }
            isCameraScale = false;
            ConfigManager.Instance.IsMoveWorldMap = false;
            second = Event.current.mousePosition;
            
            // World delta since the previous drag event, which already follows the zoom. Y is
            // flipped because GUI event positions count from the top of the screen.
            m_targetPos = (m_cam.ScreenToWorldPoint(first) - m_cam.ScreenToWorldPoint(second));

            // The delta is first minus second, so the camera moves against the pointer and the map
            // appears to follow it; z is pinned to -10 whatever the current z is.
            m_targetPos = transform.position + new Vector3(m_targetPos.x, -m_targetPos.y, m_targetPos.z);
            m_targetPos.z = -10;

            moveInertia = m_cam.ScreenToWorldPoint(second) - m_cam.ScreenToWorldPoint(first);

            // Same step as above but pointing with the pointer, and with Y flipped for GUI
            // coordinates.
            moveInertia = new Vector3(moveInertia.x, -moveInertia.y, 0);

            m_offXY = second - startMousePosition;
            // For example, a 5-pixel horizontal drift sets IsMoveWorldMap, so the release that
            // follows is not treated as a click.
            if (System.Math.Abs(m_offXY.x) > 3.0f || System.Math.Abs(m_offXY.y) > 3.0f)
            {
                ConfigManager.Instance.IsMoveWorldMap = true;
            }
            // Rebasing first makes each event move only by the newest step; without it the offset
            // from the press point would be reapplied every event and the camera would accelerate.
            first = second;

            SizeDisX = (m_cam.orthographicSize - ConstSize / adjustor) * (StandardWidth / StandardHeight);
            SizeDisY = (m_cam.orthographicSize - ConstSize / adjustor) * 1f;

            m_targetPos = BorderMove(m_targetPos);

            m_cam.transform.position = m_targetPos;
            
            // Total pointer travel since the press in world units; at release GetVector turns it
            // into the glide velocity.
            inertia = m_cam.ScreenToWorldPoint(second) - m_cam.ScreenToWorldPoint(startMousePosition);
            inertia = new Vector3(inertia.x, -inertia.y, 0);

            // HandleMouseInput only glides if release comes within 0.1 s of this, so pausing
            // before lifting cancels the glide.
            lastMoveTime = speedTime;
        }
        else if (Event.current.type == EventType.mouseUp)
        {
            // A click needs the press to be live, the pointer off the UI, no movement past the
            // 3-pixel threshold and at most one touch.
            if (isMousePressed && !UICamera.isOverUI && !ConfigManager.Instance.IsMoveWorldMap && Input.touchCount <= 1)
            {
                second = Event.current.mousePosition;
                // GUI positions count down from the top, while ScreenToWorldPoint expects a
                // bottom-left origin. A whole point is converted here, not a difference, so the
                // flip is required.
                second.y = Screen.height - second.y;
                LuaToCSFunction.CallToLuaFunction("ClickSmallWorldMap", m_cam.ScreenToWorldPoint(second));
            }

            mouseEndTime = speedTime;
            value = mouseEndTime - startTime;

            // For example, a 0.3 s press multiplies the travel by 0.7 * 10 = 7, a 0.95 s press by
            // 0.5, and a 2 s press by 2.
            inertia = GetVector(value);

            first = Vector2.zero;
            second = Vector2.zero;
            isMousePressed = false;
            isCameraScale = false;
        }
    }

    private void HandleMouseInput()
    {
        
        if( !Input.GetMouseButton(0) && !isCameraScale && !LuaToCSFunction.IsEnterMainValue() && mouseEndTime > 0 && lastMoveTime > 0
            && mouseEndTime - lastMoveTime <= 0.1f && moveDis > 0.05f)
        {
            // Negative because inertia follows the pointer while the camera moves against it;
            // scaling by deltaTime makes the glide frame-rate independent.
            currentSpeed = -inertia * Time.deltaTime;

            // Loses 10% per frame while either axis exceeds 0.2. For example, an x speed of 3
            // needs 26 frames, since 3 * 0.9^26 is about 0.19.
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

            // Resetting the timers and moveDis stops the glide condition from matching again on
            // the next frame.
            if (Mathf.Abs(inertia.y) <= 0.2f && Mathf.Abs(inertia.x) <= 0.2f)
            {
                lastMoveTime = 0;
                mouseEndTime = 0;
                speedTime = 0;
                moveDis = 0;
                inertia = Vector3.zero;
            }

        }

    }

    private void HandlePCInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            inertiaSpeed = Vector3.zero;
        }
        if (Input.GetMouseButton(0))
        {
            float rotationX = Input.GetAxis("Mouse X");
            float rotationY = Input.GetAxis("Mouse Y");
            // Mouse axis deltas are divided by 3.5 and subtracted, so the view moves against the
            // mouse.
            Vector3 detalPosition = transform.position - new Vector3(rotationX / 3.5f, rotationY / 3.5f, 0);
            //边界移动
            detalPosition = BorderMove(detalPosition);
            if (transform.position != detalPosition)
            {
                transform.position = detalPosition;
            }
        }

        //鼠标释放时为惯性赋值
        if (Input.GetMouseButtonUp(0))
        {
            float rotationX = Input.GetAxis("Mouse X");
            float rotationY = Input.GetAxis("Mouse Y");
            // The last axis delta at release becomes the glide speed, decayed below by 10% per
            // frame until both axes are 0.2 or less.
            inertiaSpeed = new Vector3(rotationX / 3.5f, rotationY / 3.5f, 0);
        }

        //惯性移动
        if (inertiaSpeed.x != 0 || inertiaSpeed.y != 0)
        {
            Vector3 detalPosition = transform.position - inertiaSpeed;
            if (Mathf.Abs(inertiaSpeed.y) > 0.2f || Mathf.Abs(inertiaSpeed.x) > 0.2f)
            {
                inertiaSpeed -= inertiaSpeed / 10;
            }
            else
            {
                inertiaSpeed = Vector3.zero;
            }
            //边界移动
            detalPosition = BorderMove(detalPosition);
            if (detalPosition.x != 0 || detalPosition.y != 0)
            {
                transform.position = detalPosition;
            }
        }
        if (Input.GetAxis("Mouse ScrollWheel") != 0)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                // Zooms in 5% per notch, floored at DefaultMinSize/adjustor. For example, with
                // adjustor 1.111 the sequence 3.5, 3.325, 3.159 stops at 3.15.
                m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * m_scaleSpeed;
                if (m_cam.orthographicSize <= (DefaultMinSize / this.adjustor))
                {
                    m_cam.orthographicSize = DefaultMinSize / this.adjustor;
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
                if (m_cam.orthographicSize >= DefaultMaxSize / this.adjustor)
                {
                    m_cam.orthographicSize = DefaultMaxSize / this.adjustor;
                }
                if (m_cam.orthographicSize > MaxCameraSize)
                {
                    boost = true;
                }
                // The growth in size, widened by the aspect ratio on X, is how far BorderScale
                // pulls an out-of-bounds position inward.
                SizeDisX = (m_cam.orthographicSize - oldZoom) * (StandardWidth / StandardHeight);
                SizeDisY = (m_cam.orthographicSize - oldZoom) * 1f;
                BorderScale(SizeDisX, SizeDisY);
            }
            oldPosition1 = newPosition1;
            oldPosition2 = newPosition2;
        }
    }

    private Vector3 GetVector(float va)
    {
        moveDis = Mathf.Sqrt(moveInertia.x * moveInertia.x + moveInertia.y * moveInertia.y);

        Vector3 newInertia = Vector3.zero;

        if (va > 0 && va < 1.0f)
        {
            newInertia = inertia * (1.0f - va) * 10;
        }
        else if (va >= 1.0f)
        {
            newInertia = inertia * (va);
        }
        else if (va <= 0)
        {
            newInertia = Vector3.zero;
            Debug.Log(newInertia);
        }

        return newInertia;
    }

    // Update is called once per frame
    void Update()
    {
        // Repeats the adjustor calculation from SetCameraSize. Because SetCameraSize stores the
        // screen size, this only fires after a later resolution change.
        if (StandardWidth != Screen.width || StandardHeight != Screen.height)
        {
            float standard = 1.6f;
            float adjustor = (float)Screen.width / (float)Screen.height;

            StandardWidth = Screen.width;
            StandardHeight = Screen.height;
            if (adjustor >= standard)
            {
                this.adjustor = adjustor / standard;
            }
            else
            {
                this.adjustor = standard / adjustor;
            }

            SizeDisX = (m_cam.orthographicSize - ConstSize / this.adjustor) * (StandardWidth / StandardHeight);
            SizeDisY = (m_cam.orthographicSize - ConstSize / this.adjustor) * 1f;

            Vector3 tmpv3 = transform.position;
            tmpv3 = BorderMove(tmpv3);

            // A zero-length tween moves the camera to the position clamped under the new bounds.
            TweenPosition.Begin(m_cam.transform.gameObject, 0, tmpv3);
        }

        speedTime = speedTime + Time.deltaTime;
    
        if (LuaToCSFunction.IsEnterMainValue())
        {
            // While IsEnterMainValue holds, shrinks 2% per frame until BestCameraSize, then
            // notifies Lua and pins the size. For example, 4 goes to 3.92, then 3.84.
            m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * 0.4f * m_scaleSpeed;
            if (m_cam.orthographicSize <= BestCameraSize)
            {
                LuaToCSFunction.SetCameraScaleMove(false);
                LuaToCSFunction.SetMainScaleFinish();
                m_cam.orthographicSize = BestCameraSize;
            }
        }

        // The spring back waits until no finger touches, so it does not fight an active pinch.
        if(Input.touchCount == 0)
        {
            if (m_cam.orthographicSize > MaxCameraSize)
            {
                if (boost)
                {
                    m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * m_scaleSpeed;
                    if (m_cam.orthographicSize <= MaxCameraSize)
                    {
                        boost = false;
                        m_cam.orthographicSize = MaxCameraSize;
                    }
                }
            }

            if (m_cam.orthographicSize < MinCameraSize)
            {
                if (narrow)
                {
                    m_cam.orthographicSize = m_cam.orthographicSize + m_cam.orthographicSize * m_scaleSpeed;
                    if (m_cam.orthographicSize >= MinCameraSize)
                    {
                        narrow = false;
                        m_cam.orthographicSize = MinCameraSize;
                    }
                }
            }
        }

        // Returning here also skips the glide and the pinch reset for this frame.
        if(UICamera.isOverUI)
        {
            isCameraScale = false;
            return;
        }
        
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                isCameraScale = true;
                // The first moving frame of a pinch takes the baseline from the current touches,
                // so the size does not jump.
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
        if (isCameraScale && !LuaToCSFunction.IsEnterMainValue())
        {
            ModifyCameraSize();
        }
        else
        {
            // Clears the pinch baseline so the next pinch measures from its own start.
            scaleSpeed = 0.05f;
            oldPosition1 = Vector2.zero;
            oldPosition2 = Vector2.zero;
            newPosition1 = Vector2.zero;
            newPosition2 = Vector2.zero;
        }
    }

    /// <summary>
    /// 边界移动
    /// </summary>
    /// <param name="detalPosition"></param>
    /// <returns></returns>
    Vector3 BorderMove(Vector3 detalPosition)
    {
        // X轴边界
        SizeDisX = (m_cam.orthographicSize - ConstSize / this.adjustor) * (StandardWidth / StandardHeight);
        // Bounds tighten as the size grows. For example, SizeDisX 1.42 limits x to [-0.18, 0.18].
        // If the bounds cross, the later check wins and x ends at MaxPositionX - SizeDisX.
        SizeDisY = (m_cam.orthographicSize - ConstSize / this.adjustor) * 1f;


        if (detalPosition.x.CompareTo(-MaxPositionX + SizeDisX) < 0)
        {
            detalPosition.x = -MaxPositionX + SizeDisX;
        }
        if (detalPosition.x.CompareTo(MaxPositionX - SizeDisX) > 0)
        {
            detalPosition.x = MaxPositionX - SizeDisX;
        }

        // Y轴边界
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

    void ModifyCameraSize()
    {
        // A result of 0 returns before the baselines update, so finger movements under 10 pixels
        // add up until they cross the threshold.
        int scaleStatus = isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2);

        if (scaleStatus > 0)
        {
            // For example, a spread from 200 to 260 pixels gives scaleSpeed 60/800 = 0.075, taking
            // size 3.5 to 3.2375 before the floor.
            m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * scaleSpeed;

            if (m_cam.orthographicSize <= (DefaultMinSize / (this.adjustor)))
            {
                m_cam.orthographicSize = DefaultMinSize / (this.adjustor);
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
            if (m_cam.orthographicSize >= DefaultMaxSize / (this.adjustor))
            {
                m_cam.orthographicSize = DefaultMaxSize / (this.adjustor);
            }

            if (m_cam.orthographicSize > MaxCameraSize)
            {
                boost = true;
            }

            // Only zooming out moves the camera, because only a larger size shrinks the allowed
            // area.
            SizeDisX = (m_cam.orthographicSize - oldZoom) * (StandardWidth / StandardHeight);
            SizeDisY = (m_cam.orthographicSize - oldZoom) * 1f;

            BorderScale(SizeDisX, SizeDisY);
        }
        else
        {
            return;
        }
        
        oldPosition1 = newPosition1;
        oldPosition2 = newPosition2;
    }

    void BorderScale(float _px, float _py)
    {
        // The caller passes SizeDisX and SizeDisY by value, so _px and _py keep the size change
        // even though the fields are overwritten just below.
        _target = transform.position;

        SizeDisX = (m_cam.orthographicSize - ConstSize / this.adjustor) * (StandardWidth / StandardHeight);
        SizeDisY = (m_cam.orthographicSize - ConstSize / this.adjustor) * 1f;

        // For example, growing from 3.5 to 3.6 at 16:9 pulls an out-of-bounds x inward by 0.178
        // rather than onto the bound, until the size reaches MaxStaticCameraSize/adjustor.
        if (_target.x.CompareTo(-MaxPositionX + SizeDisX) < 0)
        {
            _target.x += _px;
            if (m_cam.orthographicSize >= MaxStaticCameraSize / this.adjustor)
            {
                _target.x = -MaxPositionX + SizeDisX;
            }
        }
        if (_target.x.CompareTo(MaxPositionX - SizeDisX) > 0)
        {
            _target.x -= _px;
            if (m_cam.orthographicSize >= MaxStaticCameraSize / this.adjustor)
            {
                _target.x = MaxPositionX - SizeDisX;
            }
        }

        if (_target.y.CompareTo(MaxPositionY - SizeDisY) > 0)
        {
            _target.y -= _py;
            if (m_cam.orthographicSize >= MaxStaticCameraSize /this.adjustor)
            {
                _target.y = MaxPositionY - SizeDisY;
            }
        }
        if (_target.y.CompareTo(-MaxPositionY + SizeDisY) < 0)
        {
            _target.y += _py;
            if (m_cam.orthographicSize >= MaxStaticCameraSize / this.adjustor)
            {
                _target.y = -MaxPositionY + SizeDisY;
            }
        }
        transform.position = _target;
    }

    /// <summary>
    /// 判断是该是放大还是缩小
    /// </summary>
    /// <param name="oP1"></param>
    /// <param name="oP2"></param>
    /// <param name="nP1"></param>
    /// <param name="nP2"></param>
    /// <returns></returns>
    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

        // Changes under 10 pixels count as no pinch. Otherwise the step is the change over 800, so
        // faster pinches zoom faster.
        if (leng2 - leng1 >= 10)
        {
            scaleSpeed = (leng2 - leng1) / 800;
            return 1;//放大
        }
        else if (leng1 - leng2 >= 10)
        {
            scaleSpeed = (leng1 - leng2) / 800;
            return -1;//缩小
        }
        return 0;
    }

    /// <summary>
    /// 检测分辨率适配是否正确
    /// </summary>
    /// <param name="ca"></param>
    private void SetCameraSize(Camera ca)
    {
        float standard = 1.6f;
        float adjustor = (float)Screen.width / (float)Screen.height;

        StandardWidth = Screen.width;
        StandardHeight = Screen.height;

        if (adjustor >= standard)
        {
            this.adjustor = adjustor / standard;
        }
        else
        {
            this.adjustor = standard / adjustor;
        }

        // initCameraSize becomes BestCameraSize here, replacing the size read in Start.
        initCameraSize = BestCameraSize;

        ca.orthographicSize = initCameraSize;

        // Uses m_cam rather than ca, relying on Start having already set m_cam.
        SizeDisX = (m_cam.orthographicSize - ConstSize / this.adjustor) * (StandardWidth / StandardHeight);
        SizeDisY = (m_cam.orthographicSize - ConstSize / this.adjustor) * 1f;
    }
}
