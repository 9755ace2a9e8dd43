/*
 * Swaps the opener screen named by openBack for the settings panel, and swaps back again on Back.
 */
using UnityEngine;

public class SettingScript : MonoBehaviour
{
    public static SettingScript Instance;
    /// <summary>
    /// Back reads it afresh, so changing it while settings are open changes where Back returns.
    /// </summary>
    public static CommonScript.SettingOpenBack openBack;
    public GameObject SettingPanel;

    void Awake()
    {
        Instance = this;
    }

    public void ShowSettingUI()
    {
        OpenerPanel()?.SetActive(false);
        SettingPanel.SetActive(true);
    }

    public void Back()
    {
        CommonScript.Instance.ButtonClickSound();
        SettingPanel.SetActive(false);
        OpenerPanel()?.SetActive(true);
    }

    /// <summary>
    /// Any other value gives null, so no screen is hidden or reshown.
    /// </summary>
    GameObject OpenerPanel() => openBack switch
    {
        CommonScript.SettingOpenBack.Home => HomeScript.Instance.HomePanel,
        CommonScript.SettingOpenBack.Pause => PauseScript.Instance.PausePanel,
        CommonScript.SettingOpenBack.GameOver => GameoverScript.Instance.GameoverPanel,
        _ => null
    };
}
