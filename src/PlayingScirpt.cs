using UnityEngine;

public class PlayingScirpt : MonoBehaviour
{
    public static PlayingScirpt Instance;
    public GameObject PlayingPanel;
    public GameObject PauseBtn;

    void Awake()
    {
        Instance = this;
    }

    // Restart is also the home screen's play button, so the home panel is hidden here.
    public void ShowPlayingUI()
    {
        PlayingPanel.SetActive(true);
        PauseBtn.SetActive(true);
        HomeScript.Instance.HomePanel.SetActive(false);
    }
}
