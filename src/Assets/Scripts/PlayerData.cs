/*
 * Wraps Unity PlayerPrefs as a static store for the player's saved progress: coins, cash,
 * generator energy, the state of each ability level, the stone attached to each ability, the
 * current mission, mission ratings and states, stone counts and the last selected leveling
 * category. Each setter writes one key and calls PlayerPrefs.Save at once, so a value is on disk
 * before the next change. Enum values are stored as their names and read back with Enum.Parse. A
 * missing key reads as an empty string, the parse throws, and the getter returns a fixed default
 * instead. Numeric getters return PlayerPrefs' zero default for keys never written.
 */
using UnityEngine;
using System;

public class PlayerData
{
    /// <summary>
    /// Static flag shared across scenes; nothing in this class reads or changes it after its
    /// initial false.
    /// </summary>
    public static bool backToShop = false;

    public static float GetCoins()
    {
        // Returns 0 when the key has never been written, so a new player starts with no coins.
        return PlayerPrefs.GetFloat("Coins");
    }

    public static void SetCoins(float val)
    {
        PlayerPrefs.SetFloat("Coins", val);
        PlayerPrefs.Save();
    }

    public static float GetCash()
    {
        return PlayerPrefs.GetFloat("Cash");
    }

    public static void SetCash(float val)
    {
        PlayerPrefs.SetFloat("Cash", val);
        PlayerPrefs.Save();
    }

    public static float GetGeneratorEnergy()
    {
        return PlayerPrefs.GetFloat("GeneratorEnergy");
    }

    public static void SetGeneratorEnergy(float val)
    {
        PlayerPrefs.SetFloat("GeneratorEnergy", val);
        PlayerPrefs.Save();
    }

    public static ShopItem.State GetAbilityState(
        ShopItem.Type abilityType, ShopItem.Level level)
    {
        // Inactive is the answer for any level with no saved entry or an entry that no longer
        // parses.
        ShopItem.State res = ShopItem.State.Inactive;
        try
        {
            // Both enum names are joined into the key, e.g. Ability_MachineGun1_Level_Level2, so
            // every ability level keeps its own saved state.
            string s = PlayerPrefs.GetString("Ability_" + abilityType.ToString() + "_Level_"
                + level.ToString());
            res = (ShopItem.State)Enum.Parse(typeof(ShopItem.State), s);
        }
        catch (Exception e)
        {
            // An empty or unknown name makes Enum.Parse throw, and the catch turns that into
            // Inactive.
            res = ShopItem.State.Inactive;
        }
        return res;
    }

    public static void SetAbilityState(ShopItem.Type abilityType, ShopItem.Level level,
        ShopItem.State state)
    {
        // Saved as the enum name so GetAbilityState can parse it back; after a State member is
        // renamed, old saved values parse to nothing and read as Inactive.
        PlayerPrefs.SetString("Ability_" + abilityType.ToString() + "_Level_"
                + level.ToString(), state.ToString());
        PlayerPrefs.Save();
    }

    public static LevelInfo.Mission GetCurrentMission()
    {
        // First mission is used when nothing is saved or the saved name does not parse.
        LevelInfo.Mission res = LevelInfo.Mission.level0_1;
        try
        {
            string s = PlayerPrefs.GetString("CurrentMission");
            res = (LevelInfo.Mission)Enum.Parse(typeof(LevelInfo.Mission), s);
        }
        catch (Exception e)
        {
            res = LevelInfo.Mission.level0_1;
        }
        return res;
    }

    public static void SetCurrentMission(LevelInfo.Mission val)
    {
        PlayerPrefs.SetString("CurrentMission", val.ToString());
        PlayerPrefs.Save();
    }

