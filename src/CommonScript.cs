/*
 * Handles the UI button actions shared across screens. Most handlers first play the click sound
 * through ButtonClickSound, then open a link, send a request through MobileNativeRequest, start a
 * purchase, or reset scene objects. Home, Restart and Resume pair GameManager state changes with
 * the panels of PlayingScirpt, PauseScript and GameoverScript. Home and Restart also move the
 * player and main camera back to the start positions stored by PlayerController and
 * CameraController. Persistent values go through DatabaseScript, keyed by PhoenixDatabaseKey, and
 * IsPhoenixPopLoadSec writes defaults on its first call so later calls compare against the same
 * stored values.
 */
using UnityEngine;
using System;
using AlneZo;

public class CommonScript : MonoBehaviour
{
    [SerializeField]
   public static CommonScript Instance;

    /// <summary>
    /// Passed to Setting and stored in SettingScript.openBack to name the screen the settings UI
    /// was opened from.
    /// </summary>
    public enum SettingOpenBack { Home,Pause,GameOver,None}

    private void Awake()
    {
        Instance = this;
    }

    #region Button Click
    public void Facebook()
    {
        ButtonClickSound();
        // Android uses the app link only when the Facebook package is found, and editors always
        // use the page link. Every other platform goes to the iOS branch, which opens the page
        // link because CheckiOSFacebookInstalled returns false.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (CheckAndroidFacebookInstalled())
            {
                Application.OpenURL(PlayerManagment.FbAppAndroidId);
            }
            else
            {
                Application.OpenURL(PlayerManagment.FacebookPageLink);
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.OSXEditor)
        {
            Application.OpenURL(PlayerManagment.FacebookPageLink);
        }
        else
        {
            if (CheckiOSFacebookInstalled())
            {
                Application.OpenURL(PlayerManagment.FbAppiOSId);
            }
            else
            {
                Application.OpenURL(PlayerManagment.FacebookPageLink);
            }

        }
    }

