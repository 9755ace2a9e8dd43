using UnityEngine;

public class SettingScript : MonoBehaviour
{
    public static SettingScript Instance;
    public static CommonScript.SettingOpenBack isPauseOpen;
    public GameObject SettingPanel;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Settings stand in place of the screen that opened them.
    /// </summary>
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

    GameObject OpenerPanel()
    {
        switch (isPauseOpen)
        {
            case CommonScript.SettingOpenBack.Home: return HomeScript.Instance.HomePanel;
            case CommonScript.SettingOpenBack.Pause: return PauseScript.Instance.PausePanel;
            case CommonScript.SettingOpenBack.GameOver: return GameoverScript.Instance.GameoverPanel;
            default: return null;
        }
    }
}
