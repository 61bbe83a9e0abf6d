using UnityEngine;
using System;

/// <summary>
/// The workshop's timers, each the UTC time at which it ends, and what the player owns, kept in
/// PlayerPrefs. An unset timer reads as now; an unset flag as not owned.
/// </summary>
public static class TimerPreference
{
    public static DateTime HeliBuy { get { return read("HeliBuy"); } }
    public static DateTime BombBuy { get { return read("BombBuy"); } }
    public static DateTime MissleBuy { get { return read("MissleBuy"); } }
    public static DateTime MissleUpgrade { get { return read("MissleUpgrade"); } }
    public static DateTime CannonBuy { get { return read("CannonBuy"); } }
    public static DateTime CannonUpgrade { get { return read("CannonUpgrade"); } }

    public static bool CanUseMissle(int index)
    {
        return PlayerPrefs.GetInt("Missle" + index) == 1;
    }

    public static bool CanUseCannon(int index)
    {
        return PlayerPrefs.GetInt("Cannon" + index) == 1;
    }

    // Kept as UTC ticks.
    private static DateTime read(string key)
    {
        string ticks = PlayerPrefs.GetString(key);
        return ticks == "" ? DateTime.UtcNow : new DateTime(long.Parse(ticks), DateTimeKind.Utc);
    }
}
