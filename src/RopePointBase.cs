using UnityEngine;
/// <summary>
/// Base rope node. It stores its up and down neighbours, and Update runs updateMotion for
/// subclasses to override.
/// </summary>
public class RopePointBase : MonoBehaviour {
    public RopePointBase m_upRP { get; protected set; }
    public RopePointBase m_downRP { get; protected set; }
    /// <summary>
    /// 初始化，指定上端和下端的节点
    /// </summary>
    /// <param name="up"></param>
    /// <param name="down"></param>
    public virtual void init(RopePointBase up, RopePointBase down)
    {
        m_upRP = up;
        m_downRP = down;
    }
    protected virtual void updateMotion()
    {
    }

    protected virtual void Start()
    {
    }
    // Update is called once per frame
    protected virtual void Update()
    {
        updateMotion();
    }
}
