/*
 * Pans and zooms the world-map orthographic camera from touch, mouse and scroll input, and keeps
 * the child FarmerCamera at the same size. OnGUI follows press, drag and release events, moves the
 * camera inside a diamond-shaped area, and stores drag vectors and timestamps. Update then handles
 * pinch zoom, easing the size back inside its limits, and the zoom-in while entering the main
 * view, and it calls HandleMouseInput, which keeps the camera gliding after a quick release. Every
 * timestamp is read off speedTime, which Update advances each frame. Moves past set distances ask
 * Lua to rebuild the base map, and SetWorldUpdateMapComplete records where that last happened.
 */
using UnityEngine;
using Newtonsoft.Json;
using LuaFramework;
using Bow.LuaToCS;
using Bow.Data;
using Bow.Debugger;
using Bow.EventCenter;
using GameClientLib;
using System;

/*world场景相机缩放相关接口在此*/
public class WorldCameraScale : MonoBehaviour
{
    /// <summary>
    /// Margins derived from the camera size and the screen aspect; after a zoom-out they hold the
    /// size change instead, see the zoom branches.
    /// </summary>
    [HideInInspector]
    public float SizeDisX;
    [HideInInspector]
    public float SizeDisY;

    private Camera m_cam;
    private Camera m_farmerCamera;
    /// <summary>
    /// Set by OnGUI on a press; cleared on release or when a different finger drags.
    /// </summary>
    private bool isMousePressed = false;
    /// <summary>
    /// True while two fingers move; it blocks the glide and makes Update call ModifyCameraSize.
    /// </summary>
    private bool isCameraScale = false;

    //记录鼠标滚轮上下滑动时两指的位置
    private Vector2 oldPosition1 = Vector2.zero;
    private Vector2 oldPosition2 = Vector2.zero;
    //鼠标滚轮上下滑动时缩放速度
    private float m_scaleSpeed = 0.05f;
    //记录移动时两指的位置
    private Vector2 newPosition1;
    private Vector2 newPosition2;
    /// <summary>
    /// first is the pointer position at the previous drag event and second the current one, both in
    /// GUI coordinates with y growing downward.
    /// </summary>
    private Vector2 first = Vector2.zero;
    private Vector2 second = Vector2.zero;
    //缩放速度
    private float scaleSpeed = 0.4f;

    //相机最小值
    public float MinCameraSize = 4f;
    // 默认缩小最小值
    public float DefaultMinSize = 2.0f;
    // 默认放大最大值
    public float DefaultMaxSize = 10.38f;
    //相机的初始值
    public float BestCameraSize = 4f;
    //相机最大值
    public float MaxCameraSize = 7.5f;

    /// <summary>
    /// Bounds and size threshold read by BorderScale.
    /// </summary>
    private float MaxPositionX = 1000;
    private float MaxPositionY = 1000;
    private float MinPositionXY = -1.0f;
    private float MaxStaticCameraSize = 10.4f;

    private Vector3 _target;
    //变焦标准
    private float StandardWidth;
    private float StandardHeight;
    //屏幕自动适配比例
    private float adjustor;
    //允许显示城堡的临界点
    private float ConstSize = 3;
    private float initCameraSize = 1;

    /// <summary>
    /// narrow and boost record that a zoom went below MinCameraSize or above MaxCameraSize; Update
    /// then eases the size back once no finger is down.
    /// </summary>
    private bool narrow = false;
    private bool boost = false;

    private Vector3 movingDis = Vector3.zero;

    private Vector3 m_offXY = Vector3.zero;

    private Vector3 m_targetPos;

    private Vector2 mouseUpPos = Vector2.zero;

    /// <summary>
    /// The diamond coordinates maxx and minx must stay strictly between these, so the allowed
    /// values run from -1 to 1001.
    /// </summary>
    private int minPos = -2;
    private int maxPos = 1002;
    /// <summary>
    /// speedTime is a running clock kept by Update; startTime, lastMoveTime and mouseEndTime are
    /// its readings at press, last drag step and release, and value is the press length.
    /// </summary>
    private float speedTime = 0;
    private float lastMoveTime = 0;
    private float mouseEndTime = 0;
    private float startTime = 0;
    private float value = 0;

