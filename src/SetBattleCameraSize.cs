/*
 * Fits the battle camera to the screen at start by scaling a base orthographic size of 4 against a
 * 16:10 reference aspect, and copies the result to the effect camera held in AppConst.
 */
using UnityEngine;

public class SetBattleCameraSize : MonoBehaviour
{
	private Camera m_camera;

	void Start()
	{
		this.m_camera = this.transform.GetComponent<Camera>();
		this.SetCameraSize(this.m_camera);
	}

	void Update()
	{

	}

	private void SetCameraSize(Camera ca)
	{
		float x = 0f;
		float standardaspect = 1.6f;
		float currentaspectf = (float)Screen.width / (float)Screen.height;
		ca.orthographicSize = 4f;
		// The listed resolutions keep size 4 exactly, since x is 1.
		if (Screen.width == 2048 && Screen.height == 1536 || Screen.width == 960 && Screen.height == 640 || Screen.width == 1024 && Screen.height == 768 || Screen.width == 2732 && Screen.height == 2048)
		{
			x = 1f;
			ca.orthographicSize = ca.orthographicSize / x;
			LuaFramework.AppConst.EffectCamera.GetComponent<Camera>().orthographicSize = ca.orthographicSize;
		}
		else if (currentaspectf < standardaspect)
		{
			// A narrower screen grows size 4 by the aspect mismatch ratio, so the 16:10 width stays
			// in view; an unlisted 4:3 screen gives 4.8.
			x = standardaspect / currentaspectf;
			ca.orthographicSize = ca.orthographicSize * x;
			LuaFramework.AppConst.EffectCamera.GetComponent<Camera>().orthographicSize = ca.orthographicSize;
		}
		else
		{
			// A wider screen shrinks the size by the ratio; 16:9 gives about 1.11 and a size of
			// 3.6.
			x = currentaspectf / standardaspect;
			ca.orthographicSize = ca.orthographicSize / x;
			LuaFramework.AppConst.EffectCamera.GetComponent<Camera>().orthographicSize = ca.orthographicSize;
		}
	}
}
