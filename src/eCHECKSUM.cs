/// <summary>
/// Two checksum kinds: HASH is 0 and CRC is 1.
/// </summary>
public enum eCHECKSUM {
	HASH,
	CRC
}
