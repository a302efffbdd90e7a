/*
 * On Awake, publishes itself as Instence, sets SelectId as the current role and refills the fish
 * prefab list with prefabs of element IDs SelectId to SelectId+2, ready before other scripts'
 * Start runs.
 */
using UnityEngine;
/// <summary>
/// 判断加载的人物预制体
/// </summary>
public class LoadPlayerPrafabs : MonoBehaviour
{
    public static LoadPlayerPrafabs Instence = null;
    public int SelectId = 5;
    void Awake()
    {
        Instence = this;
        PlayerAccountDB.SetCurrentSelectRoleGUID(SelectId);
        PlayerAccountDB.ClearFishPrefabList();
        for (int i = SelectId; i < SelectId + 3; i++)
        {
            GameElementDataTableInfo Info = LoadGameConfigDB.Instance.GetElementInfo(i);
            PlayerAccountDB.AddFishPrefabList(Info.ElementPrefab);//加载当前5 6 7三个根据动植物的ID去加载指定配置数据
        }
    }
    void Start()
    {

    }

}
