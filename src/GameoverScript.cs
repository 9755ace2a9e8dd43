/*
 * Registers itself as Instance on Awake and shows the game-over panel when asked.
 */
using UnityEngine;

public class GameoverScript : MonoBehaviour
{
    public static GameoverScript Instance;
    public GameObject GameoverPanel;

    void Awake()
    {
        Instance = this;
    }

    public void ShowGameoverUI()
    {
        GameoverPanel.SetActive(true);
    }
}
