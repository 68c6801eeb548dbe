/*
 * Drives an orthographic map camera from touch, mouse and scroll input: one-finger drags pan it
 * with a fling afterwards, two-finger pinches and the wheel zoom it, and pans are clamped to a
 * world rectangle whose usable area shrinks as the view grows. OnGUI turns touch events into drag
 * targets and release inertia. Update keeps a running clock, reacts to screen-size changes, runs a
 * scripted zoom-in and a spring-back toward the soft size limits, gathers pinch points, and then
 * applies the fling and the zoom. SizeDisX and SizeDisY are shared margins recomputed from the
 * current size before each clamp, and adjustor must be set by SetCameraSize in Start before they
 * mean anything. HandlePCInput holds a mouse-driven equivalent of the touch controls.
 */
using System;
using Bow.LuaToCS;
using LuaFramework;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class ServerListCameraScale : MonoBehaviour
{
	/// <summary>
	/// Previous pinch touch points; Vector2.zero means no pinch has been seeded yet, so Update
	/// copies the current touches in, and a touch at exactly (0,0) also counts as unseeded.
	/// </summary>
	private Vector2 oldPosition1 = Vector2.zero;

	private Vector2 oldPosition2 = Vector2.zero;

	/// <summary>
	/// Current pinch touch points, compared against the old pair by isEnlarge.
	/// </summary>
	private Vector2 newPosition1;

	private Vector2 newPosition2;

	private Camera m_cam;

	/// <summary>
	/// Set on a one-finger touch-down and cleared on release or when a drag from a different finger
	/// arrives; drag events are ignored unless it is set.
	/// </summary>
	private bool isMousePressed;

	private bool isCameraMove;

	private bool isCameraScale;

	private Vector3 _target;

	/// <summary>
	/// Last seen screen size in pixels; Update compares it with Screen every frame to detect a
	/// resize.
	/// </summary>
	private float StandardWidth;

	private float StandardHeight;

	/// <summary>
	/// Ratio of the larger to the smaller of the screen aspect and 1.6, so it is at least 1; for
	/// example 4:3 gives 1.6 / 1.333 = 1.2. It stays zero until SetCameraSize runs.
	/// </summary>
	private float adjustor;

	/// <summary>
	/// Margins the clamps pull in from MaxPositionX and MaxPositionY, equal to orthographicSize
	/// minus ConstSize / adjustor (times the aspect for X). Several methods overwrite them, so read
	/// them only right after a recompute.
	/// </summary>
	public float SizeDisX;

	public float SizeDisY;

	/// <summary>
	/// narrow and boost mark that a zoom went past MinCameraSize or MaxCameraSize; Update eases the
	/// size back once no finger touches.
	/// </summary>
	private bool narrow;

	private bool boost;

	/// <summary>
	/// Fixed 5% step used by the wheel, the spring-back and the scripted zoom, while scaleSpeed is
	/// rewritten from the pinch distance.
	/// </summary>
	private float m_scaleSpeed = 0.05f;

	private float scaleSpeed = 0.1f;

	/// <summary>
	/// Soft limits: pinches may pass them, down to DefaultMinSize / adjustor or up to
	/// DefaultMaxSize / adjustor, and then spring back.
	/// </summary>
	public float MaxCameraSize = 8.38f;

	public float MinCameraSize = 3f;

	public float DefaultMinSize = 2f;

	public float DefaultMaxSize = 10.38f;

	public float BestCameraSize = 4f;

	/// <summary>
	/// Half extents of the world rectangle the camera centre is kept in, before the margins are
	/// subtracted.
	/// </summary>
	public float MaxPositionX = 11.88f;

	public float MaxPositionY = 7.5f;

	private float MaxStaticCameraSize = 10.4f;

	private float ConstSize = 3f;

	private Vector3 m_targetPos;

	/// <summary>
	/// Running clock advanced in Update and sampled by OnGUI; it is reset to zero when a fling
	/// ends.
	/// </summary>
	private float speedTime;

	private float lastMoveTime;

	private float mouseEndTime;

	private float startTime;

	private float value;

	private Vector2 startMousePosition;

	/// <summary>
	/// World offset from drag start to the latest point, turned into a fling velocity on release by
	/// GetVector.
	/// </summary>
	private Vector3 inertia;

	private Vector3 inertiaSpeed;

	private Vector3 currentSpeed;

	/// <summary>
	/// World offset of the latest drag step alone; its length becomes moveDis, which must exceed
	/// 0.05 for a fling.
	/// </summary>
	private Vector3 moveInertia;

	private float moveDis;

	private float initCameraSize = 1f;

	private Vector2 first = Vector2.zero;

	private Vector2 second = Vector2.zero;

	private Vector3 movingDis = Vector3.zero;

	private bool runType;

	private Vector2 mouseUpPos = Vector2.zero;

	/// <summary>
	/// Touch recorded at touch-down so later drags from a different finger can be told apart.
	/// </summary>
	private Touch touch;

	public bool IsMousePressed
	{
		get { return this.isMousePressed; }
	}
	
	public bool IsCameraMove
	{
		get { return this.isCameraMove; }
	}

	public float Adjustor
	{
		get { return this.adjustor; }
	}

	private void Start()
	{
		this.m_cam = this.transform.gameObject.GetComponent<Camera>();
		UICamera.currentCamera = this.m_cam;
		this.initCameraSize = this.m_cam.orthographicSize;
		this.SetCameraSize(this.m_cam);
	}

	private void OnGUI()
	{
		if (Event.current.type == EventType.MouseDown && UICamera.currentCamera != null)
		{
			if (Input.touchCount == 1)
			{
				this.touch = Input.GetTouch(0);
				this.first = Event.current.mousePosition;
				this.startMousePosition = Event.current.mousePosition;
				this.startTime = this.speedTime;
				this.isMousePressed = true;
			}

			if (UICamera.isOverUI)
			{
				return;
			}

			// A press on an object tagged OperationBtn leaves the building drag state alone.
			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider.gameObject.transform.tag == "OperationBtn")
			{
				return;
			}

			Ray ray2 = this.m_cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit2;
			if (Physics.Raycast(ray2, out raycastHit2))
			{
				// A miss, or a hit whose parent is not tagged Building, asks the Lua BuildingScene
				// to reset its building drag state.
				if (raycastHit2.collider.gameObject.transform.parent == null || raycastHit2.collider.gameObject.transform.parent.tag != "Building")
				{
					LuaFramework.Util.CallMethod("BuildingScene", "ResetDragingBuildingState");
				}
			}
			else
			{
				LuaFramework.Util.CallMethod("BuildingScene", "ResetDragingBuildingState");
			}
		}
		else if (this.isMousePressed && !LuaToCSFunction.IsEnterMainValue() && Input.touchCount == 1 && !UICamera.isOverUI && Event.current.type == EventType.MouseDrag)
		{
			// A drag from a different finger than the one that went down cancels the press instead
			// of panning.
			if (Input.GetTouch(0).fingerId != this.touch.fingerId)
			{
				this.isMousePressed = false;
				return;
			}

			this.isCameraScale = false;
			this.isCameraMove = true;
			this.second = Event.current.mousePosition;
			// The world-space drag delta already follows the zoom, so the map keeps up with the finger.
			this.m_targetPos = (this.m_cam.ScreenToWorldPoint(this.first) - this.m_cam.ScreenToWorldPoint(this.second));
			// Event.mousePosition counts y downward from the top while ScreenToWorldPoint expects
			// y upward, so the y part of the delta is negated before it is added to the camera
			// position.
			this.m_targetPos = this.transform.position + new Vector3(this.m_targetPos.x, -this.m_targetPos.y, this.m_targetPos.z);
			this.m_targetPos.z = -10f;
			// Only the latest step is kept here, so on release the code can tell whether the
			// finger was still moving enough to fling.
			this.moveInertia = this.m_cam.ScreenToWorldPoint(this.second) - this.m_cam.ScreenToWorldPoint(this.first);
			this.moveInertia = new Vector3(this.moveInertia.x, -this.moveInertia.y, 0f);
			this.first = this.second;
			this.SizeDisX = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * (this.StandardWidth / this.StandardHeight);
			this.SizeDisY = (this.m_cam.orthographicSize - this.ConstSize / adjustor) * 1f;
			this.m_targetPos = this.BorderMove(this.m_targetPos);
			// A zero-duration TweenPosition places the camera at the clamped target at once.
			TweenPosition.Begin(this.m_cam.transform.gameObject, 0f, this.m_targetPos);
			this.inertia = this.m_cam.ScreenToWorldPoint(this.second) - this.m_cam.ScreenToWorldPoint(this.startMousePosition);
			this.inertia = new Vector3(this.inertia.x, -this.inertia.y, 0f);
			// Time of the last drag step; a fling needs the release to come within 0.1 s of it.
			this.lastMoveTime = this.speedTime;
		}
		else if (Event.current.type == EventType.MouseUp)
		{
			// Release converts the hold time into fling strength; for example, starting at 2.0 and
			// releasing at 2.3 gives value 0.3.
			this.mouseEndTime = this.speedTime;
			this.value = this.mouseEndTime - this.startTime;
			this.inertia = this.GetVector(this.value);
			this.first = Vector2.zero;
			this.second = Vector2.zero;
			this.isCameraMove = false;
			this.isMousePressed = false;
			this.isCameraScale = false;
		}
	}

    /// <summary>
    /// Applies the fling after release, only with no button held, no pinch and no scripted zoom,
    /// and only when the last drag step came within 0.1 s of release and moved more than 0.05
    /// units. Each frame it moves the camera by minus inertia times deltaTime, then cuts inertia by
    /// a tenth while either component exceeds 0.2; for example, inertia (3,0) moves by -3·dt and
    /// then becomes 2.7.
    /// </summary>
    private void HandleMouseInput()
    {
	    if (Input.GetMouseButton(0) == false && this.isCameraScale == false
	                                         && LuaToCSFunction.IsEnterMainValue() == false && mouseEndTime > 0 &&
	        lastMoveTime > 0 && mouseEndTime - lastMoveTime <= 0.1f && moveDis > 0.05f)
	    {
		    this.currentSpeed = -this.inertia * Time.deltaTime;

		    if (Mathf.Abs(this.inertia.y) > 0.2f || Mathf.Abs(this.inertia.x) > 0.2f)
		    {
			    this.inertia -= this.inertia / 10f;
		    }
		    else
		    {
			    this.inertia = Vector3.zero;
		    }

		    this.transform.position += this.currentSpeed;
		    this.transform.position = BorderMove(this.transform.position);
		    // Once inertia is spent the timestamps and moveDis are zeroed, which makes the start
		    // condition false, so the fling stops until the next release.
		    if (Mathf.Abs(this.inertia.y) <= 0.2f && Mathf.Abs(this.inertia.x) <= 0.2f)
		    {
			    this.lastMoveTime = 0;

			    this.mouseEndTime = 0;

			    this.speedTime = 0;

			    this.moveDis = 0;
		    }
	    }
    }

	/// <summary>
	/// Mouse counterpart of the touch controls: a held left button pans by the axis deltas divided
	/// by 3.5, and release keeps the last frame's delta as a fling that decays by a tenth per call
	/// until both parts are at most 0.2. The wheel zooms in 5% steps, with the same hard limits and
	/// spring-back flags as a pinch.
	/// </summary>
	private void HandlePCInput()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A new press stops any fling still running.
			this.inertiaSpeed = Vector3.zero;
		}

		if (Input.GetMouseButton(0))
		{
			var dx = Input.GetAxis("Mouse X");
			var dy = Input.GetAxis("Mouse Y");
			var p = this.transform.position - new Vector3(dx / 3.5f, dy / 3.5f, 0);
			p = this.BorderMove(p);
			if (this.transform.position != p)
			{
				this.transform.position = p;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			var dx = Input.GetAxis("Mouse X");
			var dy = Input.GetAxis("Mouse Y");
			this.inertiaSpeed = new Vector3(dx / 3.5f, dy / 3.5f, 0);
		}

		if (this.inertiaSpeed.x != 0 || this.inertiaSpeed.y != 0)
		{
			var p = this.transform.position - this.inertiaSpeed;
			if (Mathf.Abs(this.inertiaSpeed.y) > 0.2f || Mathf.Abs(this.inertiaSpeed.x) > 0.2f)
			{
				this.inertiaSpeed -= this.inertiaSpeed / 10;
			}
			else
			{
				this.inertiaSpeed = Vector3.zero;
			}

			p = this.BorderMove(p);
			if (p.x != 0 || p.y != 0)
			{
				this.transform.position = p;
			}
		}

		if (Input.GetAxis("Mouse ScrollWheel") != 0)
		{
			//向上滚
			if (Input.GetAxis("Mouse ScrollWheel") > 0)
			{
				// Example: size 4 scrolled up becomes 3.8; with adjustor 1.2 it cannot drop below
				// 2 / 1.2 ≈ 1.67.
				this.m_cam.orthographicSize = this.m_cam.orthographicSize - this.m_cam.orthographicSize * this.m_scaleSpeed;
				if (this.m_cam.orthographicSize <= this.DefaultMinSize / this.adjustor)
				{
					this.m_cam.orthographicSize = this.DefaultMinSize / this.adjustor;
				}

				if (this.m_cam.orthographicSize < this.MinCameraSize)
				{
					this.narrow = true;
				}
			}
			//向下滚
			else if (Input.GetAxis("Mouse ScrollWheel") < 0)
			{
				var oldZoom = this.m_cam.orthographicSize;
				var newZoom = this.m_cam.orthographicSize + this.m_cam.orthographicSize * this.m_scaleSpeed;
				this.m_cam.orthographicSize = newZoom;
				if (this.m_cam.orthographicSize >= this.DefaultMaxSize / this.adjustor)
				{
					this.m_cam.orthographicSize = this.DefaultMaxSize / this.adjustor;
				}

				if (this.m_cam.orthographicSize > this.MaxCameraSize)
				{
					this.boost = true;
				}

				// Only zooming out passes the size growth to BorderScale, since a larger view can
				// push the edges past the world rectangle.
				this.SizeDisX = (this.m_cam.orthographicSize - oldZoom) * (this.StandardWidth / this.StandardHeight);
				this.SizeDisY = (this.m_cam.orthographicSize - oldZoom) * 1f;
				this.BorderScale(this.SizeDisX, this.SizeDisY);
			}

			this.oldPosition1 = this.newPosition1;
			this.oldPosition2 = this.newPosition2;
		}
	}

	/// <summary>
	/// Scales the drag offset by hold time: under 1 s it multiplies by (1 - va) × 10, so quick
	/// swipes fling harder (0.3 s gives 7×); from 1 s on it multiplies by va; zero or negative time
	/// gives no fling. It also stores the last step's length in moveDis for HandleMouseInput.
	/// </summary>
	private Vector3 GetVector(float va)
	{
		this.moveDis = Mathf.Sqrt(this.moveInertia.x * this.moveInertia.x + this.moveInertia.y * this.moveInertia.y);
		var vector = Vector3.zero;
		if (va > 0 && va < 1)
		{
			vector = this.inertia * (1f - va) * 10;
		}
		else if (va >= 1)
		{
			vector = this.inertia * va;
		}
		else if (va <= 0)
		{
			vector = Vector3.zero;
		}

		return vector;
	}

	private void Update()
	{
		// When the screen size changes, adjustor is recomputed as in SetCameraSize and the camera
		// is re-clamped to the new margins.
		if (this.StandardWidth != Screen.width || this.StandardHeight != Screen.height)
		{
			float standardaspect = 1.6f;
			var currentaspectf = (float) Screen.width / (float) Screen.height;
			this.StandardWidth = Screen.width;
			this.StandardHeight = Screen.height;
			if (currentaspectf >= standardaspect)
			{
				this.adjustor = currentaspectf / standardaspect;
			}
			else
			{
				this.adjustor = standardaspect / currentaspectf;
			}

			this.SizeDisX = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * (this.StandardWidth / this.StandardHeight);
			this.SizeDisY = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * 1f;
			TweenPosition.Begin(this.m_cam.transform.gameObject, 0f, this.BorderMove(this.transform.position));
		}

		// Advances the clock that OnGUI samples for drag timing.
		this.speedTime += Time.deltaTime;
		// Scripted zoom-in: the size shrinks by 2% of itself per frame (0.4 × 0.05) until it
		// reaches BestCameraSize, then the Lua side is told it finished; for example, 8 becomes
		// 7.84.
		if (LuaToCSFunction.IsEnterMainValue())
		{
			this.m_cam.orthographicSize = this.m_cam.orthographicSize - this.m_cam.orthographicSize * 0.4f * this.m_scaleSpeed;
			if (this.m_cam.orthographicSize <= this.BestCameraSize)
			{
				LuaToCSFunction.SetCameraScaleMove(false);
				LuaToCSFunction.SetMainScaleFinish();
				this.m_cam.orthographicSize = this.BestCameraSize;
			}
		}

		// With no fingers down, a size left past a soft limit eases back by 5% per frame and snaps
		// to the limit when it crosses it.
		if (Input.touchCount == 0)
		{
			if (this.m_cam.orthographicSize > this.MaxCameraSize && this.boost)
			{
				this.m_cam.orthographicSize = this.m_cam.orthographicSize - this.m_cam.orthographicSize * this.m_scaleSpeed;
				if (this.m_cam.orthographicSize <= this.MaxCameraSize)
				{
					this.boost = false;
					this.m_cam.orthographicSize = this.MaxCameraSize;
				}
			}

			if (this.m_cam.orthographicSize < this.MinCameraSize && this.narrow)
			{
				this.m_cam.orthographicSize = this.m_cam.orthographicSize + this.m_cam.orthographicSize * this.m_scaleSpeed;
				if (this.m_cam.orthographicSize >= this.MinCameraSize)
				{
					this.narrow = false;
					this.m_cam.orthographicSize = this.MinCameraSize;
				}
			}
		}

		// Over UI, the pan and pinch flags clear and the frame ends before the fling and zoom run.
		if (UICamera.isOverUI)
		{
			this.isCameraMove = false;
			this.isCameraScale = false;
			return;
		}

        if (Input.touchCount > 1)
        {
	        // The old pair is seeded from the first moved frame, so the first comparison sees no
	        // change.
	        if ((Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetTouch(1).phase == TouchPhase.Moved))
	        {
		        this.isCameraMove = false;
		        this.isCameraScale = true;
		        if ((this.oldPosition1 == Vector2.zero) || (this.oldPosition2 == Vector2.zero))
		        {
			        this.oldPosition1 = Input.GetTouch(0).position;
			        this.oldPosition2 = Input.GetTouch(1).position;
		        }
		        
		        this.newPosition1 = Input.GetTouch(0).position;
		        this.newPosition2 = Input.GetTouch(1).position;
	        }
        }

        this.HandleMouseInput();
        if (this.isCameraScale && !LuaToCSFunction.IsEnterMainValue())
        {
	        this.ModifyCameraSize();
        }
        else
        {
	        // Without a pinch the points return to the zero sentinel so the next pinch reseeds
	        // them, and scaleSpeed returns to 0.05.
	        this.scaleSpeed = 0.05f;
	        this.oldPosition1 = Vector2.zero;
	        this.oldPosition2 = Vector2.zero;
	        this.newPosition1 = Vector2.zero;
	        this.newPosition2 = Vector2.zero;
        }
	}

	/// <summary>
	/// Clamps a camera position into the world rectangle minus the current margins. Example: size
	/// 4, adjustor 1.2 and a 4:3 screen give margins of 2.0 by 1.5, so x stays within ±9.88 and y
	/// within ±6.0. The checks run in order, so if the bounds cross, the upper x bound and the
	/// lower y bound win.
	/// </summary>
	private Vector3 BorderMove(Vector3 detalPosition)
	{
		this.SizeDisX = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * (this.StandardWidth / this.StandardHeight);
		this.SizeDisY = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * 1f;
		if (detalPosition.x.CompareTo(-this.MaxPositionX + this.SizeDisX) < 0)
		{
			detalPosition.x = -this.MaxPositionX + this.SizeDisX;
		}

		if (detalPosition.x.CompareTo(this.MaxPositionX - this.SizeDisX) > 0)
		{
			detalPosition.x = this.MaxPositionX - this.SizeDisX;
		}

		if (detalPosition.y.CompareTo(this.MaxPositionY - this.SizeDisY) > 0)
		{
			detalPosition.y = this.MaxPositionY - this.SizeDisY;
		}

		if (detalPosition.y.CompareTo(-this.MaxPositionY + this.SizeDisY) < 0)
		{
			detalPosition.y = -this.MaxPositionY + this.SizeDisY;
		}

		return detalPosition;
	}

    /// <summary>
    /// Applies one pinch step: a widening pinch shrinks the size by scaleSpeed (zoom in), and a
    /// narrowing one grows it and lets BorderScale pull the camera in by the growth. A change under
    /// the 10-pixel threshold returns before the old points are updated, so small moves add up
    /// until they cross it.
    /// </summary>
    private void ModifyCameraSize()
	{
		int isEnlargeValue = this.isEnlarge(this.oldPosition1, this.oldPosition2, this.newPosition1, this.newPosition2);
		if (isEnlargeValue > 0)
		{
			this.m_cam.orthographicSize = this.m_cam.orthographicSize - this.m_cam.orthographicSize * this.scaleSpeed;
			if (this.m_cam.orthographicSize <= this.DefaultMinSize / this.adjustor)
			{
				this.m_cam.orthographicSize = this.DefaultMinSize / this.adjustor;
			}

			if (this.m_cam.orthographicSize < this.MinCameraSize)
			{
				this.narrow = true; 
			}
		}
		else if (isEnlargeValue < 0)
		{
			var oldZoom = this.m_cam.orthographicSize;
			var newZoom = this.m_cam.orthographicSize + this.m_cam.orthographicSize * this.scaleSpeed;
			this.m_cam.orthographicSize = newZoom;
			if (this.m_cam.orthographicSize >= this.DefaultMaxSize / this.adjustor)
			{
				this.m_cam.orthographicSize = this.DefaultMaxSize / this.adjustor;
			}

			if (this.m_cam.orthographicSize > this.MaxCameraSize)
			{
				this.boost = true;
			}

			this.SizeDisX = (this.m_cam.orthographicSize - oldZoom) * (this.StandardWidth / this.StandardHeight);
			this.SizeDisY = (this.m_cam.orthographicSize - oldZoom) * 1f;
			this.BorderScale(this.SizeDisX, this.SizeDisY);
		}
		else
		{
			return;
		}

		this.oldPosition1 = this.newPosition1;
		this.oldPosition2 = this.newPosition2;
	}

	/// <summary>
	/// After a zoom-out, nudges the camera inward on each axis where it now lies outside the
	/// rectangle, by the size growth _px or _py, rather than snapping it; only once the size
	/// reaches MaxStaticCameraSize / adjustor does it set the position to the edge. The margins are
	/// recomputed for the new size first.
	/// </summary>
	private void BorderScale(float _px, float _py)
	{
		this._target = this.transform.position;
		this.SizeDisX = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * (this.StandardWidth / this.StandardHeight);
		this.SizeDisY = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * 1f;
		if (this._target.x.CompareTo(-this.MaxPositionX + this.SizeDisX) < 0)
		{
			this._target.x += _px;
			if (this.m_cam.orthographicSize >= this.MaxStaticCameraSize / this.adjustor)
			{
				this._target.x = -this.MaxPositionX + this.SizeDisX;
			}
		}

		if (this._target.x.CompareTo(this.MaxPositionX - this.SizeDisX) > 0)
		{
			this._target.x -= _px;
			if (this.m_cam.orthographicSize >= this.MaxStaticCameraSize / this.adjustor)
			{
				this._target.x = this.MaxPositionX - this.SizeDisX;
			}
		}

		if (this._target.y.CompareTo(this.MaxPositionY - this.SizeDisY) > 0)
		{
			this._target.y -= _py;
			if (this.m_cam.orthographicSize >= this.MaxStaticCameraSize / this.adjustor)
			{
				this._target.y = this.MaxPositionY - this.SizeDisY;
			}
		}

		if (this._target.y.CompareTo(-this.MaxPositionY + this.SizeDisY) < 0)
		{
			this._target.y += _py;
			if (this.m_cam.orthographicSize >= this.MaxStaticCameraSize / this.adjustor)
			{
				this._target.y = -this.MaxPositionY + this.SizeDisY;
			}
		}

		this.transform.position = this._target;
	}

	/// <summary>
	/// Compares finger spacing in pixels between the old and new pairs: growing by at least 10
	/// returns 1 and shrinking by at least 10 returns -1, both setting scaleSpeed to the change
	/// over 800, so a 40-pixel spread gives 0.05. Anything smaller returns 0 and leaves scaleSpeed
	/// unchanged.
	/// </summary>
	private int isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
	{
		float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
		float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

		if (leng2 - leng1 >= 10f)
		{
			this.scaleSpeed = (leng2 - leng1) / 800f;
			return 1;
		}

		if (leng1 - leng2 >= 10f)
		{
			this.scaleSpeed = (leng1 - leng2) / 800f;
			return -1;
		}

		return 0;
	}

	/// <summary>
	/// Computes adjustor from the screen aspect against 1.6, then sets the size to BestCameraSize,
	/// replacing the size Start had read into initCameraSize, and fills the margins.
	/// </summary>
	private void SetCameraSize(Camera ca)
	{
		float standardaspect = 1.6f;
		var currentaspectf = (float) Screen.width / (float) Screen.height;
		this.StandardWidth = Screen.width;
		this.StandardHeight = Screen.height;
		if (currentaspectf >= standardaspect)
		{
			this.adjustor = currentaspectf / standardaspect;
		}
		else
		{
			this.adjustor = standardaspect / currentaspectf;
		}

		this.initCameraSize = this.BestCameraSize;
		ca.orthographicSize = this.initCameraSize;
		this.SizeDisX = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * (this.StandardWidth / this.StandardHeight);
		this.SizeDisY = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * 1f;
	}

	/// <summary>
	/// Sets the size from outside, clamped to DefaultMinSize through DefaultMaxSize without the
	/// adjustor division the pinch limits use, and does nothing until adjustor has been computed.
	/// The position is not re-clamped here.
	/// </summary>
	public void SetGameCameraSize(float size)
	{
		if (this.adjustor == 0)
		{
			return;
		}

		var targetSize = size;
		if (size < this.DefaultMinSize)
		{
			targetSize = this.DefaultMinSize;
		}
		else if (size > this.DefaultMaxSize)
		{
			targetSize = this.DefaultMaxSize;
		}

		this.m_cam.orthographicSize = targetSize;
		this.SizeDisX = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * (this.StandardWidth / this.StandardHeight);
		this.SizeDisY = (this.m_cam.orthographicSize - this.ConstSize / this.adjustor) * 1f;
	}
}