    private Vector2 startMousePosition;

    /// <summary>
    /// During a drag this is the whole move since the press; after release GetVector turns it into
    /// the glide velocity.
    /// </summary>
    private Vector3 inertia;
    private Vector3 inertiaSpeed;//拖拽惯轴速度
    private Vector3 currentSpeed;

    /// <summary>
    /// World delta of the last drag step only; its length becomes moveDis.
    /// </summary>
    private Vector3 moveInertia = Vector3.zero;

    //移动距离
    private float moveDis = 0;
    private Touch touch;

    /// <summary>
    /// Camera position at the last finished map rebuild; it starts at (1,1).
    /// </summary>
    private Vector3 m_tempCameraPos = Vector3.one;

    /// <summary>
    /// Becomes true once the press hit a World object, the map moved, or two fingers touched; a
    /// release with it still false is handled as a plain tap.
    /// </summary>
    private bool m_showCastleEnterFlag = false;

    private Ray m_ray;
    private RaycastHit m_hit;
    private Vector3 m_firstPos;
    private Vector3 m_secondPos;
    private Vector3 m_tempTargetPos;

    public bool IsMousePressed
    {
        get
        {
            return isMousePressed;
        }
    }

    public float Adjustor
    {
        get
        {
            return adjustor;
        }
    }

    void Start()
    {
        m_cam = (transform.gameObject.GetComponent("Camera")) as Camera;
        m_farmerCamera = (transform.FindChild("FarmerCamera").GetComponent("Camera")) as Camera;

        // OnGUI ignores presses while UICamera.currentCamera is null, so it is set here.
        UICamera.currentCamera = m_cam;

        initCameraSize = m_cam.orthographicSize;
        SetCameraSize(m_cam);

        AppConst.WorldCameraScale = this;
    }


