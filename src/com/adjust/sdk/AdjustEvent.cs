// Stand-in for the Adjust analytics SDK (com.adjust.sdk.AdjustEvent): an event names its token.
namespace com.adjust.sdk
{
	public class AdjustEvent
	{
		public string eventToken;

		public AdjustEvent(string eventToken)
		{
			this.eventToken = eventToken;
		}
	}
}
