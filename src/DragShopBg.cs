/*
 * Exposes, through a static reference set in Awake, the half-width that limits hook dragging.
 */
using UnityEngine;

/// <summary>
/// 钩子可拖动的范围
/// </summary>
public class DragShopBg : MonoBehaviour
{
    public static DragShopBg Instence = null;

    [Tooltip("钩子可左右拖动的半宽")]
    public float Width = 300;

    private void Awake()
    {
        Instence = this;
    }
}
