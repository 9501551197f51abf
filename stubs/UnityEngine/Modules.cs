// Stand-in for the Unity engine: the events, UI and scene modules that src/ calls.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action listeners;

        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empties the scene and runs the host's builder for the index at the start of the next frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
