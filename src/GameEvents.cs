using System;

namespace JaldeNia
{
    public static class GameEvents
    {
        public static Action<NotificationSO, string, Action<bool>> OnNotificationRequest;
    }
}
