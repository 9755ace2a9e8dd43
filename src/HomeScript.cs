using UnityEngine;

public class HomeScript : MonoBehaviour
{
    public static HomeScript Instance;
    public GameObject HomePanel;

    void Awake()
    {
        Instance = this;
    }

    // Home is also the game-over screen's button, so that panel is hidden here.
    public void ShowHomeUI()
    {
        HomePanel.SetActive(true);
        GameoverScript.Instance.GameoverPanel.SetActive(false);
    }
}