    //遍历mousedown switch  
    void OnGUI()
    {
            // Event.current.mousePosition has its origin at the top left, unlike
            // Input.mousePosition; the drag math and the release code both undo this.
            if (Event.current.type == EventType.MouseDown && UICamera.currentCamera != null)
            {
                //通过下面这个静态变量可以返回坐标  
				first = Event.current.mousePosition;
				startMousePosition = Event.current.mousePosition;
				startTime = speedTime;

                isMousePressed = true;
                m_showCastleEnterFlag = false;
                ConfigManager.Instance.IsMoveWorldMap = false;

                // The finger seen at press is kept so a drag by another finger can be rejected.
                if (Input.touchCount == 1)
                {
                    touch = Input.GetTouch(0);
                }

                // A press over UI is still recorded, but it skips the raycasts and the
                // HideCastleMove call.
                if (UICamera.isOverUI)
                {
                    return;
                }


                m_ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
                // A World-tagged hit through the UI camera marks the press and returns before
                // HideCastleMove runs.
                if (Physics.Raycast(m_ray, out m_hit) && m_hit.collider.gameObject.tag == "World")
                {
                    m_showCastleEnterFlag = true;

                    return;
                }

                m_ray = m_cam.ScreenPointToRay(Input.mousePosition);
                // Through the map camera, a hit counts when the object or its direct parent is
                // tagged World.
                if (Physics.Raycast(m_ray, out m_hit) && (m_hit.collider.gameObject.tag == "World" || m_hit.collider.gameObject.transform.parent != null && m_hit.collider.gameObject.transform.parent.tag == "World"))
                { 
                    m_showCastleEnterFlag = true;
                }

                LuaToCSFunction.CallToLuaFunction("HideCastleMove");
            }
            else if (isMousePressed == true && !LuaToCSFunction.IsEnterMainValue() && Input.touchCount == 1 && !UICamera.isOverUI && Event.current.type == EventType.MouseDrag && !ConfigManager.Instance.IsDragingModel)
            {
                if (Input.touchCount > 0)
                {
                    // A different finger than the one saved at press cancels the press, so later
                    // drag events are ignored until the next press.
                    if (Input.GetTouch(0).fingerId != touch.fingerId)
                    {
                        isMousePressed = false;

                        return;
                    }
                }

                isCameraScale = false;

                second = Event.current.mousePosition;

                
                //计算相机的移动距离  
				m_firstPos = m_cam.ScreenToWorldPoint (first);
				m_secondPos = m_cam.ScreenToWorldPoint (second);

				// The world-space drag already follows the zoom, so the map keeps up with the finger.
				m_targetPos = (m_firstPos - m_secondPos);

				// Negating y undoes the top-down GUI axis, so the candidate camera position makes
				// the map follow the finger on both axes.
				m_tempTargetPos = transform.position +  new Vector3 (m_targetPos.x, -m_targetPos.y, m_targetPos.z);

                // maxx and minx turn the position into the diamond axes: (x, y) = (7, 10.5) gives
                // maxx = round(28 / 1.4) = 20 and minx = round(14 / 1.4) = 10.
                int maxx = (int)Math.Round((2 * m_tempTargetPos.y + m_tempTargetPos.x) / 1.4);
                int minx = (int)Math.Round((2 * m_tempTargetPos.y - m_tempTargetPos.x) / 1.4);

                float slideX = 0.5f * Math.Abs(Vector3.Distance(m_firstPos, m_secondPos));
                float slideY = slideX/2;

                // Drag direction in degrees from -180 to 180, taken on the world points; the edge
                // branches use its sign or a 45 degree split to choose the slide direction.
                double angle = Math.Atan2(m_secondPos.y - m_firstPos.y, m_secondPos.x - m_firstPos.x) * 180 / Math.PI;

                // A target past two edges at once drops this event without moving, and first is
                // not advanced, so the next drag event measures from the same start point.
                if(
                    (minx <= minPos && maxx >= maxPos) || 
                    (minx <= minPos && maxx <= minPos) ||
                    (maxx <= minPos && minx >= maxPos) ||
                    (maxx <= minPos && minx <= minPos) ||
                    (maxx >= maxPos && minx >= maxPos)
                )
                {
                    return;
                }

                // The target is past one diagonal edge and the drag pushes further out. The move
                // is replaced by a slide along that edge: slideX is half the drag length and
                // slideY is half of slideX, which gives the 2:1 slope of the diamond border.
                if(
                    (minx <= minPos && (m_secondPos.y < m_firstPos.y || m_secondPos.x < m_firstPos.x))                    
                )
                {
                    if(angle > 0)
                    {
                        m_targetPos = transform.position +  new Vector3 (slideX, slideY, m_targetPos.z);
                    }                    
                    else
                    {
                        m_targetPos = transform.position +  new Vector3 (-slideX, -slideY, m_targetPos.z);
                    }
                }
                else if(
                    (minx >= maxPos && (m_secondPos.y > m_firstPos.y || m_secondPos.x > m_firstPos.x))
                )
                {
                    if(angle < 45)
                    {
                        m_targetPos = transform.position +  new Vector3 (-slideX, -slideY, m_targetPos.z);
                    }
                    else                    
                    {
                        m_targetPos = transform.position +  new Vector3 (slideX, slideY, m_targetPos.z);
                    }
                }
                else if(
                    (maxx <= minPos && (m_secondPos.y < m_firstPos.y || m_secondPos.x > m_firstPos.x))
                )
                {
                    // On the maxx edges the vertical drag direction picks the slide, and these
                    // slides tilt x against y to run along that edge.
                    if(m_secondPos.y < m_firstPos.y)
                    {
                        m_targetPos = transform.position +  new Vector3 (slideX, -slideY, m_targetPos.z);
                    }
                    else
                    {
                        m_targetPos = transform.position +  new Vector3 (-slideX, slideY, m_targetPos.z);
                    }
                }
                else if(
                    (maxx >= maxPos && (m_secondPos.y > m_firstPos.y || m_secondPos.x < m_firstPos.x))
                )
                {
                    if(m_secondPos.y > m_firstPos.y)
                    {
                        m_targetPos = transform.position +  new Vector3 (-slideX, slideY, m_targetPos.z);
                    }
                    else
                    {
                        m_targetPos = transform.position +  new Vector3 (slideX, -slideY, m_targetPos.z);
                    }
                }
                else
                {
				    // Inside the area the candidate is used as computed.
				    m_targetPos = m_tempTargetPos;
                }


                // Camera z is fixed at -10, replacing the z carried by the slide branches.
                m_targetPos.z = -10;

				moveInertia = m_cam.ScreenToWorldPoint (second) - m_cam.ScreenToWorldPoint (first);
				moveInertia = new Vector3 (moveInertia.x, -moveInertia.y, 0);

                m_offXY = second - first;
                // A move of more than 3 pixels on either axis in one event marks the press as a
                // map move, so the release is not handled as a tap.
                if (Math.Abs(m_offXY.x) > 3 || Math.Abs(m_offXY.y) > 3)
                {
                    m_showCastleEnterFlag = true;
                    ConfigManager.Instance.IsMoveWorldMap = true;
                }
                    
                // Advancing first makes each drag event measure only its own step.
                first = second;

				// With size 4 on 1920x1080, adjustor is 1.111, so SizeDisX = (4 - 2.7) * 1.778 =
				// 2.31 and SizeDisY = 1.3.
				SizeDisX =  (m_cam.orthographicSize - ConstSize/adjustor) * (StandardWidth / StandardHeight);
				SizeDisY =  (m_cam.orthographicSize - ConstSize/adjustor) * 1;

				transform.position = m_targetPos;

				inertia = m_cam.ScreenToWorldPoint (second) - m_cam.ScreenToWorldPoint (startMousePosition);
				inertia = new Vector3 (inertia.x, -inertia.y, 0);

				lastMoveTime = speedTime;
            }
            else if (Event.current.type == EventType.MouseUp)
            {
                // A release counts as a tap on the map only if nothing set the flag, it is off UI,
                // and at most one finger is down.
                if (!m_showCastleEnterFlag && !UICamera.isOverUI && Input.touchCount <= 1)
                {
                    // first holds the last pointer position in GUI coordinates; flipping y gives
                    // the screen coordinates that ScreenToWorldPoint expects before the world
                    // point goes to Lua.
                    first.y = Screen.height - first.y;

                    LuaToCSFunction.CallToLuaFunction("HideMapEnterView", m_cam.ScreenToWorldPoint(first));
                }

				mouseEndTime = speedTime;

				value = mouseEndTime - startTime;

				// Press duration decides how strong the glide is.
				inertia = GetVector (value);

                first = Vector2.zero;
                second = Vector2.zero;
                isMousePressed = false;
                isCameraScale = false;

                m_showCastleEnterFlag = false;
            }
    }


   

