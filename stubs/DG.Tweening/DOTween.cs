// Stand-in for DOTween: DOScale tweens a Transform's scale over the player's frames, with the
// Linear or OutBack ease, on a hidden host object as DOTween keeps one.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear = 1,
        OutBack = 27,
    }

    public class Tweener
    {
        private readonly Transform m_Target;
        private readonly Vector3 m_End;
        private readonly float m_Duration;
        /// <summary>
        /// New tweeners start as Linear in this stub, where DOTween's default ease is OutQuad.
        /// </summary>
        private Ease m_Ease = Ease.Linear;

        internal Tweener(Transform target, Vector3 end, float duration)
        {
            m_Target = target;
            m_End = end;
            m_Duration = duration;
        }

        public Tweener SetEase(Ease ease)
        {
            m_Ease = ease;
            return this;
        }

        public Tweener Play()
        {
            DOTweenComponent.Host.StartCoroutine(run());
            return this;
        }

        IEnumerator run()
        {
            Vector3 start = m_Target.localScale;
            for (float t = 0; t < m_Duration && m_Target != null; t += Time.deltaTime)
            {
                m_Target.localScale = start + (m_End - start) * ease(t / m_Duration);
                yield return null;
            }
            if (m_Target != null)
            {
                m_Target.localScale = m_End;
            }
        }

        float ease(float x)
        {
            if (m_Ease != Ease.OutBack)
            {
                return x;
            }
            const float c1 = 1.70158f;
            return 1 + (c1 + 1) * (x - 1) * (x - 1) * (x - 1) + c1 * (x - 1) * (x - 1);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            // This stub's tweener does nothing until Play is called, unlike DOTween, whose tweens
            // start on their own by default.
            return new Tweener(target, endValue, duration);
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent s_Host;

        internal static DOTweenComponent Host
        {
            get
            {
                if (s_Host == null)
                {
                    GameObject go = new GameObject("[DOTween]");
                    go.hideFlags = HideFlags.HideInHierarchy;
                    DontDestroyOnLoad(go);
                    s_Host = go.AddComponent<DOTweenComponent>();
                }
                return s_Host;
            }
        }
    }
}
