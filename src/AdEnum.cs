using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Member names double as analytics event ids through ToString, so renaming one changes what gets
/// reported.
/// </summary>
public enum AdEnum
{
    None,
    AddCoin,//抽屉点击加钱
    OneMore,//再来一局
    ChangeTas,//更换任务
    FinishTaskAward,//任务完成双倍奖励
    OpenBox,//开启宝箱
    Collect_Over,    //收集       Collect_Over
    CollectX2_Over,     //收集，收取两倍       CollectX2_Over
    CollectX3_Over,     //收集，收取三倍       CollectX3_Over
    CollectX2_Offline,  //离线收取2倍
    AddLength,  //花洒增加长度
    AddStrength, //钓鱼增加力量
    AddOffline, //增加离线时间
}
