/*
 * Holds the advertising hooks: show requests, callbacks for reward, banner, interstitial and icon
 * ads, and a saved counter. Every callback except actionForSdkRewardDidGiven does nothing or only
 * logs. That one calls ShowVedioAdComplete. ShowVedioAdComplete passes the reward to whichever
 * reward-capable panel is on top of the UIManager stack and records an analytics event. The show
 * methods all return false, and ShowVedioAd opens the no-ad tip panel instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set in each Awake, so the AdsManager reached through it is the one that woke most recently.
    /// </summary>
    public static AdsManager Instance;
    private const string TIMES_AFTER_INSERT_AD = "TIMES_AFTER_INSERT_AD";
    public int playInsertAdOffTime = 3;
    /// <summary>
    /// Saved in PlayerPrefs under TIMES_AFTER_INSERT_AD so it survives restarts; it reads 0 until
    /// first set.
    /// </summary>
    public int TimesAfterLastInsert
    {
        get { return PlayerPrefs.GetInt(TIMES_AFTER_INSERT_AD, 0); }
        set { PlayerPrefs.SetInt(TIMES_AFTER_INSERT_AD, value); }
    }

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {

    }


    //初始化广告
    public void InitAdvertise()
    {

    }

    //激励视频广告回调
    private void actionForSdkRewardDidOpen(string placeId, string msg)
    {
    }

    private void actionForSdkRewardDidClick(string placeId, string msg)
    {
    }

    private void actionForSdkRewardDidClose(string placeId, string msg)
    {
    }

    /// <summary>
    /// The only callback that changes game state: it grants the reward through ShowVedioAdComplete
    /// and ignores placeId and msg.
    /// </summary>
    private void actionForSdkRewardDidGiven(string placeId, string msg)
    {
        ShowVedioAdComplete();
    }

    private void actionForSdkRewardDidAbandon(string placeId, string msg)
    {
    }


    private void actionForSdkBannerRemove(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkBannerRemove Callback at: " + placeId);
    }

    private void actionForSdkBannerDidClick(string placeId, string msg)
    {
    }

    private void actionForSdkBannerDidShow(string placeId, string msg)
    {
        Debug.Log("===> actionForSdkBannerDidShow Callback at: " + placeId);
    }

    private void actionForSdkInitFinish(bool result, string msg)
    {
        Debug.Log("===> actionForSdkInitFinish Callback r: " + result + ", msg: " + msg);
    }

    //切入广告回调
    private void actionForInterstitialDidShow(string placeId, string msg)
    {
    }

    private void actionForInterstitialDidClick(string placeId, string msg)
    {
    }

    private void actionForInterstitialDidClose(string placeId, string msg)
    {
    }

    private void actionForIconAdLoadSuccess(string placeId, string msg)
    {
        Debug.Log("===> actionForIconAdLoadSuccess Callback at:" + placeId);
    }
    private void actionForIconAdLoadFail(string placeId, string msg)
    {
        Debug.Log("===> actionForIconAdLoadFail Callback at:" + placeId);
    }
    private void actionForIconAdDidShow(string placeId, string msg)
    {
        Debug.Log("===> actionForIconAdDidShow Callback at:" + placeId);
    }
    private void actionForIconAdDidClick(string placeId, string msg)
    {
        Debug.Log("===> actionForIconAdDidClick Callback at:" + placeId);
    }

    private void actionForIntsLoadFail(string placeId, string msg)
    {
    }

    private void actionForIntsLoadSuccess(string placeId, string msg)
    {
    }


    private void actionForRewardLoadFail(string placeId, string msg)
    {
    }

    private void actionForRewardLoadSuccess(string placeId, string msg)
    {
    }

    public bool ShowInsertAd()
    {
        return false;
    }

    public bool ShowInsertAdWithTip()
    {
        return false;
    }

    public bool CheckShowInsertOverGame(string checkValue)
    {
        return false;
    }

    /// <summary>
    /// Returns false after pushing the UI_NO_AD_TIP panel; UIManager refuses that panel while one
    /// is already open, so repeated calls do not stack copies.
    /// </summary>
    public bool ShowVedioAd()
    {
        UIManager.Instance.CreateUI(UIType.UI_NO_AD_TIP);
        return false;
    }

    /// <summary>
    /// Assumes the panel that asked for the video is still on top of the UI stack. Example: with
    /// the game-over panel on top, GameOverPanel.ShowVedioComplete runs and a TK_PLAY_VEDIO_AD
    /// event is sent with "UI_GAME_OVER_PANEL". With an empty stack nothing happens.
    /// </summary>
    public void ShowVedioAdComplete()
    {
        UIClass ui = UIManager.Instance.PeekUi();
        var vediSucc = true;
        if (ui != null)
        {
            var uiType = ui.type;
            switch (uiType)
            {
                case UIType.UI_SHOP_PANEL:
                    ShopPanel shopPanel = UIManager.Instance.PeekUi().obj.GetComponent<ShopPanel>();
                    shopPanel.ShowVedioAdComplete();
                    break;
                case UIType.UI_GAME_OVER_PANEL:
                    GameOverPanel gameOverPanel = UIManager.Instance.PeekUi().obj.GetComponent<GameOverPanel>();
                    gameOverPanel.ShowVedioComplete();
                    break;
                case UIType.UI_COMPLETE_PANEL:
                    CompletePanel completePanel = UIManager.Instance.PeekUi().obj.GetComponent<CompletePanel>();
                    completePanel.ShowVedioComplete();
                    break;
                // Any other panel on top gets no reward and no event.
                default:
                    vediSucc = false;
                    break;
            }

            if (vediSucc)
            {
                TalkingDataTools.Instance.TkEvent("TK_PLAY_VEDIO_AD", uiType.ToString());
            }
        }
    }
}
