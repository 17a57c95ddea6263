// Stand-in for the SolsaVia UI framework: SXUIVo describes a panel, SXUIMananger answers the
// UIShow, UIHide, UIUserData and UIDestory events for the registered controllers, and
// SXUICtrlTemplate creates its view from Resources on first show, shows, hides and destroys it.
// Views are root objects kept across scene loads. Also the view widgets SXButtonScale,
// SXImageGray and SXToggle.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolsaVia
{
    public class SXUIEvent
    {
        public static readonly string UIShow = "UIShow";
        public static readonly string UIHide = "UIHide";
        public static readonly string UIUserData = "UIUserData";
        public static readonly string UIDestory = "UIDestory";
    }

    public class SXUIVo
    {
        public int UIID;
        public string Path;
        public int Layer;

        /// <summary>
        /// The last flag is taken as given; no caller reads it.
        /// </summary>
        public static SXUIVo Create(int uiid, string path, int layer, bool flag)
        {
            return new SXUIVo { UIID = uiid, Path = path, Layer = layer };
        }
    }

    public abstract class SXUICtrlBase
    {
        public abstract void Show();
        public abstract void Hide();
        public abstract void Destroy();
        public abstract void SetUserData(object data);
    }

    public class SXUICtrlTemplate<T> : SXUICtrlBase where T : SXUIBaseView
    {
        protected SXUIVo m_uivo;
        protected T m_view;
        protected object m_userData;

        public SXUICtrlTemplate(SXUIVo vo)
        {
            m_uivo = vo;
        }

        public override void Show()
        {
            if (m_view == null)
            {
                GameObject prefab = Resources.Load<GameObject>(m_uivo.Path);
                GameObject go = Object.Instantiate(prefab);
                go.name = prefab.name;
                Object.DontDestroyOnLoad(go);
                m_view = go.GetComponent<T>();
                created();
            }
            m_view.Show();
            showed();
        }

        public override void Hide()
        {
            if (m_view == null || !m_view.gameObject.activeSelf)
            {
                return;
            }
            m_view.Hide();
            hided();
        }

        public override void Destroy()
        {
            if (m_view == null)
            {
                return;
            }
            destoryed();
            Object.Destroy(m_view.gameObject);
            m_view = null;
        }

        public override void SetUserData(object data)
        {
            m_userData = data;
        }

        protected virtual void created()
        {
        }

        protected virtual void showed()
        {
        }

        protected virtual void hided()
        {
        }

        protected virtual void destoryed()
        {
        }
    }

    public class SXUIMananger : SXSingleton<SXUIMananger>
    {
        private readonly Dictionary<int, SXUICtrlBase> m_Ctrls = new Dictionary<int, SXUICtrlBase>();

        public SXUIMananger()
        {
            SXEventManager.SP.AddEvent(SXUIEvent.UIShow, (tag, args) => ctrl(args)?.Show(), this);
            SXEventManager.SP.AddEvent(SXUIEvent.UIHide, (tag, args) => ctrl(args)?.Hide(), this);
            SXEventManager.SP.AddEvent(SXUIEvent.UIDestory, (tag, args) => ctrl(args)?.Destroy(), this);
            SXEventManager.SP.AddEvent(SXUIEvent.UIUserData, (tag, args) => ctrl(args)?.SetUserData(args.Length > 1 ? args[1] : null), this);
        }

        public void RegisterUICtrl(int uiid, SXUICtrlBase uiCtrl)
        {
            m_Ctrls[uiid] = uiCtrl;
        }

        SXUICtrlBase ctrl(object[] args)
        {
            m_Ctrls.TryGetValue((int)args[0], out SXUICtrlBase found);
            return found;
        }
    }

    public class SXUIBaseView : MonoBehaviour
    {
        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }
    }

    public class SXButtonScale : Button
    {
    }

    /// <summary>
    /// Greys the Image beside it.
    /// </summary>
    public class SXImageGray : MonoBehaviour
    {
        public bool IsGray
        {
            get { return GetComponent<Image>().color == Color.grey; }
            set { GetComponent<Image>().color = value ? Color.grey : Color.white; }
        }
    }

    /// <summary>
    /// A sound switch: greyed while disabled.
    /// </summary>
    public class SXToggle : SXImageGray
    {
        public bool isDisable
        {
            get { return IsGray; }
            set { IsGray = value; }
        }
    }
}
