public enum eConstructType
{
	/// <summary>
	/// Both values match the numbers given in the comments.
	/// </summary>
	ALL		= 0,	// 공 = 0x00	向く方向に回転XZ
	GROUND	= 1		// 空 = 0x01	x軸は(1, 0, 0)、y軸は(0, 1, 0)、z軸は(0, 0, 1)回転しない
}
