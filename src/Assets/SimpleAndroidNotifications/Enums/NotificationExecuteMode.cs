/*
 * Timing modes a notification can be scheduled with: Inexact, Exact or ExactAndAllowWhileIdle.
 */
namespace Assets.SimpleAndroidNotifications.Enums
{
    public enum NotificationExecuteMode
    {
        Inexact,
        Exact,
        ExactAndAllowWhileIdle
    }
}
