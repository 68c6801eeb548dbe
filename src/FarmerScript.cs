/*
 * Walks the object along x between -3 and 3 at z = -1, moving 0.01 per frame and mirroring its y
 * rotation at each end.
 */
using UnityEngine;

public class FarmerScript : MonoBehaviour
{
    Vector3 m_posVec;
    float m_offX = -0.01f;
    int m_reverge = 1;
    void Start()
    {
        m_posVec = new Vector3(m_offX * m_reverge, 0, -1);
    }

    void Update()
    {
        m_posVec.x += m_offX;
        transform.position = m_posVec;
        // Starting from x = -0.01 and stepping by -0.01, x reaches -3 after 299 frames, and then
        // the step becomes +0.01.
        if (m_posVec.x <= -3 || m_posVec.x >= 3)
        {
            m_reverge *= -1;
            m_offX *= -1;
            transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y * -1, transform.rotation.z, transform.rotation.w);
        }
    }
}
