// Stand-in for Unity's UI (UnityEngine.UI), event system (UnityEngine.EventSystems) and events (UnityEngine.Events):
// the parts that hold the launcher's values and raise its events. No rendering, layout or pointer routing: the host
// calls OnPointerEnter and OnPointerExit itself.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
        private Action<T0> m_calls;
        public void AddListener(Action<T0> call) => m_calls += call;
        public void Invoke(T0 arg0) => m_calls?.Invoke(arg0);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; internal set; }
        private void Awake() => current = this;
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public virtual void Select() => EventSystem.current.currentSelectedGameObject = gameObject;
    }

    public class Button : Selectable { }

    public class Toggle : Selectable
    {
        private bool m_isOn;
        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();
        public bool isOn
        {
            get => m_isOn;
            set
            {
                if (m_isOn != value)
                {
                    m_isOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Image : Behaviour { }
    public class LayoutElement : Behaviour { }
    public class CanvasScaler : Behaviour { public Vector2 referenceResolution { get; set; } }
}
