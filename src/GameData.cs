using UnityEngine;

public class GameData  
{
	static private int _gCnt = 0;

	public static int gold
    {
        get
        {
            // This total lives under GoldAmount, separate from the gold_coins key that Fish and
            // GameManager use.
            if (!PlayerPrefs.HasKey("GoldAmount"))
            {
                return 0;
            }

            return PlayerPrefs.GetInt("GoldAmount");
        }
    }

	public static void AddCoins(int amount)
    {
		PlayerPrefs.SetInt("GoldAmount", gold + amount);
    }

    public static void EnableCoinsBoost()
    {
        PlayerPrefs.SetInt("coins_boost", 1);
    }

    public static bool IsBoostPurchased
    {
        get
        {
            // True whenever the key exists, whatever value it holds.
            if (!PlayerPrefs.HasKey("coins_boost"))
            {
                return false;
            }

            return true;
        }
    }
}
