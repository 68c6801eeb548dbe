/*
 * Records the object's local x when the left mouse button is pressed and calls UpdateClipInfo when
 * it is released. The child Grid's cell width is stored at Start.
 */
using UnityEngine;

public class ChangeScrollView : MonoBehaviour {

    private bool m_isButtonDown = false;
    private float m_translateX;
    private float m_mouseDownPostionX;
	// Use this for initialization
	void Start () {
        m_translateX = transform.FindChild("Grid").GetComponent<UIGrid>().cellWidth;
	}

    // Update is called once per frame
    void Update()
    {
        // The press is recorded only once until release; Input reports the button anywhere on
        // screen, not only over this object.
        if (!m_isButtonDown && Input.GetMouseButtonDown(0))
        {
            m_isButtonDown = true;
            m_mouseDownPostionX = transform.localPosition.x;
        }
        if (Input.GetMouseButtonUp(0))
        {
            m_isButtonDown = false;
            UpdateClipInfo();
        }
    }

    void UpdateClipInfo()
    {


    }
}