    /// <summary>
    /// Reaches the Android PackageManager through the current Unity activity and walks every
    /// installed package, returning true on the first packageName whose CompareTo against the
    /// bundle id gives 0. This needs the Java runtime, so it is only called from the Android
    /// branch.
    /// </summary>
    bool CheckAndroidFacebookInstalled()
    {
        string bundleID = "com.facebook.katana";
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject packages = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
        int count = packages.Call<int>("size");

        for (int i = 0; i < count; i++)
        {
            AndroidJavaObject androidJavaObject = packages.Call<AndroidJavaObject>("get", i);
            string packageName = androidJavaObject.Get<string>("packageName");

            if (packageName.CompareTo(bundleID) == 0)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Returns false unconditionally.
    /// </summary>
    public static bool CheckiOSFacebookInstalled()
    {
        return false;
    }

    public void MoreGames()
    {
        ButtonClickSound();
        MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.MoreGamesShow);
    }

    public void ActivateAdblock()
    {
        ButtonClickSound();
        string ads = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KIsAdsShow);
        // The stored flag is compared after ToUpper, so "false" in any case means already
        // activated, and any other value leads to the activate request.
        if (ads.ToUpper() == "FALSE")
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.AdblockAlreadyActivate);
        }
        else
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.AdblockActivate);
        }
    }

    public void RestorePurchase()
    {
        ButtonClickSound();
        PhoenixIAPManager.Instance.RestorePurchases();
    }

    public void RateUs()
    {
        ButtonClickSound();
        MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.RatingButton);
    }

    public void Tutorial()
    {
    }

    public void LeaderBoard()
    {
        ButtonClickSound();
    }

    public void SetLeaderBoard(PlayerManagment.LeaderBoardNames LeaderName)
    {
      
        PlayerManagment.LeaderboardName = LeaderName.ToString();
    }

    public void Achievement()
    {
        ButtonClickSound();
    }

    public void Setting(SettingOpenBack oBack)
    {
        ButtonClickSound();
        // openBack is assigned before ShowSettingUI runs, so that call can read it.
        SettingScript.openBack = oBack;
        SettingScript.Instance.ShowSettingUI();
    }

    public void WatchVideoAndEarn()
    {
        ButtonClickSound();
    }
    public void WatchVideoAndRevivePlayer()
    {
        ButtonClickSound();
    }


    /// <summary>
    /// Prepare puts the game in a non-playing state, so PlayerController's FixedUpdate freezes the
    /// rigidbody before the player is moved back to PlayerStartPos.
    /// </summary>
    public void Home()
    {
        ButtonClickSound();
        PlayingScirpt.Instance.PlayingPanel.SetActive(false);
        PlayingScirpt.Instance.PauseBtn.SetActive(false);
        PauseScript.Instance.PausePanel.SetActive(false);
        ObstacleManager.Instance.ClearObstacles();
        GameManager.Instance.Prepare();
        HomeScript.Instance.ShowHomeUI();
        GameManager.Instance.Player.transform.position = PlayerController.PlayerStartPos;
        Camera.main.transform.position = CameraController.CamStartPos;
        ObstacleManager.yPosition = 0f;
    }

    public void Restart()
    {
        ButtonClickSound();
        // The revive counter goes back to 1, as it does in GameManager.GameOver. The player is
        // reactivated and returned to its start position after the old obstacles are cleared.
        // StartObstacle runs last, after the state is Playing and ObstacleManager.yPosition is 0.
        PlayerManagment.RevivePlayerCounter = 1;
        GameoverScript.Instance.GameoverPanel.SetActive(false);
        ScoreManager.Instance.Reset();
        GameManager.Instance.Playing();
        GameManager.Instance.Player.SetActive(true);
        ObstacleManager.Instance.ClearObstacles();
        PlayingScirpt.Instance.ShowPlayingUI();
        PauseScript.Instance.PausePanel.SetActive(false);
        GameManager.Instance.Player.transform.position = PlayerController.PlayerStartPos;
        Camera.main.transform.position = CameraController.CamStartPos;
        ObstacleManager.yPosition = 0f;
        ObstacleManager.Instance.StartObstacle();
    }

    /// <summary>
    /// Resume plays no click sound and resets nothing; it only restores the pause button, hides the
    /// pause panel and returns the state to Playing.
    /// </summary>
    public void Resume()
    {
        PlayingScirpt.Instance.PauseBtn.SetActive(true);
        PauseScript.Instance.PausePanel.SetActive(false);
        GameManager.Instance.Playing();
    }

    public void TapToShare()
    {
        ButtonClickSound();
        ShareUIController.Instance.Share();
    }
    public void UnlockAll()
    {
        ButtonClickSound();
        string isUnlockAll = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KIsUnlockAllObject);
        // Any non-empty stored value counts as already unlocked, so the purchase only starts when
        // the key is empty.
        if (isUnlockAll != string.Empty)
        {
            MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.UnlockAlready);
            return;
        }
        PhoenixIAPSystem.Instance.PurchaseButton(PhoenixIAPSystem.TypePurchase.UnlockAll);
    }

    public void Unlock()
    {
        ButtonClickSound();
        MobileNativeRequest.NativeRequest(PopUpButtonSript.BtnCondition.CharacterUnlock, true);
    }
    #endregion
    #region Play sound
    public  void ButtonClickSound()
    {
        SoundManager.Instance.PlaySound(SoundManager.Instance.button);
    }
    #endregion
    #region Additional Function
    /// <summary>
    /// On the first call, the install time is stored as a DateTime tick count and the threshold is
    /// stored as "604800" seconds. The method returns true once the seconds elapsed since install
    /// reach the threshold. For example, an install 700000 seconds ago returns true with the
    /// default, while the very first call sees about 0 seconds and returns false.
    /// </summary>
    public bool IsPhoenixPopLoadSec()
    {
        string installedTime = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime);
        if (installedTime == string.Empty)
        {
            installedTime = DateTime.Now.Ticks.ToString();
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, installedTime, true);
        }
        // Convert.ToInt64 throws if the stored value is not numeric.
        DateTime date = new DateTime(Convert.ToInt64(installedTime));

        string skipSeconds = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec);
        if (skipSeconds == string.Empty)
        {
            skipSeconds = "604800";
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec, skipSeconds, true);
        }

        if (DateTime.Now.Subtract(date).TotalSeconds >= Convert.ToDouble(skipSeconds))
        {
            return true;
        }
        return false;
    }
    #endregion
    /// <summary>
    /// Builds an ACTION_SEND text/plain intent carrying PlayerManagment.shareMsgAndroid and starts
    /// it from the current Unity activity. The using blocks dispose the Java references returned by
    /// each builder call. It does nothing on other platforms.
    /// </summary>
    public void ShareMessage()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent"))
            using (AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent"))
            {
                using (intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"))) { }
                using (intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), PlayerManagment.shareMsgAndroid)) { }
                using (intentObject.Call<AndroidJavaObject>("setType", "text/plain")) { }
                using (AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject ca = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    ca.Call("startActivity", intentObject);
            }
        }
    }
}
