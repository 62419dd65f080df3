// Stand-in for the push-notification SDK's OneSignal class, which is not here: only the two types
// that OneSignalPlatform names.
public class OneSignal
{
	public enum LOG_LEVEL { NONE }

	public delegate void NotificationReceived(string message);
}
