// Stand-in for Unity's engine (UnityEngine.SceneManagement): scene loading; the host registers how each scene is built.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// LoadScene / LoadSceneAsync(name): a name nobody registered is logged and nothing changes; a
    /// registered one destroys every current object (at once between frames, at the end of the frame
    /// during Engine.Step) and then runs the host's builder.
    /// </summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Stand-in only: the host registers the builder of a scene.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            Engine.LoadScene(build);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine
{
    /// <summary>What LoadSceneAsync returns; the load is done when the scene is (see SceneManager).</summary>
    public class AsyncOperation { }
}
