using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Helpers of the rule tests (RuleTests.*.cs): the hook put out by hand, a fish that touches it, time
/// away between `pause` and `resume`, and a seeded roll.
/// </summary>
public static class Rig
{
    public static UI_GameController Ui
    {
        get { return UI_GameController.Instence; }
    }

    /// <summary>Puts the line and hook out (as on the way up) with room for that many fish.</summary>
    public static Gou Hook(int room = 10)
    {
        Ui.m_YuXianAndGou.SetActive(true);
        Engine.Step();
        BgMove.Instence.canNetFish = room;
        return Gou.Instence;
    }

    /// <summary>Each fish (table id) in turn touches the hook; the engine raises the trigger.</summary>
    public static void Catch(params int[] ids)
    {
        foreach (int id in ids)
        {
            GameFishDataTableInfo info = LoadGameConfigDB.Instance.GetFishInfo(id);
            GameObject go = new GameObject("Fish" + id);
            go.AddComponent<Image>();
            FishData fish = go.AddComponent<FishData>();
            fish.FishId = id;
            fish.m_FishEnum = info.m_FishEnum;
            fish.Valuable = info.Valuable;
            fish.GridNum = info.GridNum;
            fish.Fishprefab = info.Fishprefab;
            go.AddComponent<BoxCollider2D>();
            go.transform.position = Gou.Instence.transform.position;
            Engine.Step();
        }
    }

    /// <summary>The app goes to the background, was left the given seconds ago, and comes back.</summary>
    public static void Away(int seconds)
    {
        Play.Do("pause");
        PlayerPrefs.SetString("UseEnegyDate", DateTime.Now.AddSeconds(-seconds).Ticks.ToString());
        Play.Do("resume");
    }

    /// <summary>Finds a seed whose first Random.Range(0, 100) falls in [lo, hi] and seeds with it.</summary>
    public static void SeedRoll(int lo, int hi)
    {
        for (int seed = 1; ; seed++)
        {
            Random.InitState(seed);
            int roll = Random.Range(0, 100);
            if (roll >= lo && roll <= hi)
            {
                Random.InitState(seed);
                return;
            }
        }
    }
}
