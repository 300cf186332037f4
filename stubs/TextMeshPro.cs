// Stand-in for TextMesh Pro (TMPro): a text that holds its string and colour, and an input field that holds its text
// and content type and raises its select and submit events. No rendering.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public void SetText(string sourceText) => text = sourceText;
    }

    public class TMP_InputField : Selectable
    {
        public enum ContentType { Standard, Password }

        public string text { get; set; } = "";
        public ContentType contentType { get; set; }
        public UnityEvent<string> onSelect { get; } = new UnityEvent<string>();
        public UnityEvent<string> onSubmit { get; } = new UnityEvent<string>();

        public override void Select()
        {
            base.Select();
            onSelect.Invoke(text);
        }

        public void ForceLabelUpdate() { }
    }
}
