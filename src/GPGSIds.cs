/*
 * Holds the leaderboard identifier strings, one const per mini game, so code that reports scores
 * can name a field instead of repeating the literal.
 */
using System;

[Serializable]
public static class GPGSIds
{
    public const string leaderboard_star_jump = "LEADERBOARD_ID_STAR_JUMP";
    public const string leaderboard_catch_the_cake = "LEADERBOARD_ID_CATCH_THE_CAKE";
    public const string leaderboard_color_switch = "LEADERBOARD_ID_COLOR_SWITCH";
    public const string leaderboard_draw_lines = "LEADERBOARD_ID_DRAW_LINES";
    public const string leaderboard_juicy_splash = "LEADERBOARD_ID_JUICY_SPLASH";
    public const string leaderboard_the_big_guy_jumps = "LEADERBOARD_ID_THE_BIG_GUY_JUMPS";
}
