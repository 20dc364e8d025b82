// Stand-in for the Unity engine (not Unity itself): the build's scenes, which the host registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int pending = -1;

        /// <summary>The host registers the code that builds the scene of that build index.</summary>
        public static void AddScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>Clears the scene and builds that one at the frame's end, or at once between frames.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
            if (!Engine.inFrame)
                Load();
        }

        internal static void Load()
        {
            Engine.Clear();
            Action build = scenes[pending];
            pending = -1;
            build();
        }
    }
}
