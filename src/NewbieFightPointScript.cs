/*
 * Adds a dot to this object's label every 0.7 s and clears the label once its text exceeds 6
 * characters. Starting from empty, the seventh dot clears it. The timer restarts from 0 rather
 * than keeping the overshoot.
 */
using UnityEngine;

public class NewbieFightPointScript : MonoBehaviour {

    private UILabel m_point;
    private float m_time = 0.0f;
	// Use this for initialization
	void Start () {
        m_point = this.transform.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
        m_time += Time.deltaTime;
        if(m_time >= 0.7f)
        {
            m_time = 0.0f;
            m_point.text += ".";
            if(m_point.text.Length >6)
            {
                m_point.text = string.Empty;
            }
        }
	}
}
