/*
 * Plain data holder pairing an integer id with a string payload.
 */
namespace Assets.SimpleAndroidNotifications.Data
{
    public class NotificationCallback
    {
        public int Id;
        public string Data;
    }
}
