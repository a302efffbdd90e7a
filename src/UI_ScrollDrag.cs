/*
 * ScrollRect subclass adding an m_Jiantou reference; scrolling itself is inherited unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ScrollDrag : ScrollRect
{
    public GameObject m_Jiantou;
    protected override void Start()
    {
        base.Start();
    }

    void Update()
    {

    }
}
