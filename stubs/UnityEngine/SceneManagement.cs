// Stand-in for Unity's scene manager: the host registers each scene's builder by name, in build order.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int pending = -1;

        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                scenes.Add((name, build));
            }
            else
            {
                scenes[index] = (name, build);
            }
        }

        /// <summary>
        /// Stores any index with no range check, unlike Unity's LoadScene, which logs an error for
        /// a build index outside the build list.
        /// </summary>
        public static void LoadScene(int index)
        {
            pending = index;
        }

        public static void LoadScene(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
            }
            else
            {
                pending = index;
            }
        }
    }
}