    public static LevelInfo.Rating GetMissionRating(LevelInfo.Mission mission)
    {
        LevelInfo.Rating res = LevelInfo.Rating.None;
        try
        {
            // Key per mission, e.g. Mission_level0_1_Rating.
            string s = PlayerPrefs.GetString("Mission_" + mission.ToString() + "_Rating");
            res = (LevelInfo.Rating)Enum.Parse(typeof(LevelInfo.Rating), s);
        }
        catch (Exception e)
        {
            res = LevelInfo.Rating.None;
        }
        return res;
    }

    public static void SetMissionRating(LevelInfo.Mission mission, LevelInfo.Rating rating)
    {
        PlayerPrefs.SetString("Mission_" + mission.ToString() + "_Rating", rating.ToString());
        PlayerPrefs.Save();
    }

    public static LevelInfo.State GetMissionState(LevelInfo.Mission mission)
    {
        // Missions with no saved state read as Incomplete.
        LevelInfo.State res = LevelInfo.State.Incomplete;
        try
        {
            string s = PlayerPrefs.GetString("Mission_" + mission.ToString() + "_State");
            res = (LevelInfo.State)Enum.Parse(typeof(LevelInfo.State), s);
        }
        catch (Exception e)
        {
            res = LevelInfo.State.Incomplete;
        }
        return res;
    }

    public static void SetMissionState(LevelInfo.Mission mission, LevelInfo.State state)
    {
        PlayerPrefs.SetString("Mission_" + mission.ToString() + "_State", state.ToString());
        PlayerPrefs.Save();
    }

    public static int GetStoneCount(StoneItem.Type type)
    {
        // Stored as a plain int; a stone type never bought reads as 0.
        return PlayerPrefs.GetInt("Stone_" + type.ToString() + "_Count");
    }

    public static void SetStoneCount(StoneItem.Type type, int val)
    {
        PlayerPrefs.SetInt("Stone_" + type.ToString() + "_Count", val);
        PlayerPrefs.Save();
    }

    public static StoneItem.Type GetAbilityStone(ShopItem.Type type)
    {
        // None means no stone is attached; it is also returned when the key is absent or
        // unparsable.
        StoneItem.Type res = StoneItem.Type.None;
        try
        {
            string s = PlayerPrefs.GetString("Ability_" + type.ToString() + "_Stone");
            res = (StoneItem.Type)Enum.Parse(typeof(StoneItem.Type), s);
        }
        catch (Exception e)
        {
            res = StoneItem.Type.None;
        }
        return res;
    }

    public static void SetAbilityStone(ShopItem.Type type, StoneItem.Type stoneType)
    {
        PlayerPrefs.SetString("Ability_" + type.ToString() + "_Stone", stoneType.ToString());
        PlayerPrefs.Save();
    }

    public static LevelingCategoryPanel.Type GetLevelingCategoryType()
    {
        // MachineGuns is the category shown when none has been saved yet.
        LevelingCategoryPanel.Type res = LevelingCategoryPanel.Type.MachineGuns;
        try
        {
            string s = PlayerPrefs.GetString("CurrentLevelingCategoryPanel");
            res = (LevelingCategoryPanel.Type)Enum.Parse(typeof(LevelingCategoryPanel.Type), s);
        }
        catch (Exception e)
        {
            res = LevelingCategoryPanel.Type.MachineGuns;
        }
        return res;
    }

    public static void SetLevelingCategoryType(LevelingCategoryPanel.Type type)
    {
        PlayerPrefs.SetString("CurrentLevelingCategoryPanel", type.ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Counters for the mission being played, kept only in memory; no method here saves them.
    /// </summary>
    public static float money;
    public static float bulletsCount;
    public static float bulletsCost;
    public static int zombiesKill;
    public static float zombiesCost;

    /// <summary>
    /// Called at mission start: money starts from the saved coin balance, and every other counter
    /// goes back to zero.
    /// </summary>
    public static void InitializeMissionCounters()
    {
        money = GetCoins();
        bulletsCount = 0;
        bulletsCost = 0;
        zombiesKill = 0;
        zombiesCost = 0;
    }
}