    void HandleMouseInput()
    {   
		// Glide runs only with the button up, no pinch active, outside the main view transition,
		// when the release came at most 0.1 s after the last drag step and that step was longer
		// than 0.05 world units.
		if (!Input.GetMouseButton (0) && !isCameraScale && !LuaToCSFunction.IsEnterMainValue() && mouseEndTime>0 && lastMoveTime>0 && mouseEndTime - lastMoveTime <= 0.1f && moveDis > 0.05f) {
	
			// inertia has the opposite sign of the move OnGUI applied, so negating it carries on
			// in the drag direction.
			currentSpeed = -inertia * Time.deltaTime;

			if (Mathf.Abs (inertia.y) > 0.2f || Mathf.Abs (inertia.x) > 0.2f) {
			
                // Each frame removes a tenth: 1.0 becomes 0.9, 0.81, 0.729 and so on, until both
                // parts are 0.2 or less and it is zeroed.
                inertia -= inertia / 10;

               
			} else {
				inertia = Vector3.zero;
			}

			Vector3 nextPos = transform.position + currentSpeed;

            

            // A step that would leave the diamond is skipped this frame; inertia has already
            // decayed, so the glide keeps weakening in later frames.
            int maxx = (int)Math.Round((2 * nextPos.y + nextPos.x) / 1.4);
            int minx = (int)Math.Round((2 * nextPos.y - nextPos.x) / 1.4);

            //锁死边界
            if (
                maxx <= minPos 
                || maxx >= maxPos 
                || minx <= minPos 
                || minx >= maxPos)
            { 
                return;
            }

			//处理速度惯性
			transform.position += currentSpeed;

            transform.position = BorderMove (transform.position);

			// Resetting the timers makes the glide condition fail until the next drag.
			if (Mathf.Abs (inertia.y) <= 0.2f && Mathf.Abs (inertia.x) <= 0.2f) {
				lastMoveTime = 0;
				mouseEndTime = 0;
				speedTime = 0;
				moveDis = 0;

				inertia = Vector3.zero;
			}

            UpdateBigMap();
		}


		// While the button is held, each frame checks whether the map needs rebuilding.
		if (Input.GetMouseButton (0)) {
            UpdateBigMap();
		} 

    }

