/*
 * Moves a fish back and forth between local x -350 and 350. Start picks a facing, SetSpeed
 * randomizes the speed after FishData has loaded, and MoveFree then repeats every 0.04 seconds.
 */
using UnityEngine;

public class FishFreeMove : MonoBehaviour {

    public bool IsRight;
	public Transform Fish;
	FishData m_fd;
  #region private value
  float LeftMax = -350;
  float RightMax = 350;
  public float speed = 1;
  #endregion

    // Use this for initialization
    void Start () {
 
		Fish = this.transform;
        int chance =Random.Range(0, 100);
        // An even roll, about half the time, forces IsRight. An odd roll keeps whatever IsRight
        // already was.
        if (chance % 2 == 0)
        {
            IsRight = true;
        }
		if (IsRight)
        {
			Fish.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
			Fish.localEulerAngles = new Vector3(0, 0, 0);
        }
        Invoke("SetSpeed",0.5f);         
	}

	void SetSpeed(){

        if (m_fd == null)
        {
            m_fd = GetComponent<FishData>();
        }

		if (m_fd == null) {
            speed = 70f;
        }
		else{
			speed = m_fd.MoveSpeed;
            int chance = Random.Range(0, 100);
			// Rolls 0-34 add 30, rolls 35-69 subtract 40, and the rest keep the base, so MoveSpeed
			// 60 gives 90, 20 or 60.
			if (chance < 35){
				speed += 30;
			}
			else if (chance < 70){
				speed -= 40;
			}
		}
        InvokeRepeating("MoveFree", 0f, 0.04f);
	}

    void MoveFree()
    {
		// A yaw of 180 flips transform.right, so each step moves speed times 0.015 along the
		// facing direction, which is 0.9 per tick at speed 60.
		transform.localPosition += transform.right * speed * 0.015f;

		if (transform.localPosition.x >= RightMax) {
			Fish.localEulerAngles = new Vector3 (0, 180, 0);
		}
		if (transform.localPosition.x <= LeftMax) {
			Fish.localEulerAngles = Vector3.zero;
		}
    }
}
