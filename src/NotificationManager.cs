/*
 * Shows queued notifications one at a time through NotificationUI. Requests come through the
 * enqueue methods or the GameEvents notification event, each paired with an optional callback in a
 * parallel queue. Update takes the next pair only after the previous notification has closed,
 * shows it, starts an auto-close timer unless it is marked to stay, and fires the Show animation.
 * A timeout or a button press ends in resetNotification, which drops the callback, marks the
 * manager ready and fires Fade. A button press also stops the timer and passes the answer to the
 * callback first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace JaldeNia
{
    public class NotificationManager : Singleton<NotificationManager>
    {
        /// <summary>
        /// Callback for the notification on screen. Update takes it from m_callbackQueue and
        /// closing clears it, so an answer reaches only its own notification.
        /// </summary>
        private Action<bool> OnConfirmButtonPressed;


        private static readonly int Show = Animator.StringToHash("Show");
        private static readonly int Fade = Animator.StringToHash("Fade");

        /// <summary>
        /// These two queues are always filled and emptied together, so the n-th callback belongs to
        /// the n-th notification.
        /// </summary>
        private readonly Queue<NotificationSO> m_notificationQueue = new Queue<NotificationSO>();
        private readonly Queue<Action<bool>> m_callbackQueue = new Queue<Action<bool>>();
        [Header("Notification")]
        [SerializeField] private bool m_readyForNextNotification = true;

        private NotificationSO m_currNotification;
        /// <summary>
        /// Lookup from id to template, filled in Awake; Dictionary.Add throws if two listed
        /// notifications share an id.
        /// </summary>
        private readonly Dictionary<int, NotificationSO> m_notificationBox = new Dictionary<int, NotificationSO>();

        /// <summary>
        /// Once 25 are waiting, further requests are dropped along with their callbacks.
        /// </summary>
        private const int MAX_NOTIFICATION_QUEUED = 25;

        [SerializeField] private List<NotificationSO> m_notifications;


        [Header("UI")]

        [SerializeField] private Image m_notificationBackgroundImg;
        [SerializeField] private Image m_notificationForegroundImg;

        [SerializeField] private TextMeshProUGUI m_notificationHeader;
        [SerializeField] private TextMeshProUGUI m_notificationBody;
        [SerializeField] private GameObject m_cancelButton;

        [Header("Animator")]
        [SerializeField] private Animator m_animator;
        public NotificationUI notificationUI;



        protected override void OnDestroy()
        {
            base.OnDestroy();
            GameEvents.OnNotificationRequest -= enqueueNotification;
        }

        protected override void Awake()
        {
            base.Awake();
            // If the base Awake has flagged this instance for destruction, it skips building the
            // table and subscribing to the event.
            if(m_beingDestroyed)
            {
                return;
            }
            foreach (var notification in m_notifications)
            {
                m_notificationBox.Add(notification.id, notification);
            }
            GameEvents.OnNotificationRequest += enqueueNotification;

        }

       
        private void Update()
        {
            if (!m_readyForNextNotification) 
                return;

            if (!m_notificationQueue.TryDequeue(out m_currNotification)) 
                return;

            m_readyForNextNotification = false;
            // May be null; every invoke goes through ?.
            OnConfirmButtonPressed = m_callbackQueue.Dequeue();

            notificationUI.gameObject.SetActive(true);
            notificationUI.SetNotificationPanel(m_currNotification, OnConfirmationButtonPressed);
            // The cancel button appears only for Confirmation notifications.
            m_cancelButton.SetActive(m_currNotification.type == NotificationSO.NotificationType.Confirmation);
            // A notification marked stay remains until a button press calls
            // OnConfirmationButtonPressed.
            if (!m_currNotification.stay)
            {
                StartCoroutine(closeNotification(m_currNotification.duration));
            }
            m_animator.SetTrigger(Show);
        }

        public void enqueueNotification(NotificationSO notification, Action<bool> callback = null)
        {
            if (m_notificationQueue.Count < MAX_NOTIFICATION_QUEUED)
            {
                m_notificationQueue.Enqueue(notification);
                m_callbackQueue.Enqueue(callback);
            }
        }


        /// <summary>
        /// Clones the asset so that textOverride changes only the copy, not the shared template; an
        /// empty override keeps the original body. textOverride must not be null, since Equals is
        /// called on it.
        /// </summary>
        public void enqueueNotification(NotificationSO notification, string textOverride = "", Action<bool> callback = null)
        {
            NotificationSO currNotification = Instantiate(notification);
            if (!textOverride.Equals(""))
            {
                currNotification.textBody = textOverride;
            }
            enqueueNotification(currNotification, callback);
        }

        /// <summary>
        /// An unknown id is ignored and nothing is queued.
        /// </summary>
        public void enqueueNotificationByID(int id, string textOverride = "", Action<bool> callback = null)
        {
            if (m_notificationBox.TryGetValue(id, out NotificationSO notification))
            {
                NotificationSO currNotification = Instantiate(notification);
                if (!textOverride.Equals(""))
                {
                    currNotification.textBody = textOverride;
                }
                enqueueNotification(currNotification, callback);
            }
        }


        #region CoRoutines


        private IEnumerator closeNotification(float time)
        {
            yield return new WaitForSeconds(time);
            resetNotification();
        }

        #endregion

        private void resetNotification()
        {
            OnConfirmButtonPressed = null;
            m_readyForNextNotification = true;
            m_animator.SetTrigger(Fade);
        }

        void OnConfirmationButtonPressed(bool anwser)
        {
            // Stops the pending auto-close timer so it cannot close the next notification early.
            StopAllCoroutines();
            // The callback runs before resetNotification, which clears the field.
            OnConfirmButtonPressed?.Invoke(anwser);
            resetNotification();
        }
    }



}
