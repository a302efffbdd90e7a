/*
 * Drives the fishing line and the hook it carries. OnEnable puts the hook transform m_tra back at
 * local x and y 0, links the first two child points with falling speeds and starts UpdatePst on a
 * repeat. Each UpdatePst redraws m_line through the child points and moves the hook by BgMove's
 * state. It goes down toward local y -800 while IsLengthAdd, and back up and home to x 0 while
 * isBack.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rope : MonoBehaviour
{
    public static Rope Instence = null;
    public SimplePlayerCtrl m_ctrl;
    public Transform m_tra;
    public LineRenderer m_line;
    public RopePointToBase rp;
    public RopePointBase m_firstRp1;
    public RopePointBase m_fishiPoint;
    public Transform m_fishTran;
    /// <summary>
    /// 序列点之间的距离，节点越密集，绳子越柔软
    /// </summary>
    public float m_genStepDist = 1f;
    /// <summary>
    /// 序列点的数量
    /// </summary>
    public float m_rpCount = 16f;
    /// <summary>
    /// 相邻序列点速度衰减倍数 牵引
    /// </summary>
    public float m_stepSpeedScale = 0.8f;
    /// <summary>
    /// 最顶部序列点速度
    /// </summary>
    public float m_endpointSpeed = 10f;
    public List<RopePointBase> m_FishPointList = new List<RopePointBase>();

    void Awake()
    {
        Instence = this;
    }
    private void OnEnable()
    {
        m_tra.localPosition = new Vector3(0, 0, m_tra.localPosition.z);
        rp.transform.position = m_tra.position;
        rp.transform.SetParent(transform);
        m_ctrl.m_speed = m_endpointSpeed;
        float s = m_endpointSpeed;
        RopePointToBase up = null;
        RopePointToBase down = null;
        // Only children 0 and 1 are linked, so the rope needs at least two children. Child 0 gets
        // child 1 above and nothing below; child 1 gets child 2 above only when there are more
        // than two children. Speed is scaled before it is assigned, so with 10 and 0.8 the
        // children get 8 and 6.4.
        for (int i = 0; i < 2; i++)
        {
            RopePointToBase v = transform.GetChild(i).gameObject.GetComponent<RopePointToBase>();
            if (i == 0)
            {
                up = transform.GetChild(i + 1).gameObject.GetComponent<RopePointToBase>();
                down = null;
            }
            else if (i > 0 && i < transform.childCount - 1)
            {
                up = transform.GetChild(i + 1).gameObject.GetComponent<RopePointToBase>();
                down = transform.GetChild(i - 1).gameObject.GetComponent<RopePointToBase>();
            }
            else if (i == transform.childCount - 1)
            {
                up = null;
                down = transform.GetChild(i - 1).gameObject.GetComponent<RopePointToBase>();
            }
            v.init(up, down);
            s *= m_stepSpeedScale;
            v.m_speed = s;
        }
        // Cancelling first keeps re-enabling from running two repeats.
        CancelInvoke("UpdatePst");
        InvokeRepeating("UpdatePst", 0, 0.01f);

    }
    void UpdatePst()
    {
        if (transform.childCount >= 2)
        {
            HuaXian();
        }
        SetRotePst();
    }
    void HuaXian()
    {
        // Each line position takes a child's x and y with z fixed at 1, so positionCount must not
        // exceed the child count.
        for (int i = 0; i < m_line.positionCount; i++)
        {
            m_line.SetPosition(i, new Vector3(transform.GetChild(i).position.x, transform.GetChild(i).position.y, 1));
        }
    }
    public void SetRotePst()
    {
        if (BgMove.Instence != null)
        {
            if (BgMove.Instence.IsLengthAdd)
            {
                // Lowers the hook 3000 units per second along the rope's up axis and clamps it at
                // -800; at 0.02 s per frame that is 60 units a step.
                if (m_tra.localPosition.y > -800)
                {
                    m_tra.localPosition -= transform.up * 3000 * Time.deltaTime;
                    if (m_tra.localPosition.y < -800)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x, -800, m_tra.localPosition.z);
                    }
                }
                else
                {
                    m_tra.localPosition = new Vector3(m_tra.localPosition.x, -800, m_tra.localPosition.z);
                }
                // While the line lengthens, nothing else moves the hook.
                return;
            }
            else if (BgMove.Instence.isBack)
            {
                if (BgMove.Instence.IsLengthDown)
                {
                    SetRotePstBack();
                }
                if (BgMove.Instence.IsReturnCenter)
                {
                    if (!BgMove.Instence.IsStop)
                    {
                        // Steps x 7 units toward 0 each call and snaps to 0 once within 7; 20 goes
                        // to 13, then 6, then 0.
                        if (m_tra.localPosition.x > 7)
                        {
                            m_tra.localPosition = new Vector3(m_tra.localPosition.x - 7, m_tra.localPosition.y, m_tra.localPosition.z);
                        }
                        else if (m_tra.localPosition.x < -7)
                        {
                            m_tra.localPosition = new Vector3(m_tra.localPosition.x + 7, m_tra.localPosition.y, m_tra.localPosition.z);
                        }
                        else
                        {
                            m_tra.localPosition = new Vector3(0, m_tra.localPosition.y, m_tra.localPosition.z);
                        }
                    }
                }
            }

        }
    }
    public void SetRotePstBack()
    {
        // Raises child 0 by 2000 units per second until its local y reaches 0, then pins it there
        // and hides m_YuXianAndGou.
        if (transform.GetChild(0).localPosition.y < 0)
        {


            transform.GetChild(0).localPosition += transform.up * 2000 * Time.deltaTime;
        }
        else
        {
            transform.GetChild(0).localPosition = new Vector3(0, 0, transform.GetChild(0).localPosition.z);
            UI_GameController.Instence.m_YuXianAndGou.SetActive(false);
        }

    }
}
