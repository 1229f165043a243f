// Stand-in for Unity, Unity Ads, Google Mobile Ads and the Standard Assets character.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        private static Dictionary<string, GameObject> tagged = new();
        private List<object> components = new();
        public bool activeSelf = true;
        /// <summary>
        /// Unity takes this argument as the object's name, but this stub stores it as a tag, and a
        /// later object with the same tag replaces the earlier one.
        /// </summary>
        public GameObject(string tag = "Untagged") => tagged[tag] = this;
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => tagged.GetValueOrDefault(tag);
        public T GetComponent<T>() => (T)components.Find(component => component is T);

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            component.Call("Awake");
            return component;
        }
    }

    public class MonoBehaviour
    {
        private static List<MonoBehaviour> behaviours = new(), starting = new();
        private static List<(float time, System.Action action)> pending = new();
        public MonoBehaviour() => starting.Add(this);

        public static void Frame(float deltaTime)
        {
            Time.time += deltaTime * Time.timeScale;
            starting.ForEach(behaviour => behaviour.Call("Start"));
            behaviours.AddRange(starting);
            starting.Clear();
            behaviours.ForEach(behaviour => behaviour.Call("Update"));
            var due = pending.FindAll(item => item.time <= Time.time);
            pending.RemoveAll(due.Contains);
            due.ForEach(item => item.action());
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            if (routine.MoveNext())
                pending.Add((Time.time + ((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine)));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            pending.Add((Time.time + time, () =>
            {
                Call(methodName);
                InvokeRepeating(methodName, repeatRate, repeatRate);
            }));

        /// <summary>
        /// This only deactivates the object after t seconds, where Unity destroys it.
        /// </summary>
        public static void Destroy(GameObject obj, float t) =>
            pending.Add((Time.time + t, () => obj.SetActive(false)));

        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, null);
    }

    public class WaitForSeconds(float seconds)
    {
        internal float seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1f, time;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, unlike Unity, which persists them.
        /// </summary>
        private static Dictionary<string, int> values = new();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int shownCount;
        public static void Show() => shownCount++;
    }
}

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
    }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : UnityEngine.MonoBehaviour
    {
        public int currentMoney, PlayerHP = 100;
    }
}
