/*
 * Logs when any camera begins or stops rendering this object, using Unity's visibility callbacks.
 */
using UnityEngine;

public class WorldPlotsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnBecameVisible()
    {
        Debug.Log("可见");
    }

    void OnBecameInvisible()
    {
        Debug.Log("不可见");
    }
}