    //世界地图分帧
    void UpdateBigMap(bool scaleFlag = false)
    {
        // A rebuild is asked for when the camera moved over 3.5 in x, over 2.3 in y, or over 1.0
        // on both from the position saved by SetWorldUpdateMapComplete, or when forced; (1.2, 1.1)
        // qualifies, (3.0, 0.5) does not. Until that method runs, every qualifying frame asks
        // again.
        if (Mathf.Abs(m_tempCameraPos.x - transform.position.x) > 3.5 || (Mathf.Abs(m_tempCameraPos.y - transform.position.y) > 2.3) || (Mathf.Abs(m_tempCameraPos.x - transform.position.x) > 1.0 && Mathf.Abs(m_tempCameraPos.y - transform.position.y) > 1.0) || scaleFlag)
        {
            LuaToCSFunction.CallToCommonLuaFunctionWithNoParam("UpdateBaseMap");
        }
    }

    /// <summary>
    /// Saves the current camera position as the one the map was built for, which resets the
    /// distance test in UpdateBigMap.
    /// </summary>
    public void SetWorldUpdateMapComplete()
    {
        m_tempCameraPos.x = transform.position.x;
        m_tempCameraPos.y = transform.position.y;
    }

    //处理鼠标缩放，PC调试
    void HandlePCInput()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A new press stops any glide left over from the previous release.
			inertiaSpeed = Vector3.zero;
		}

		if (Input.GetMouseButton(0) && !ConfigManager.Instance.IsDragingModel)
		{
			float XaxisRotation = Input.GetAxis("Mouse X");
			float YaxisRotation = Input.GetAxis("Mouse Y");

            // Mouse axis deltas scaled by 1/3.5 move the camera against the pointer; the move is
            // skipped if it would leave the diamond.
            Vector3 nextPos = transform.position - new Vector3(XaxisRotation/ 3.5f, YaxisRotation/ 3.5f, 0);

            int maxx = (int)Math.Round((2 * nextPos.y + nextPos.x) / 1.4);
            int minx = (int)Math.Round((2 * nextPos.y - nextPos.x) / 1.4);

            if (maxx <= minPos || maxx >= maxPos || minx <= minPos || minx >= maxPos)
            {
                return;
            }

            nextPos = BorderMove(nextPos);

            // Only a real change marks the press as a move, so a click without motion can still be
            // handled as a tap in OnGUI.
            if (transform.position != nextPos)
            {                
                transform.position = nextPos;

                m_showCastleEnterFlag = true;
            }

            UpdateBigMap();
        }


		if (Input.GetMouseButtonUp (0)) {
			float XaxisRotation = Input.GetAxis("Mouse X");
			float YaxisRotation = Input.GetAxis("Mouse Y");
            // The last frame's pointer delta becomes the glide velocity, applied below and losing
            // a tenth per frame until both axes are under 0.2.
            inertiaSpeed = new Vector3(XaxisRotation/ 3.5f, YaxisRotation/ 3.5f, 0);

        }

        if (inertiaSpeed.x != 0 || inertiaSpeed.y != 0)
        {
            Vector3 nextPos = transform.position - inertiaSpeed;

            int maxx = (int)Math.Round((2 * nextPos.y + nextPos.x) / 1.4);
            int minx = (int)Math.Round((2 * nextPos.y - nextPos.x) / 1.4);

            if (maxx <= minPos || maxx >= maxPos || minx <= minPos || minx >= maxPos)
            {
                return;
            }

            if (Mathf.Abs(inertiaSpeed.y) > 0.2f || Mathf.Abs(inertiaSpeed.x) > 0.2f)
            {
                inertiaSpeed -= inertiaSpeed / 10;
            }
            else
            {
                inertiaSpeed = Vector3.zero;
            }

            nextPos = BorderMove(nextPos);

            //目标坐标不可能为0，检测出为0，这里就是移动期间点击改变
            if (nextPos.x != 0.0f || nextPos.y != 0.0f)
            {
                transform.position = nextPos;
            }


            UpdateBigMap();
        }



        if (Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
				// Scrolling up removes 5% of the size, floored at DefaultMinSize / adjustor, which
				// is 2 / 1.111 = 1.8 on 1920x1080.
				m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize*m_scaleSpeed;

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
				float _last = m_cam.orthographicSize;
				float newSize = m_cam.orthographicSize + m_cam.orthographicSize*m_scaleSpeed;
                // Growth is 5% of the size, so it exceeds 0.3 only above size 6; such a zoom-out
                // forces a rebuild, checked before the new size is applied.
                if(newSize - m_cam.orthographicSize > 0.3f)
                {
                    UpdateBigMap(true);
                }
                else
                {
                    UpdateBigMap();
                }

                m_cam.orthographicSize = newSize;

                if (m_cam.orthographicSize >= DefaultMaxSize / adjustor)
                {
                    m_cam.orthographicSize = DefaultMaxSize / adjustor;
                }

                if (m_cam.orthographicSize > MaxCameraSize)
                {
                    boost = true;
                }

				// After a zoom-out, SizeDisX and SizeDisY hold the size change scaled by aspect
				// instead of the margins.
				SizeDisX =  (m_cam.orthographicSize - _last) * (StandardWidth / StandardHeight);
				SizeDisY =  (m_cam.orthographicSize - _last) * 1;
            }

            m_farmerCamera.orthographicSize = m_cam.orthographicSize;
            oldPosition1 = newPosition1;
            oldPosition2 = newPosition2;
        }
	}

	Vector3 GetVector(float va)
	{
		// moveDis is the length of the last drag step, which the glide test requires to exceed
		// 0.05.
		moveDis = Mathf.Sqrt(moveInertia.x*moveInertia.x + moveInertia.y*moveInertia.y);

		Vector3 _target = Vector3.zero;

		// Short presses scale by (1 - va) * 10 and long ones by va: 0.5 s gives 5 times the drag
		// vector, 0.9 s gives 1 time, 2 s gives 2 times, and a non-positive value gives none.
		if (va > 0 && va < 1) {
			_target = inertia * (1-va) * 10;
		} else if (va >= 1) {
			_target = inertia * va;
		} else if (va <= 0) {
			_target = Vector3.zero;
		}

		return _target;
	}


    void Update()
    {
        // When the screen size differs from the stored one, adjustor and the margins are
        // recomputed as in SetCameraSize.
        if (StandardWidth != Screen.width || StandardHeight != Screen.height)
        {
            float StandardAspect = 1600.0f / 1000.0f;//当前屏幕比大的尺寸 
            float deviceAspect = (float)Screen.width / (float)Screen.height;//当前设备的屏幕比 
            StandardWidth = Screen.width;
            StandardHeight = Screen.height;

            if (deviceAspect >= StandardAspect)
            {
                // adjustor is the larger aspect over the smaller, so it is never below 1: 1024x768
                // gives 1.6 / 1.333 = 1.2.
                adjustor = (deviceAspect / StandardAspect);
            }
            else
            {
                adjustor = (StandardAspect / deviceAspect);
            }

			SizeDisX =  (m_cam.orthographicSize - ConstSize/adjustor) * (StandardWidth / StandardHeight);
			SizeDisY =  (m_cam.orthographicSize - ConstSize/adjustor) * 1;

			Vector3 _tar = m_cam.transform.position;
			_tar = BorderMove (_tar);

			// The camera is placed again at the position BorderMove returns, through TweenPosition
			// with zero duration.
			TweenPosition.Begin (m_cam.transform.gameObject, 0, _tar);

        }

		//计算滑动持续时间
		speedTime += Time.deltaTime;

        // While entering the main view, the size shrinks by 2% per frame (0.4 times m_scaleSpeed)
        // until it reaches BestCameraSize, then snaps to it and tells Lua the zoom is finished.
        if (LuaToCSFunction.IsEnterMainValue())
        {
            m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * 0.4f * m_scaleSpeed;
            m_farmerCamera.orthographicSize = m_cam.orthographicSize;
            if (m_cam.orthographicSize <= BestCameraSize)
            {
                LuaToCSFunction.SetCameraScaleMove(false);
                LuaToCSFunction.SetMainScaleFinish();
                m_cam.orthographicSize = BestCameraSize;
                m_farmerCamera.orthographicSize = m_cam.orthographicSize;
            }
        }

		// With no finger down, a size past MaxCameraSize or below MinCameraSize eases back 5% per
		// frame and snaps to the limit: 8 becomes 7.6, then 7.22, which snaps to 7.5.
		if (Input.touchCount == 0) 
		{
            if (m_cam.orthographicSize > MaxCameraSize && boost == true)
            {
                m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize * m_scaleSpeed;
                m_farmerCamera.orthographicSize = m_cam.orthographicSize;
                if (m_cam.orthographicSize <= MaxCameraSize)
                {
                    boost = false;
                    m_cam.orthographicSize = MaxCameraSize;
                    m_farmerCamera.orthographicSize = m_cam.orthographicSize;
                }
            }
            if (m_cam.orthographicSize < MinCameraSize && narrow == true)
            {
                m_cam.orthographicSize = m_cam.orthographicSize + m_cam.orthographicSize * m_scaleSpeed;
                m_farmerCamera.orthographicSize = m_cam.orthographicSize;

                if (m_cam.orthographicSize >= MinCameraSize)
                {
                    narrow = false;
                    m_cam.orthographicSize = MinCameraSize;
                    m_farmerCamera.orthographicSize = m_cam.orthographicSize;
                }
            }
        }

        // Over UI the pinch is cancelled and the rest of the frame is skipped, including the
        // glide.
        if (UICamera.isOverUI)
        {
            isCameraScale = false;
            return;
        }

        if (Input.touchCount > 1)
        {
            // Two fingers down can never end as a tap.
            m_showCastleEnterFlag = true;

            if (Input.GetTouch(0).phase == TouchPhase.Moved ||
           Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                isCameraScale = true;


                // Zero old positions mean a new pinch; seeding them with the current touches makes
                // the first frame report no change.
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
            // Without a pinch, speed and positions are reset so the next pinch starts fresh.
            scaleSpeed = 0.05f;
            oldPosition1 = Vector2.zero;
            oldPosition2 = Vector2.zero;
            newPosition1 = Vector2.zero;
            newPosition2 = Vector2.zero;
        }

    }


	Vector3 BorderMove(Vector3 detalPosition)
	{
		// Returns the position it is given, so callers keep the position they computed.
		return detalPosition;
    }

    void ModifyCameraSize()
    {
        // Spreading the fingers returns 1, which shrinks the orthographic size and zooms in;
        // closing them returns -1 and zooms out.
        int scaleStatus = isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2);

        if (scaleStatus > 0)
        {
			m_cam.orthographicSize = m_cam.orthographicSize - m_cam.orthographicSize*scaleSpeed;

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
			float _last = m_cam.orthographicSize;
			float newSize = m_cam.orthographicSize + m_cam.orthographicSize*scaleSpeed;

			m_cam.orthographicSize =  newSize;

            if (m_cam.orthographicSize >= DefaultMaxSize / adjustor)
            {
                m_cam.orthographicSize = DefaultMaxSize / adjustor;
            }

            if (m_cam.orthographicSize > MaxCameraSize)
            {
                boost = true;
            }

			SizeDisX =  (m_cam.orthographicSize - _last) * (StandardWidth / StandardHeight);
			SizeDisY =  (m_cam.orthographicSize - _last) * 1;
        }
        else
            return;

        m_farmerCamera.orthographicSize = m_cam.orthographicSize;

        oldPosition1 = newPosition1;
        oldPosition2 = newPosition2;

    }

    void BorderScale(float _px, float _py)
    {
        // Keeps the camera in the rectangle from MinPositionXY + SizeDisX to MaxPositionX -
        // SizeDisX, and likewise in y, by nudging it back by _px or _py per call; only at sizes of
        // MaxStaticCameraSize / adjustor or more does it snap straight to the edge.
        _target = transform.position;

		SizeDisX =  (m_cam.orthographicSize - ConstSize/adjustor) * (StandardWidth / StandardHeight);
		SizeDisY =  (m_cam.orthographicSize - ConstSize/adjustor) * 1;

        if (_target.x.CompareTo(MinPositionXY + SizeDisX) < 0)
        {
            _target.x += _px;
			if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) {
				_target.x = MinPositionXY + SizeDisX;
			}
        }

        if (_target.x.CompareTo(MaxPositionX - SizeDisX) > 0)
        {
            _target.x -= _px;
			if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) {
				_target.x = MaxPositionX - SizeDisX;
			}
        }

        if (_target.y.CompareTo(MaxPositionY - SizeDisY) > 0)
        {
            _target.y -= _py;
			if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) {
				_target.y = MaxPositionY - SizeDisY;
			}
        }

        if (_target.y.CompareTo(MinPositionXY + SizeDisY) < 0)
        {
            _target.y += _py;
			if (m_cam.orthographicSize >= MaxStaticCameraSize / adjustor) {
				_target.y = MinPositionXY + SizeDisY;
			}
        }

        transform.position = _target;
    }

    int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        // Touch distance grew by 10 pixels or more; scaleSpeed becomes the change over 800, so a
        // 40 pixel spread shrinks the size by 5%.
        if (leng2 - leng1 >= 10)
        {
            //放大手势  
            scaleSpeed = (leng2 - leng1) / 800;

            return 1;
        }
        else if (leng1 - leng2 >= 10)
        {
            scaleSpeed = (leng1 - leng2) / 800;

            return -1;
        }

        return 0;
    }


    void SetCameraSize(Camera ca)
    {
        // Derives adjustor from how far the screen aspect is from 1.6 and starts both cameras at
        // BestCameraSize, replacing the initCameraSize read in Start.
        float StandardAspect = 1600.0f / 1000.0f;//当前屏幕比大的尺寸 
        float deviceAspect = (float)Screen.width / (float)Screen.height;//当前设备的屏幕比 
        StandardWidth = Screen.width;
        StandardHeight = Screen.height;

        if (deviceAspect >= StandardAspect)
        {
            adjustor = (deviceAspect / StandardAspect);
        }
        else
        {
            adjustor = (StandardAspect / deviceAspect);
        }


        initCameraSize = BestCameraSize;

        ca.orthographicSize = initCameraSize;
        m_farmerCamera.orthographicSize = initCameraSize;

        // With size 4 and adjustor 1.2 on 1024x768, SizeDisX = (4 - 2.5) * 1.333 = 2.0.
        SizeDisX =  (m_cam.orthographicSize - ConstSize/adjustor) * (StandardWidth / StandardHeight);
        SizeDisY =  (m_cam.orthographicSize - ConstSize/adjustor) * 1;
    }
}
