/*
 * Once SetTran has supplied both transforms, points this object's up axis each frame along the
 * direction from the point transform to the hook transform. Before that, Update does nothing.
 */
using UnityEngine;

public class FishPictureSet : MonoBehaviour
{
    public bool isNot = false;
    public Transform m_GouTransform;
    public Transform m_PointTransform;
    public bool isHavePoint = false;
    void Start()
    {

    }
    public void SetTran(Transform gouTra, Transform pointTra)
    {
        m_GouTransform = gouTra;
        m_PointTransform = pointTra;
        isHavePoint = true;
    }
    void Update()
    {
        Move();
    }

    void Move()
    {
        if (isHavePoint)
        {
            Vector3 dir = m_GouTransform.position - m_PointTransform.position;
            // If the two positions coincide, Normalize leaves a zero vector.
            dir.Normalize();
            transform.up = dir;
        }

    }
    public RopePointBase m_firstRp1 = null;
}
