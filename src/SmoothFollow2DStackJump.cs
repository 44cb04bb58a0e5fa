/*
 * Moves this object after a target with fixed offsets, but only upward. Any goal below the highest
 * goal height seen so far, which starts at 4, leaves the object where it is.
 */
using UnityEngine;



public class SmoothFollow2DStackJump : MonoBehaviour
{
    // Use this for initialization

    public Transform m_Target;
    public float m_XOffset;
    public float m_YOffset;
    public float m_DampTime = 10.0f;
    float margin = 0.1F;
    float maxHeight = 4.0f;

    void Start()
    {
        

    }

    void Update()
    {
        if (m_Target)
        {
            float gotoX = m_Target.position.x + m_XOffset;
            float gotoY = m_Target.position.y + m_YOffset;

            if (gotoY < maxHeight)
                return;
            else 
                maxHeight = gotoY;

        if (Mathf.Abs(transform.position.x - gotoX) > margin)
            {
                // With m_DampTime 10 and a 0.02 s frame, x moves 0.2% of the gap per frame and y
                // moves 20%, so vertical catch-up is far faster; gaps under 0.1 snap straight to
                // the goal.
                gotoX = Mathf.Lerp(transform.position.x, gotoX, 1f/ m_DampTime * Time.deltaTime);
            }

            if (Mathf.Abs(transform.position.y - gotoY) > margin)
            {
                gotoY = Mathf.Lerp(transform.position.y, gotoY, m_DampTime * Time.deltaTime);
            }

            transform.position = new Vector3(gotoX, gotoY, transform.position.z);
        }
    }
}
