/*
 * Selects whether the SDK targets its sandbox or its production environment.
 */
namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Sandbox,
		Production,
	}
}
