/*
 * Shows the stored coin count in CoinsText on Start and on each UpdateCoins call; Obj is the last
 * awakened instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateMyCoins : MonoBehaviour {
	public static UpdateMyCoins Obj;

	public Text CoinsText;

	void Awake () {
		Obj = this;
	}

	void Start () {
		UpdateCoins();
	}

	public void UpdateCoins () {
		CoinsText.text = PlayerPrefs.GetInt(StoreManager.COINS).ToString();
	}
}
