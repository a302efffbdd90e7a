/*
 * Rope node that trails its down neighbour horizontally. Each frame, when its x differs from
 * m_downRP's, it moves 20% of the gap toward it and leaves y and z alone. A node with no down
 * neighbour is not moved here. From x 10 toward 0 it goes to 8, then 6.4.
 */
using UnityEngine;


public class RopePoint : MonoBehaviour {
    public RopePoint m_upRP { get; private set; }
    public RopePoint m_downRP { get; private set; }
    public float m_speed { get; set; }
    public void init(RopePoint up, RopePoint down)
    {
        m_upRP = up;
        m_downRP = down;
    }

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        if (m_downRP != null)
        {
            if (transform.position.x != m_downRP.transform.position.x)
            {
                float tempPosX = transform.position.x;
                float offsetX = tempPosX - m_downRP.transform.position.x;
                float expendTime = Mathf.Abs(offsetX / m_speed);
                float remainTime = expendTime - Time.unscaledDeltaTime;
                float speedDamping = 1.0f - remainTime / expendTime;
                if (remainTime <= 0)
                {
                    speedDamping = 1.0f;
                }
                Vector3 temp = transform.position;
                // The step is a fixed fraction per frame, so how fast the node catches up follows
                // the frame rate.
                temp.x = Mathf.Lerp(tempPosX, m_downRP.transform.position.x, 0.2f);
                transform.position = temp;
            }
        }
    }
}
