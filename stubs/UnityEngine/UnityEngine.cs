// Stand-in for the Unity engine, its UI and Unity Ads: not Unity. It holds only what the game's
// scripts in src/ call; engine.cs beside it is the engine's own part that runs them.
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject = new GameObject();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            engine.current.start(routine);
        }
    }

    // no sound: the stand-in plays nothing
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class PlayerPrefs
    {
        public static string GetString(string key)
        {
            return engine.current.prefs.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            engine.current.prefs[key] = value;
        }
    }

    /// <summary>
    /// Unity's enum also has ReachableViaCarrierDataNetwork and numbers
    /// ReachableViaLocalAreaNetwork 2; here there are only the two values that online switches
    /// between.
    /// </summary>
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability
        {
            get { return engine.current.online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }
    }

    public static class SystemInfo
    {
        // a stable, URL-safe id of this machine
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class TextEditor
    {
        public string text = "";
        string selected = "";

        public void SelectAll()
        {
            selected = text;
        }

        /// <summary>
        /// Copies into the engine's copybuffer, which show prints, where Unity's TextEditor copies
        /// to the system clipboard.
        /// </summary>
        public void Copy()
        {
            engine.current.copybuffer = selected;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // takes effect at the end of the frame, the last call winning
        public static void LoadScene(int sceneBuildIndex)
        {
            engine.current.next = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action calls;

            public void AddListener(Action call)
            {
                calls += call;
            }

            public void RemoveAllListeners()
            {
                calls = null;
            }

            public void Invoke()
            {
                calls?.Invoke();
            }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class InputField : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
    }
}

namespace UnityEngine.Advertisements
{
    // ad stand-in: always ready; showing an ad prints its placement
    public static class Advertisement
    {
        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show(string placementId)
        {
            Console.WriteLine("ad: " + placementId);
        }
    }
}
