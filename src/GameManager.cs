/*
 * Holds the game state and the index of the active character. The GameState setter raises the
 * static GameStateChanged event, with the new state first, only when the value actually changes.
 * Each public state method pairs that change with SoundManager.SetMixer, true for Revive and Pause
 * and false otherwise. Playing shows the playing panel and pause button, and Revive hides them.
 * Start sets the frame rate, moves to Prepare, and resolves the active character from the stored
 * player name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using AlneZo;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    public static GameManager Instance;

    public GameObject Player;
    public GameObject[] Character3D;
    public int CurrentActivePlayerInd ;

    public int FrameRate=60;

    /// <summary>
    /// Starts with an empty delegate, so the setter can invoke it without a null check when nothing
    /// has subscribed.
    /// </summary>
    public static event Action<GameState, GameState> GameStateChanged = delegate { };

    /// <summary>
    /// Because the initial value is Playing, the Prepare assignment in Start is a real change and
    /// fires the event.
    /// </summary>
    private GameState _gameState = GameState.Playing;
    public GameState GameState
    {
        get { return _gameState; }
        private set
        {
            if (value != _gameState)
            {
                GameState oldGameState = _gameState;
                _gameState = value;

                GameStateChanged(_gameState, oldGameState);
            }
        }
    }

    void Awake()
    {
        Instance = this;
    }


    void Start()
    {
        Application.targetFrameRate = FrameRate;
        GameState = GameState.Prepare;
        ChangeTheme();
    }

    public void GameOver()
    {
        GameState = GameState.GameOver;
        PlayerManagment.RevivePlayerCounter = 1;
        SoundManager.Instance.SetMixer(false);
        // The state is already GameOver, so the player is frozen before the game-over UI appears
        // 0.1 seconds later.
        StartCoroutine(DelayGameover());
    }
    IEnumerator DelayGameover()
    {
        yield return new WaitForSeconds(0.1f);
        GameoverScript.Instance.ShowGameoverUI();
    }

    public void Revive()
    {

        PlayingScirpt.Instance.PlayingPanel.SetActive(false);
        PlayingScirpt.Instance.PauseBtn.SetActive(false);
        GameState = GameState.Revive;
        SoundManager.Instance.SetMixer(true);
    }

    public void Playing()
    {
        PlayingScirpt.Instance.PlayingPanel.SetActive(true);
        PlayingScirpt.Instance.PauseBtn.SetActive(true);
        GameState = GameState.Playing;
        SoundManager.Instance.SetMixer(false);
    }

    public void Prepare()
    {
        GameState = GameState.Prepare;
        SoundManager.Instance.SetMixer(false);
    }

    public void Pause()
    {
        GameState = GameState.Paused;
        SoundManager.Instance.SetMixer(true);
    }

    void OnApplicationPause(bool pause)
    {
        if (pause && GameState == GameState.Playing)
        {
        }
    }

    public void ChangeTheme()
    {

        MissonConfig.Instance.StartMisson();

        string nm = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KActivePlayer);
        // An empty stored name falls back to the first charInfo entry, and a name that matches no
        // entry gives index 0. The index comes from the entry's Index field, not its position in
        // the list.
        if (nm == string.Empty)
        {
            nm = MissonConfig.charInfo[0].Character.ToString();
        }

        var matches = MissonConfig.charInfo.Where(a => a.Character.ToString() == nm).ToList();
        if (matches.Count() > 0)
        {
            CurrentActivePlayerInd = matches.First().Index;
        }
        else
        {
            CurrentActivePlayerInd = 0;
        }
        CharacterScript.Instance.CharacterSelect();

    }

}
public enum GameState
{
    Prepare,
    Playing,
    Paused,
    GameOver,
    Revive
}
