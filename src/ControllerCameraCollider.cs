/*
 * Turns Image and SkeletonGraphic rendering on for colliders that enter this trigger and off when
 * they leave, except objects tagged YuGou, which stay drawn after exit.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class ControllerCameraCollider : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        // Each component is looked up separately, so an object that has both gets both toggled.
        if (coll.GetComponent<Image>() != null)
        {
            coll.GetComponent<Image>().enabled = true;
        }
        if (coll.GetComponent<SkeletonGraphic>() != null)
        {
            coll.GetComponent<SkeletonGraphic>().enabled = true;
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "YuGou")
        {
            return;
        }
        if (coll.GetComponent<SkeletonGraphic>() != null)
        {
            coll.GetComponent<SkeletonGraphic>().enabled = false;
        }
        if (coll.GetComponent<Image>() != null)
        {
            coll.GetComponent<Image>().enabled = false;
        }
    }
}
