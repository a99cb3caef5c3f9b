/*
 * Log levels are numbered from 1, rising in severity up to Suppress.
 */
namespace com.adjust.sdk
{
	public enum AdjustLogLevel
	{
		Verbose = 1,
		Debug = 2,
		Info = 3,
		Warn = 4,
		Error = 5,
		Assert = 6,
		Suppress = 7,
	}
}
