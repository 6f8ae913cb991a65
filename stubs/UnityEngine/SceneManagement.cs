// Stand-in for Unity's scene manager: the host lists a builder for each build index, as Build
// Settings list scenes; a load holds at 0.9 until its activation is allowed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> buildSettings = new List<(string, Action)>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static int active;

        public static Scene GetActiveScene() => new Scene { name = buildSettings[active].name };

        public static void LoadScene(string sceneName) => LoadSceneAsync(buildSettings.FindIndex(s => s.name == sceneName)).progress = 0.9f;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation operation = new AsyncOperation { scene = sceneBuildIndex };
            loading.Add(operation);
            return operation;
        }

        // Called at the end of each frame: the first load in line moves on by one step.
        internal static void Step()
        {
            if (loading.Count == 0)
            {
                return;
            }
            AsyncOperation operation = loading[0];
            if (operation.progress < 0.9f)
            {
                operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
            }
            else if (operation.allowSceneActivation)
            {
                loading.RemoveAt(0);
                Load(operation.scene);
                operation.progress = 1;
                operation.isDone = true;
            }
        }

        // The old scene's objects are disabled and go; the new one is built, then woken.
        internal static void Load(int index)
        {
            foreach (GameObject go in Engine.objects.Where(g => g.scene != Engine.DontDestroy && g.transform.parent == null).ToArray())
            {
                Engine.Kill(go);
            }
            active = index;
            Engine.building = true;
            buildSettings[index].build();
            Engine.building = false;
            Console.WriteLine("Scene loaded: " + buildSettings[index].name);
            foreach (GameObject go in Engine.objects.Where(g => g.scene == index && g.transform.parent == null).ToArray())
            {
                Engine.Sync(go);
            }
        }
    }
}
