/*
 * Static helpers over PlayerPrefs. gold reads gold_coins, or 0 when the key is absent, AddCoins
 * stores gold plus amount, EnableCoinsBoost sets coins_boost, and IsBoostPurchased is true
 * whenever that key exists, whatever its value.
 */
using UnityEngine;

public class GameData  
{
	static private int _gCnt = 0;

	public static int gold
    {
        get
        {
            if (!PlayerPrefs.HasKey("gold_coins"))
            {
                return 0;
            }

            return PlayerPrefs.GetInt("gold_coins");
        }
    }

	public static void AddCoins(int amount)
    {
		PlayerPrefs.SetInt("gold_coins", gold + amount);
    }

    public static void EnableCoinsBoost()
    {
        PlayerPrefs.SetInt("coins_boost", 1);
    }

    public static bool IsBoostPurchased
    {
        get
        {
            if (!PlayerPrefs.HasKey("coins_boost"))
            {
                return false;
            }

            return true;
        }
    }
}
