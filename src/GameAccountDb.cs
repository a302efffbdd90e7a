/*
 * Keeps a depth value in PlayerPrefs under "Depth", with 30 returned when none is saved.
 */
using UnityEngine;

public class GameAccountDb   {
    static int m_Depth=0;
  public static  int GetDepth
    {
        get
        {
            m_Depth = PlayerPrefs.GetInt("Depth", 30);
            return m_Depth;
        }
    }
   public static void SetDepth(int v)
    {
        // Saves the cached m_Depth plus 1. The cache holds the last GetDepth read (0 if never
        // read), so a stored 30 that was read first becomes 31.
        m_Depth++;
        PlayerPrefs.SetInt("Depth", m_Depth);
    }


}
