/*
 * Shows the damage string in a Text, optionally swaps in a sprite and shows or hides a marker
 * object, then destroys its own GameObject one second after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeImageToNum : MonoBehaviour
{
	public string damage;

	public Text text;

	public Sprite spr;

	public Image m_fishImage;

	public GameObject m_New;

	public bool isNew;

	private float timer = 1f;

	private void Start()
	{
		ChangeZiTi(damage);
		DestoryObj();
	}

	private void DestoryObj()
	{
		Object.Destroy(gameObject, timer);
	}

	private void ChangeZiTi(string damage)
	{
		text.text = damage;
		// The image and marker are optional, and a null reference just skips that step.
		if (m_fishImage != null)
		{
			m_fishImage.sprite = spr;
		}
		if (m_New != null)
		{
			if (isNew)
			{
				m_New.SetActive(true);
			}
			else
			{
				m_New.SetActive(false);
			}
		}
	}
}
