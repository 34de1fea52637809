/*
 * A serializable save record for ad removal, level, coins and which of five characters are locked.
 * A static Instance field holds the shared copy.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

[Serializable]
public class SaveData
{
    public static SaveData Instance;
    public bool RemoveAds;
    public int Level = 1, Coins;
    public string hashOfSaveData;

    /// <summary>
    /// The default unlocks only the first character and locks the other four.
    /// </summary>
    public bool[] PlayersLocked = { false, true, true, true, true }; //5 characters

    public SaveData() { }

    public SaveData(bool ads, int levels, int coins, bool[] playersLocked)
    {
        RemoveAds = ads;
        Level = levels;
        Coins = coins;
        // This stores the caller's array itself, so later changes to that array show up here.
        PlayersLocked = playersLocked;
    }
}
