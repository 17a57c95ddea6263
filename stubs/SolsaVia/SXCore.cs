// Stand-in for the SolsaVia framework's core: SXSingleton, the event manager that dispatches to
// its listeners, the handler registry SXExecuteMgr and the launch base class SXLaunchApp.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolsaVia
{
    public delegate void SXEventHandler(string tag, params object[] args);

    /// <summary>
    /// One instance a type, made on first use and dropped when the engine restarts.
    /// </summary>
    public class SXSingleton<T> where T : class, new()
    {
        private static T m_SP;

        static SXSingleton()
        {
            Engine.Resetting += () => m_SP = null;
        }

        public static T SP
        {
            get
            {
                if (m_SP == null)
                {
                    m_SP = new T();
                }
                return m_SP;
            }
        }
    }

    public class SXEventManager : SXSingleton<SXEventManager>
    {
        private class Listener
        {
            public SXEventHandler Handler;
            public object Target;
            public bool Removed;
        }

        private readonly Dictionary<string, List<Listener>> m_Listeners = new Dictionary<string, List<Listener>>();

        public void AddEvent(string tag, SXEventHandler handler, object target)
        {
            if (!m_Listeners.TryGetValue(tag, out List<Listener> list))
            {
                list = new List<Listener>();
                m_Listeners[tag] = list;
            }
            list.Add(new Listener { Handler = handler, Target = target });
        }

        public void RemoveAllEvent(object target)
        {
            foreach (List<Listener> list in m_Listeners.Values)
            {
                foreach (Listener listener in list.FindAll(item => item.Target == target))
                {
                    listener.Removed = true;
                    list.Remove(listener);
                }
            }
        }

        /// <summary>
        /// Calls the listeners of the tag in the order they were added; one removed during the call
        /// is skipped.
        /// </summary>
        public void ExecuteEvent(string tag, params object[] args)
        {
            if (!m_Listeners.TryGetValue(tag, out List<Listener> list))
            {
                return;
            }
            foreach (Listener listener in list.ToArray())
            {
                if (!listener.Removed)
                {
                    listener.Handler(tag, args);
                }
            }
        }
    }

    public class SXExecuteMgr : SXSingleton<SXExecuteMgr>
    {
        private Action[] m_Handlers = new Action[0];

        public void Init(int maxNum)
        {
            m_Handlers = new Action[maxNum];
        }

        public void RegisterHandler(int tag, Action handler)
        {
            m_Handlers[tag] = handler;
        }

        public void ExecuteHandler(int tag)
        {
            m_Handlers[tag]?.Invoke();
        }
    }

    /// <summary>
    /// The application's entry: StartUp runs when the first scene's object wakes.
    /// </summary>
    public abstract class SXLaunchApp : MonoBehaviour
    {
        public abstract void StartUp();

        void Awake()
        {
            StartUp();
        }
    }
}
