/*
 * Drives the notification queue through the game event and by ID, checking that requests take
 * turns in the one shared notification UI. The first test expects each text to stay for the
 * notification's own duration and then give way to the next request. The second expects an unknown
 * ID to show nothing. It also expects a queued confirmation to keep its own callback and cancel
 * button after an earlier timed notification is confirmed.
 */
using System.Collections.Generic;
using JaldeNia.Example;
using TMPro;
using UnityEngine;
using Xunit;

namespace JaldeNia.Tests
{
    public class NotificationTests : LauncherTest
    {
        [Fact]
        public void Requested_notifications_show_one_at_a_time()
        {
            Launcher.Boot(ClosedNewsUrl);
            var manager = Singleton<NotificationManager>.Instance;
            var body = Field<TextMeshProUGUI>(manager.notificationUI, "m_body");
            // Entry 0 of the manager's list is the timed notification used for both requests.
            var plain = Field<List<NotificationSO>>(manager, "m_notifications")[0];

            GameEvents.OnNotificationRequest(plain, "Patch 1.2 is ready", null);
            // This request is queued with an empty message, yet the final assertion expects
            // "Welcome back!" as its body rather than an empty text.
            GameEvents.OnNotificationRequest(plain, "", null);
            Run(0.1f);
            Assert.True(manager.notificationUI.gameObject.activeSelf);
            Assert.Equal("Patch 1.2 is ready", body.text);
            Assert.False(Field<GameObject>(manager, "m_cancelButton").activeSelf);

            // Half a second before the duration ends the first text must still be up; one more
            // second takes it past its end.
            Run(plain.duration - 0.5f);
            Assert.Equal("Patch 1.2 is ready", body.text);
            Run(1);
            Assert.Equal("Welcome back!", body.text);
        }

        [Fact]
        public void A_confirmation_by_id_stays_until_it_is_answered()
        {
            Launcher.Boot(ClosedNewsUrl);
            var manager = Singleton<NotificationManager>.Instance;
            bool? answer = null, seen = null;

            // With ID 99 the UI must stay hidden after a frame.
            manager.enqueueNotificationByID(99);
            Run(0.1f);
            Assert.False(manager.notificationUI.gameObject.activeSelf);

            // A timed notification answered early: the queued confirmation keeps its own callback and cancel button.
            manager.enqueueNotificationByID(1, "", ok => seen = ok);
            manager.enqueueNotificationByID(2, "", confirmed => answer = confirmed);
            Run(0.1f);
            Assert.False(Field<GameObject>(manager, "m_cancelButton").activeSelf);
            manager.notificationUI.OnConfirmButton();
            Assert.True(seen);
            // After the early confirm, five seconds let the queue reach the ID 2 confirmation,
            // which must not answer itself: the answer stays null until a button is pressed.
            Run(5);
            Assert.Equal("Cancel the download?", Field<TextMeshProUGUI>(manager.notificationUI, "m_body").text);
            Assert.True(Field<GameObject>(manager, "m_cancelButton").activeSelf);
            Assert.Null(answer);

            // Cancel must pass false to the confirmation's callback.
            manager.notificationUI.OnCancelButton();
            Assert.False(answer);
        }
    }
}
