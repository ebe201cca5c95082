// A plain stand-in for the ad service: no ads are shown. Only the members that the pages call.
using UnityEngine;

public class AdManager : MonoBehaviour {
	public static AdManager instance;

	public enum PageType { LC }
	public delegate void RewardVideoCallback (bool result);

	// Whether the viewer watches a reward video to the end; whoever stands in for the viewer sets it.
	public bool watchesVideoToEnd;

	void Awake () {
		instance = this;
	}

	public void RunActions (PageType page, int level, int score) {
		Debug.Log("Ads: " + page + " page, level " + level + ", score " + score);
	}

	public void ShowRewardVideoWithCallback (RewardVideoCallback callback) {
		callback(watchesVideoToEnd);
	}

	public void ShowToast (string message) {
		Debug.Log("Toast: " + message);
	}
}
