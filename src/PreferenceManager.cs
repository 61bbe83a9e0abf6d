using UnityEngine;

public static class PreferenceManager
{
    /// <summary>
    /// Adds to the coins kept in PlayerPrefs.
    /// </summary>
    public static void addCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + coins);
    }
}
