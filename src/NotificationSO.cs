using UnityEngine;

namespace JaldeNia
{
    public class NotificationSO : ScriptableObject
    {
        public enum NotificationType
        {
            Information,
            Confirmation
        }

        public int id;
        public NotificationType type;
        public bool stay;
        public float duration;
        [Multiline] public string textBody;
    }
}
