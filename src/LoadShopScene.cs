/*
 * Loads the Level_Shop scene asynchronously 1.2 seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LoadShopScene : MonoBehaviour
{
   

   
    void Start()
    {
	Invoke("LoadScene",1.2f);
    }
void LoadScene()
{
        SceneManager.LoadSceneAsync("Level_Shop");
}
  }
