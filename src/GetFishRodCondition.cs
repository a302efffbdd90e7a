/// <summary>
/// 鱼竿获得条件
/// </summary>
public enum GetFishRodCondition
{
    专属对话鱼涨亲密度, //金币购买
    宝箱,               //宝箱获得
}
