using UnityEngine;

public class HomeScript : MonoBehaviour
{
    public static HomeScript Instance;
    public GameObject HomePanel;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Home is also the game-over screen's button, so that panel is hidden here.
    /// </summary>
    public void ShowHomeUI()
    {
        HomePanel.SetActive(true);
        GameoverScript.Instance.GameoverPanel.SetActive(false);
    }
}
