/*
 * Icon choices for a notification. Members take default values counting up from zero, so Bell is 0
 * and Wrench is 19.
 */
namespace Assets.SimpleAndroidNotifications.Enums
{
    public enum NotificationIcon
    {
        Bell,
        Biohazard,
        Clock,
        Cloud,
        Coin,
        Crown,
        Diamond,
        Dollar,
        Event,
        Gear,
        Heart,
        Message,
        Power,
        Return,
        Save,
        Search,
        Skull,
        Star,
        Sync,
        Wrench,
    }
}
