using UnityEngine;

public class LevelselectionPage : MonoBehaviour {
	// The level being played, from 1.
	public static int CurrentLevel = 1;
}
