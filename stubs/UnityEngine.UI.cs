// Stand-in for Unity's UI, scene loading, event system and events: the members the scripts use.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The last scene asked for; the host reads it and builds that scene.
        public static string requested;
        public static void LoadScene(string sceneName) => requested = sceneName;

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            requested = sceneName;
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}

namespace UnityEngine.Events
{
    public class UnityEvent { }
}
