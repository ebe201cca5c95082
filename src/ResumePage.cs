/*
 * Shows a pause panel with a bar that drains on a repeating timer while the game is flagged as
 * paused. If the bar empties, or a rewarded video is cancelled, the panel closes and the level
 * fail page is shown. A finished video resumes play instead and restores health and time.
 */
using UnityEngine;
using UnityEngine.UI;


public class ResumePage : MonoBehaviour {

    public Image FillImage;
    float fillamount = 100f;

    // Use this for initialization
    void Start () {
	
	}

    public void Open()
    {
        gameObject.SetActive(true);
        fillamount = 100f; 
        CancelInvoke("StartCountDown");
        fillamount = 100f;
        // Each tick removes 0.25 of 100, so the bar empties after 400 ticks of 0.01 s. The
        // CancelInvoke before this keeps a second Open from stacking two repeats.
        InvokeRepeating("StartCountDown", 0.0f, 0.01f);
        
        GameManager.isGamepause = true;

    }

    public void Close()
    {
        gameObject.SetActive(false);
        GameManager.isGamepause = false;
        Time.timeScale = 1f;
    }

     void StartCountDown()
    {
        fillamount -= 0.25f;
        if (fillamount > 0f)
        {
            // Image.fillAmount runs from 0 to 1, so the value is divided by 100; at 50 the bar is
            // half full.
            FillImage.fillAmount = fillamount / 100;
        }
        if (fillamount <= 0f)
        {
            // The repeat is stopped before Close, so the fail page is shown once.
            CancelInvoke("StartCountDown");
            Close();
            GameManager.instance.ShowLevelFailPage();
        }

    }

    public void WatchVideoToContinue()
    {
        if(AdManager.instance)
        {
            // The callback's bool chooses the path: true resumes play, and false ends the level
            // the same way an empty bar does.
            AdManager.instance.ShowRewardVideoWithCallback((result) => {
                if (result)
                {
                    //do on reward action
                    ResumeNow();
                }
                else
                {
                    //Do on cancel watch video
                    CancelInvoke("StartCountDown");
                    Close();
                    GameManager.instance.ShowLevelFailPage();
                }
            });
        }
    }

    public void ResumeNow()
    {
        CancelInvoke("StartCountDown");
        fillamount = 100f;

        // Health below 100 is raised to 115; health of 100 or more is left as it is.
        if (GameManager.instance.PlayerHealthAmount < 100)
            GameManager.instance.PlayerHealthAmount = 115;	
        if(GameManager.isTimeUP)
        {
            // If time ran out, the level gets another 60 seconds.
            GameManager.GameTimer = 60f;
            GameManager.isTimeUP = false;
        }
        GameManager.isGamepause = false;
        Close();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
