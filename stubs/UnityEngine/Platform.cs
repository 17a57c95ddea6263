// Stand-in for UnityEngine's platform surface: Application, Debug, Input (touches and keys that the
// player sets), Screen, Camera (100 pixels a world unit from the screen's centre), the 2D
// colliders and the attributes that the game's code carries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
    }

    public enum LogType
    {
        Log = 3,
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Application
    {
        public static event Action<string, string, LogType> logMessageReceived;

        public static string identifier
        {
            get { return "com.wordstory.program"; }
        }

        /// <summary>
        /// The environment variable PERSISTENT_DATA_PATH points the saves elsewhere.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", identifier);
                }
                return path;
            }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.Name.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English; }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.QuitRequested = true;
        }

        internal static void Log(string message, LogType type)
        {
            Console.WriteLine(message);
            logMessageReceived?.Invoke(message, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Log("" + message, LogType.Log);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();

        public static bool multiTouchEnabled = true;

        /// <summary>
        /// The fingers on the screen, set by the player.
        /// </summary>
        public static Touch[] touches = new Touch[0];

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeysDown.Contains(key);
        }

        /// <summary>
        /// A key pressed by the player: down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            s_KeysDown.Add(key);
        }

        internal static void EndFrame()
        {
            s_KeysDown.Clear();
        }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }

    public class Camera : Behaviour
    {
        private static Camera s_Main;

        public static Camera main
        {
            get
            {
                if (s_Main == null)
                {
                    s_Main = new GameObject("Main Camera").AddComponent<Camera>();
                }
                return s_Main;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - Screen.width / 2f) / 100f, (position.y - Screen.height / 2f) / 100f, 0);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * 100f + Screen.width / 2f, position.y * 100f + Screen.height / 2f, 0);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
