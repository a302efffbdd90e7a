/*
 * Swims an object back and forth along its local right axis between x = -345 and x = 345. At each
 * turn it flips its first child 180° around y so the fish faces the way it moves. Start forces
 * speed to 50, overriding the inspector value.
 */
using UnityEngine;

public class UI_FishHomeFreeMove : MonoBehaviour
{
    public bool IsRight;
    public Transform Fish;

    float LeftMax = -345f;
    float RightMax = 345f;
    public int speed = 1;

    // Use this for initialization
    void Start()
    {
        Fish = transform.GetChild(0);
        speed = 50;
        if (IsRight)
        {
            Fish.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            Fish.localEulerAngles = new Vector3(0, 180, 0);
        }
        
    }
    private void OnEnable()
    {
        
    }
    void MoveToBg()
    {
        if (IsRight)
        {
            transform.localPosition += transform.right * speed * Time.deltaTime;
            // The turn happens on the first frame at or past the bound. The position is not pulled
            // back inside.
            if (transform.localPosition.x >= RightMax)
            {
                Fish.localEulerAngles = new Vector3(0, 180, 0);
                IsRight = false;
            }
        }
        else
        {
            transform.localPosition -= transform.right * speed * Time.deltaTime;
            if (transform.localPosition.x <= LeftMax)
            {
                Fish.localEulerAngles = new Vector3(0, 0, 0);
                IsRight = true;
            }
        }
    }
    void Update()
    {
        MoveToBg();
        
    }
}
