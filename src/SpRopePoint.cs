/*
 * A rope point that adds a damped horizontal spring toward the point below it, on top of
 * RopePointBase's motion. Start initializes it with no upper point and m_firstRp1 as the lower
 * one. After each base motion step, the x gap to the lower point accelerates m_speed, damping
 * pulls m_speed toward zero, and the x position advances by it.
 */
using UnityEngine;

public class SpRopePoint : RopePointBase
{
    public float m_speed;
    public float m_springCoeff = 50;
    public float m_fir = 3;



    public RopePointBase m_firstRp1;
    public Transform m_GouTransform;
    public Transform m_PointTransform;

    public bool isHavePoint;
    public override void init(RopePointBase up, RopePointBase down)
    {
        base.init(up, down);
    }

    protected override void updateMotion()
    {
        base.updateMotion();

        if (m_downRP != null)
        {
            float fx = m_downRP.transform.position.x - transform.position.x;


            // The spring force grows with the gap. With a gap of 1, a coefficient of 50 and a
            // delta time of 0.02, the speed rises by 1.
            m_speed += fx * m_springCoeff * Time.deltaTime;
            // Lerping toward 0 by m_fir*dt removes a share of the speed each frame: 3 * 0.02
            // removes 6%.
            m_speed = Mathf.Lerp(m_speed, 0, m_fir * Time.deltaTime);
            // Tiny speeds snap to zero so the point comes fully to rest.
            if (Mathf.Abs(m_speed) < 0.001f)
            {
                m_speed = 0;
            }
            Vector3 xiaPst = transform.position;
            xiaPst.x += m_speed * Time.deltaTime;
            transform.position = xiaPst;
        }

    }

    protected override void Start()
    {
        base.Start();
        GetComponent<SpRopePoint>().init(null, m_firstRp1);
    }

    protected override void Update()
    {
        base.Update();
    }
    void Move()
    {
        // Turns the transform's up axis toward the hook. It runs only when isHavePoint is set.
        if (isHavePoint)
        {
            Vector3 offset = m_GouTransform.position - m_PointTransform.position;
            offset.Normalize();
            transform.up = offset;
        }
    }

}
