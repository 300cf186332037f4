/*
 * Opens a tooltip after the pointer has rested here for half a second. OnPointerExit cancels the
 * scheduled call by id and hides the tooltip, so leaving sooner shows nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace JaldeNia
{
    public class Tooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Static, so all Tooltip instances share it; it holds the most recently scheduled call.
        /// </summary>
        private static LTDescr m_delay;

        [SerializeField]
        private string m_header;
        [SerializeField, Multiline]
        private string m_content;

        public void OnPointerEnter(PointerEventData eventData)
        {
            m_delay = LeanTween.delayedCall(0.5f, () =>
            {
                TooltipSystem.Show(m_content, m_header);
            });
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            LeanTween.cancel(m_delay.uniqueId);
            TooltipSystem.Hide();
        }
    }
}
