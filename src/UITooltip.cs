/*
 * Sizes and places the tooltip panel every frame. Update moves the panel to the mouse, then flips
 * it left if it would pass the right edge and up if it would pass the bottom. SetText hides the
 * header when the header text is empty. ResizeContent turns on a LayoutElement only when a text
 * exceeds the wrap limit.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace JaldeNia
{

    public class UITooltip : MonoBehaviour
    {
        private RectTransform m_rectTransform;



        [SerializeField]
        private TextMeshProUGUI m_headerField;

        [SerializeField]
        private TextMeshProUGUI m_contentField;

        [SerializeField]
        private LayoutElement m_layoutElement;

        [SerializeField]
        private int m_characterWrapLimit;

        [SerializeField]
        private RectTransform m_toolTipRectTransform;

        [SerializeField]
        private CanvasScaler canvasScaler;


        private void Awake()
        {
            m_rectTransform = GetComponent<RectTransform>();
        }

        // Update is called once per frame
        private void Update()
        {
            ResizeContent();
            Vector3 mousePos = Input.mousePosition;
            transform.position = mousePos;


            // The checks treat anchoredPosition as measured from the canvas centre, so half the
            // reference width is the right edge and half the height is the bottom edge.
            Vector2 position = m_rectTransform.anchoredPosition;


            //RIGHT
            if (position.x + m_toolTipRectTransform.rect.width > canvasScaler.referenceResolution.x / 2.0f)
            {
                position.x = position.x - m_toolTipRectTransform.rect.width;
            }

            //BOTTOM
            if (position.y < 0)
            {
                // Only checked below centre. With a 1080 reference height, y -400 and height 200:
                // |-600| = 600 > 540, so y becomes -200.
                if(Mathf.Abs(position.y - m_toolTipRectTransform.rect.height) > canvasScaler.referenceResolution.y / 2.0f)
                {
                    position.y = position.y + m_toolTipRectTransform.rect.height;
                }
            }

            m_rectTransform.anchoredPosition = position;
        }

        public void SetText(string content, string header = "")
        {
            if (string.IsNullOrEmpty(header))
            {
                m_headerField.gameObject.SetActive(false);
            }
            else
            {
                m_headerField.gameObject.SetActive(true);
                m_headerField.SetText(header);
            }
            m_contentField.SetText(content);


        }

        private void ResizeContent()
        {
            // A hidden header counts as 0, so old header text left in the field does not trigger
            // wrapping.
            int headerLength = m_headerField.gameObject.activeSelf ? m_headerField.text.Length : 0;
            int contentLength = m_contentField.text.Length;
            // With a limit of 80, content of 120 characters enables the element so its layout
            // settings apply; when both texts fit, it stays disabled and is ignored by layout.
            m_layoutElement.enabled = (headerLength > m_characterWrapLimit || contentLength > m_characterWrapLimit);

        }
    } 
}
