/*
 * Unlocks achievements by passing the enum member's name to Social.ReportProgress at 100 percent,
 * which marks the achievement complete. Instance creates the single object on first use. The
 * object holds no other state. Because the member names are sent as the achievement ids, renaming
 * a member changes the id that is reported.
 */
using UnityEngine;

/// <summary>
/// Google Play Games achievements. One instance lives for the whole run and reports through
/// Social.
/// </summary>
public class cGoogldPlayService
{
    /// <summary>
    /// Each member name is sent as a string, so it must match the achievement id the social
    /// platform expects.
    /// </summary>
    public enum _eGoogldAch
    {
        achievement_pick_out_50_times,
        achievement_pick_out_100_times,
        achievement_pick_out_200_times,
        achievement_pick_out_good_5_times,
        achievement_pick_out_good_10_times,
        achievement_pick_out_good_20_times,
        achievement_clear_the_30_stage,
        achievement_clear_the_60_stage,
        achievement_clear_the_90_stage,
        achievement_perfect_stage_clear_15_times,
        achievement_perfect_stage_clear_30_times,
        achievement_perfect_stage_clear_45_times,
        achievement_play_the_bomb_invasion_10_times,
        achievement_play_the_bomb_invasion_20_times,
        achievement_play_the_bomb_invasion_30_times,
        achievement_play_the_balloon_game_10_times,
        achievement_play_the_balloon_game_20_times,
        achievement_play_the_balloon_game_30_times,
        achievement_bomb_invasion_play_3_minutes_5_times,
        achievement_bomb_invasion_play_3_minutes_10_times,
        achievement_bomb_invasion_play_3_minutes_20_times,
        achievement_balloon_game_play_3_minutes_5_times,
        achievement_balloon_game_play_3_minutes_10_times,
        achievement_balloon_game_play_3_minutes_20_times,
        achievement_part_time_play_10_times,
        achievement_part_time_play_20_times,
        achievement_part_time_play_40_times,
        achievement_highest_level_mushroom_3lv,
        achievement_highest_level_mushroom_6lv,
        achievement_highest_level_mushroom_9lv,
        achievement_mushroom_5_collections,
        achievement_mushroom_10_collections,
        achievement_mushroom_15_collections,
        achievement_bacteria_research_10,
        achievement_bacteria_research_20,
        achievement_bacteria_research_30,
        achievement_grow_15_mushrooms,
        achievement_grow_30_mushrooms,
        achievement_grow_45_mushrooms,
        achievement_1
    }

    /// <summary>
    /// Creates the instance on the first get, without a lock.
    /// </summary>
    public static cGoogldPlayService Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new cGoogldPlayService();
            }
            return _inst;
        }
    }

    public void _UnlockAchievement(_eGoogldAch ach)
    {
        // ToString on an enum gives the member's name, for example achievement_1 for the last one.
        // The null callback means the result of the report is not observed here.
        Social.ReportProgress(ach.ToString(), 100.0, null);
    }

    private static cGoogldPlayService _inst = null;
}
