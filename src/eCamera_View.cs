//------------------------------------------------------------------------
// 카메라 상태
//------------------------------------------------------------------------
public enum eCamera_View
{
	/// <summary>
	/// First-person view; XWeapon compares camView with it to choose meshes and sounds.
	/// </summary>
	eCAMERA_1st,
	eCAMERA_3rd,
	eCAMERA_death,
	eCAMERA_observer
}
