// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: the game only imports the namespace and calls nothing in it.
namespace UnityEngine.Advertisements
{
    /// <summary>Keeps the namespace present so `using UnityEngine.Advertisements;` compiles; nothing of the service is used.</summary>
    internal static class AdvertisementsNamespace
    {
    }
}
