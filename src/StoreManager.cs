/*
 * Names the coin and level-unlock PlayerPrefs keys; ADDCOINS adds to the stored coins.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	public const string LEVELS_UNLOCK = "LevelsUnlock";
	public const string COINS = "Coins";

	public static void ADDCOINS (int coins) {
		PlayerPrefs.SetInt(COINS, PlayerPrefs.GetInt(COINS) + coins);
	}
}
