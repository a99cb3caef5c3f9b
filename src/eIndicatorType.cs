/// <summary>
/// Indicator kinds: Icon is 0, followed by ThrowObject and SpawnObject.
/// </summary>
public enum eIndicatorType
{
	Icon = 0,
	ThrowObject,
	SpawnObject
}
