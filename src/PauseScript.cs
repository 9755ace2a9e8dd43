/*
 * Pause plays the click sound, hides the pause button, shows the pause panel and then hands the
 * pause itself to GameManager.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    public static PauseScript Instance;
    public GameObject PausePanel;

    void Awake()
    {
        Instance = this;
    }

    // The pause button's handler; CommonScript.Resume undoes it.
    public void Pause()
    {
        CommonScript.Instance.ButtonClickSound();
        PlayingScirpt.Instance.PauseBtn.SetActive(false);
        PausePanel.SetActive(true);
        GameManager.Instance.Pause();
    }
}
