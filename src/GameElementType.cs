/// <summary>
/// 元素类型：鱼竿或主角
/// </summary>
public enum GameElementType
{
    rod,    //鱼竿
    player, //主角
}
