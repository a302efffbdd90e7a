// Stand-in for DOTween (DG.Tweening), a tweening library: the game only imports the namespace and calls nothing in it.
namespace DG.Tweening
{
    /// <summary>Keeps the namespace present so `using DG.Tweening;` compiles; nothing of the library is used.</summary>
    internal static class TweeningNamespace
    {
    }
}
