/*
 * Importance levels for a notification. Min through Max rise from 1 to 5, and Unspecified sits far
 * below at -1000.
 */
namespace Assets.SimpleAndroidNotifications.Enums
{
    public enum NotificationImportance
    {
        Unspecified = -1000,
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5
    }
}
