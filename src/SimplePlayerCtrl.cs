/*
 * Polls pointer input every 0.02 s and drags a target transform sideways by the pointer's
 * world-space offset from where the press began. The offset is scaled by m_sensitivity and the
 * result is clamped to ±DragShopBg.Instence.Width. Dragging is skipped while BgMove.Instence is
 * null or its IsReturnCenter flag is set. m_WasHeld carries the button state from one poll to the
 * next, so the first held poll can be told apart from the rest.
 */
using UnityEngine;

public class SimplePlayerCtrl : MonoBehaviour
{
    public Camera m_cam;
    public RopePoint m_lastRP;
    public Transform m_targetTran;
    public Transform m_PicturePst;
    public Animator m_FishAnimator;

    public float m_speed = 10;
    public float m_sensitivity = 2.5f;
    Vector3 m_pickPos_mouse = Vector3.zero;
    Vector3 m_targetPickPos = Vector3.zero;

    public Vector3 LastDownPst;
    bool m_WasHeld;

    int targetAngle;

    // Use this for initialization
    void Start()
    {
        // The drag target starts at the rope point's position. From then on it moves only through
        // its local x.
        m_targetTran.position = m_lastRP.transform.position;
        // Any schedule already running under this name is cancelled first, so only one repeating
        // poll runs at a time.
        CancelInvoke("InputDrag");
        InvokeRepeating("InputDrag", 0.0f, 0.02f);

    }
    void InputDrag()
    {
        if (BgMove.Instence != null)
        {
            if (!BgMove.Instence.IsReturnCenter)
            {
                // Records the press point and the target's position at the first poll that sees
                // the finger held, so the drag moves by offset from where the press began.
                if (Input.GetMouseButton(0) && !m_WasHeld)
                {
                    m_pickPos_mouse = m_cam.ScreenToWorldPoint(Input.mousePosition);
                    m_targetPickPos = m_targetTran.localPosition;
                }
                if (Input.GetMouseButton(0))
                {

                    Vector3 dragOffset = m_cam.ScreenToWorldPoint(Input.mousePosition) - m_pickPos_mouse;
                    // The new x is the x at press time plus the scaled pointer offset. For
                    // example, with sensitivity 2.5 and a 0.4-unit drag, the target moves 1.0 from
                    // its picked x.
                    float tmpx = m_targetPickPos.x + dragOffset.x * m_sensitivity;
                    m_targetTran.localPosition = new Vector3(tmpx, m_targetTran.localPosition.y, 0);

                    Vector3 xiaPos = m_targetTran.localPosition;
                    float width = DragShopBg.Instence.Width;

                    // With a width of 3, an x of 4 becomes 3 and an x of -5 becomes -3.
                    if (xiaPos.x < -width)
                    {
                        xiaPos.x = -width;
                    }
                    if (xiaPos.x > width)
                    {
                        xiaPos.x = width;
                    }
                    m_targetTran.localPosition = xiaPos;
                }
                else
                {
                    targetAngle = 0;
                }
            }



        }
        // This is updated even while dragging is skipped. A press held through that time therefore
        // keeps its old pick point when dragging resumes.
        m_WasHeld = Input.GetMouseButton(0);

    }



}
