/// <summary>
/// 캐릭터나 무기의 디바이스 구분을 위한 enum
/// </summary>
public enum eDeviceLevel { 
	/// <summary>
	/// Ordered from strongest device to weakest.
	/// </summary>
	High,
	Mid,
	Low,
	/// <summary>
	/// Each graphic option chosen by hand and kept in PlayerPrefs.
	/// </summary>
	User
}
