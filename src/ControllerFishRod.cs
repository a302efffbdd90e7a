/*
 * Holds a list of player GameObjects for other components to use; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ControllerFishRod : MonoBehaviour
{
    public List<GameObject> PlayerList=new List<GameObject>();
   
}
