// Stand-in for the ToastNotifications library: how long a toast stays and how many show at once.
using System;

namespace ToastNotifications.Lifetime
{
    public class TimeAndCountBasedLifetimeSupervisor
    {
        public TimeAndCountBasedLifetimeSupervisor(TimeSpan notificationLifetime, MaximumNotificationCount maximumNotificationCount)
        {
            Lifetime = notificationLifetime;
            MaximumCount = maximumNotificationCount.Count;
        }

        public TimeSpan Lifetime { get; }
        public int MaximumCount { get; }
    }

    public class MaximumNotificationCount
    {
        public int Count { get; private set; }

        public static MaximumNotificationCount FromCount(int count)
        {
            return new MaximumNotificationCount { Count = count };
        }
    }
}
