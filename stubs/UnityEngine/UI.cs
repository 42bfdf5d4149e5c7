// Stand-in for the Unity engine (no registry serves it): UI, events, event system and scene loading,
// only as far as the game's scripts and the host's scene code call them. Nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();

        internal override Component Copy()
        {
            Button copy = (Button)base.Copy();
            copy.onClick = new UnityEvent();
            return copy;
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action calls;

        public void AddListener(Action call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unity builds a scene from its file; here the host says how the scene of a name is built.
        public static Action<string> sceneBuilder;

        public static void LoadScene(string sceneName)
        {
            GameObject.live.RemoveAll(o => !o.kept);
            sceneBuilder(sceneName);
        }
    }
}
