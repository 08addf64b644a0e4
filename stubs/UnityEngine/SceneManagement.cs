// Stand-in for the Unity engine's scene list (UnityEngine.SceneManagement): the host registers one
// builder for each build index, which lays out the scene's objects as the Unity scene would.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
    }
}
