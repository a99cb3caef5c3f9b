/// <summary>
/// Background music tracks for intro, lobby, loading, in-game, patch and results, numbered from 0.
/// </summary>
public enum eBGMSound
{
	Intro	= 0,
	LobbyMain,
	LobbyMatching,
	LobbyMatchingRoom,
	InGameLoading,
	InGame,
	Patch,
	InGameResultWin,
	InGameResultLose
}
