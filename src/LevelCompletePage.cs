/*
 * Shows the end-of-level results panel, turns kills, headshots and level number into a score, and
 * awards that score as coins. It also unlocks the next level and offers extra coins for watching a
 * rewarded video. Open fills and shows the panel, and Next leaves for the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelCompletePage : MonoBehaviour
{
    public Text TotalKills;
    public Text Headshots;
    public Text Levelscore;
    public Text TotalScore;

    static AdManager.RewardVideoCallback kk = null;

    void Start()
    {

    }

    public void Open()
    {
        gameObject.SetActive(true);
        
        int totalKillsBonus = (int)GameManager.TargetCount * 500;
        // Each kill is worth 500, so 4 targets shows "4 X 500" above 2000.
        TotalKills.text = GameManager.TargetCount + " X 500" + '\n' + totalKillsBonus;

        int headShotBonus = (int)GameManager.HeadCount * 500;
        Headshots.text = GameManager.HeadCount + " X 500" + '\n' + headShotBonus;

        // The level bonus scales with the level number, so level 3 gives 1500.
        int score = LevelselectionPage.CurrentLevel * 500;
        Levelscore.text = score.ToString();

        int totalScore = totalKillsBonus + headShotBonus + score;
        TotalScore.text = totalScore.ToString();

        StoreManager.ADDCOINS(totalScore);

        // This only ever raises the stored unlock value, so replaying an earlier level never
        // lowers it.
        if (LevelselectionPage.CurrentLevel >= PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK))
        {
            PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, LevelselectionPage.CurrentLevel + 1);
        }

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LC, LevelselectionPage.CurrentLevel, totalScore);
        }
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Next()
    {
        GameManager.instance.ShowLoadingPage();

        SceneManager.LoadScene("Menu");
    }

    public void WatchVideo()
    {
        if (AdManager.instance)
        {
            AdManager.instance.ShowRewardVideoWithCallback((bool result) =>
            {
                // Coins are granted only when the callback reports success.
                if (result)
                {
                    StoreManager.ADDCOINS(1000);
                    if (UpdateMyCoins.Obj) { UpdateMyCoins.Obj.UpdateCoins(); }
                    AdManager.instance.ShowToast("1000 Coins Added..");
                }
            });
        }

    }



    void Update()
    {

    }
}
