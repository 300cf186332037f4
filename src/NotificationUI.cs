using System;
using TMPro;
using UnityEngine;

namespace JaldeNia
{
    public class NotificationUI : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI m_body;

        private Action<bool> m_callback;

        public void SetNotificationPanel(NotificationSO notification, Action<bool> callback)
        {
            m_body.SetText(notification.textBody);
            m_callback = callback;
        }

        public void OnConfirmButton()
        {
            m_callback(true);
        }

        public void OnCancelButton()
        {
            m_callback(false);
        }
    }
}
