// This file is auto-generated.  Do not modify or move this file.

public static class GPGSIds {
    /// <summary>
    /// Leaderboard id used by the game services plugin.
    /// </summary>
    public const string leaderboard_test = "YOUR_LEADERBOARD_ID";
    
}
