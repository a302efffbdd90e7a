/// <summary>
/// 任务类型
/// </summary>
public enum TaskEnum
{
    /// <summary>
    /// Rows may store these as numbers; reordering changes their meaning.
    /// </summary>
    AllDepthCount,          //累计下潜深度
    AllEarnToFishMoney,     //累计钓鱼赚钱
    CaughtFishCount,        //钓到鱼的数量
    DoubleFishAllCount,     //两种指定鱼的数量
    FishTypeDifferentCount, //不同种类的鱼
    PowerSliderPerfact,     //完美抛竿次数
    RubbishCount,           //钓到垃圾数量
    SingleFishAllCount,     //一种指定鱼的数量
    SpecailFishCount,       //特殊鱼数量
    xTimerNotFish,          //回收x秒内不钓到鱼
}
