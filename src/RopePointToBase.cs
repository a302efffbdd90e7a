/*
 * Rope node built on RopePointBase, with its motion run by the base Update calling this
 * updateMotion override. Each frame it closes 20% of the horizontal gap to m_downRP and keeps y
 * and z. The node with no down neighbour is not moved here. Rope sets m_speed, but the move itself
 * uses the fixed fraction.
 */
using UnityEngine;
public class RopePointToBase : RopePointBase {
    public float m_speed { get; set; }

    public override void init(RopePointBase up, RopePointBase down)
    {
        base.init(up, down);
    }

   protected override  void updateMotion()
    {
        base.updateMotion();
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
                // A gap of 5 closes to 4, then 3.2, on successive frames.
                temp.x = Mathf.Lerp(tempPosX, m_downRP.transform.position.x, 0.2f);
                transform.position = temp;



            }
        }
    }

    protected override  void Start()
    {
        base.Start();
    }

    // Update is called once per frame
     protected   override void Update()
    {
        base.Update();
    }
}
