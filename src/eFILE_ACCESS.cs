/// <summary>
/// Where a file is read from: local file, local pack, local bundle or server bundle.
/// </summary>
public enum eFILE_ACCESS
{
	localfile = 0,
	localpackfile,
	localbundle,
	serverbundle
}
