// Stand-in for the Adjust analytics SDK (com.adjust.sdk.Adjust): plain. It keeps the environment it
// was started in and counts the events tracked after that; nothing is sent anywhere.
namespace com.adjust.sdk
{
	public class Adjust
	{
		static bool started;

		public static AdjustEnvironment Environment { get; private set; }

		public static int TrackedEventCount { get; private set; }

		public static void InitAdjust(AdjustEnvironment environment)
		{
			Environment = environment;
			started = true;
		}

		/// <summary>Events before the start are dropped, as the SDK does.</summary>
		public static void trackEvent(AdjustEvent adjustEvent)
		{
			if (!started || adjustEvent == null)
				return;
			TrackedEventCount++;
		}
	}
}
