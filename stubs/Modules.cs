// Stand-in for the Unity engine: the navigation agent, scene manager, audio mixer, UI components and
// event-system namespace that src/ uses.
using System.Collections.Generic;

namespace UnityEngine.AI
{
    // Each frame an enabled agent moves its transform straight toward its destination by speed × deltaTime.
    public class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 target;
        public float speed = 3.5f;
        public float angularSpeed = 120;
        public bool autoBraking = true;

        public Vector3 destination { get => target; set => SetDestination(value); }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasDestination = true;
            return true;
        }

        internal override void EngineUpdate()
        {
            if (!enabled || !hasDestination) return;
            Vector3 toTarget = target - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = toTarget.magnitude <= step ? target : transform.position + toTarget.normalized * step;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    // Scene files are not loaded: a load makes the scene active and destroys what does not survive it.
    public static class SceneManager
    {
        static readonly List<string> buildOrder = new List<string>();
        static Scene active = new Scene { buildIndex = -1 };

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            if (!buildOrder.Contains(sceneName)) buildOrder.Add(sceneName);
            active = new Scene { name = sceneName, buildIndex = buildOrder.IndexOf(sceneName) };
            Engine.UnloadScene();
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene(buildOrder[sceneBuildIndex]);

        internal static void Reset()
        {
            buildOrder.Clear();
            active = new Scene { buildIndex = -1 };
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : MonoBehaviour { }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    // src/ names this namespace and uses none of its types.
    internal static class Namespace { }
}
