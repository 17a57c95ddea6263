// Stand-in for the SolsaVia framework's services: SXDirector (scenes, coroutines, the back button
// and the return to the foreground), SXAudioManager (prints what it plays), SXSaveData (one file a
// save in Application.persistentDataPath) and SXEncrypt, which decodes nothing.
using System;
using System.IO;
using UnityEngine;

namespace SolsaVia
{
    public class SXDirector : MonoBehaviour
    {
        public static readonly string Application_EnterForeground = "Application_EnterForeground";

        /// <summary>
        /// Called when the back button is pressed.
        /// </summary>
        public static Action EscapeButtonMethod;

        private static SXDirector s_SP;

        public static SXDirector SP
        {
            get
            {
                if (s_SP == null)
                {
                    GameObject go = new GameObject("SXDirector");
                    DontDestroyOnLoad(go);
                    s_SP = go.AddComponent<SXDirector>();
                }
                return s_SP;
            }
        }

        public float UIScale
        {
            get { return 1f; }
        }

        public void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                EscapeButtonMethod?.Invoke();
            }
        }

        void OnApplicationPause(bool pause)
        {
            if (!pause)
            {
                SXEventManager.SP.ExecuteEvent(Application_EnterForeground);
            }
        }
    }

    public class SXAudioManager : SXSingleton<SXAudioManager>
    {
        public int MusicVolume { get; set; } = 100;
        public int SoundVolume { get; set; } = 100;

        public void PlayMusic(string name)
        {
            Debug.Log("music " + name + " at volume " + MusicVolume);
        }

        public void PlaySound(AudioClip clip, bool loop)
        {
            Debug.Log("sound " + (clip == null ? "none" : clip.name) + " at volume " + SoundVolume);
        }
    }

    public class SXSaveData : SXSingleton<SXSaveData>
    {
        private string m_Folder;

        /// <summary>
        /// The saves of this start go to the folder that Application.persistentDataPath names now.
        /// </summary>
        public void Init(string identifier)
        {
            m_Folder = Application.persistentDataPath;
        }

        public bool isExists(string name)
        {
            return File.Exists(pathOf(name));
        }

        public string ReadData(string name)
        {
            return File.ReadAllText(pathOf(name));
        }

        public void WriteData(string name, string content)
        {
            Directory.CreateDirectory(m_Folder);
            File.WriteAllText(pathOf(name), content);
        }

        string pathOf(string name)
        {
            return Path.Combine(m_Folder, name);
        }
    }

    public static class SXEncrypt
    {
        /// <summary>
        /// The encrypted configs are not shipped, and the stand-in decodes nothing.
        /// </summary>
        public static string DecryptToString(byte[] data, byte[] key)
        {
            throw new NotSupportedException("SXEncrypt stand-in: nothing is decoded");
        }
    }
}
