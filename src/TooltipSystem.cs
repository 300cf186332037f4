/*
 * Entry point for the single on-screen tooltip; Awake stores the instance in a static field used
 * by Show and Hide. Show fills the UITooltip, activates it and fades the canvas group to full
 * alpha over 0.2 seconds. Hide deactivates it, sets alpha to zero and cancels any running fade.
 */
using UnityEngine;

namespace JaldeNia
{
    public class TooltipSystem : MonoBehaviour
    {
        /// <summary>
        /// Set by each Awake, so the last instance to wake is the one used.
        /// </summary>
        private static TooltipSystem s_current;

        [SerializeField]
        private CanvasGroup m_canvasGroup;

        [SerializeField]
        private UITooltip m_tooltip;

        private LTDescr m_fade;

        [SerializeField]
        private GUIStyle m_style;

        private void Awake()
        {
            s_current = this;
        }

        private void Start()
        {
            Hide();
        }

        public static void Show(string content, string header = "")
        {
            s_current.m_tooltip.SetText(content, header);
            s_current.m_tooltip.gameObject.SetActive(true);
            s_current.m_fade = LeanTween.alphaCanvas(s_current.m_canvasGroup, 1.0f, 0.2f).setEase(LeanTweenType.linear);
        }

        public static void Hide()
        {
            s_current.m_tooltip.gameObject.SetActive(false);
            s_current.m_canvasGroup.alpha = 0f;

            // Null until the first Show, so there is no fade to cancel yet.
            if (s_current.m_fade == null)
            {
                return;
            }

            LeanTween.cancel(s_current.m_fade.id);
        }
    }
}
