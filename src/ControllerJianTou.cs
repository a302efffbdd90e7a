using UnityEngine;

public class ControllerJianTou : MonoBehaviour
{
    float currentPstY;

    public GameObject jiantou;

    void OnEnable()
    {
        // Stores the local Y at enable time, which Update uses as the reference for detecting
        // movement.
        currentPstY = transform.localPosition.y;

        // The arrow is shown only when neither flag is set; any other combination hides it.
        if(PlayerAccountDB.GetHaveShouShi == 0)
        {
            if(PlayerAccountDB.GetFirstGetNewFish == 1)
            {
                jiantou.SetActive(false);
            }
            else
            {
                jiantou.SetActive(true);
            }
        }
        else
        {
            jiantou.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(jiantou != null && jiantou.activeSelf)
        {
            // Any change in local Y hides the arrow and sets the flag, so later enables keep it
            // hidden.
            if(transform.localPosition.y != currentPstY)
            {
                jiantou.SetActive(false);
                PlayerAccountDB.SetHaveShouShi();
            }
        }
    }
}
