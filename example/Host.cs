// The example host, in Unity's place: builds the scene and turns typed lines into taps, physics events and clicks.
using System;
using System.Collections.Generic;
using System.Linq;
using AlneZo;
using UnityEngine;

/// <summary>
/// Keeps what Build made so Do and Status can reach it between lines.
/// </summary>
public static class Host
{
    public static GameObject Manager, Player;
    /// <summary>
    /// Panels in creation order, Home first; Status lists the active ones in this order.
    /// </summary>
    static readonly List<GameObject> panels = new List<GameObject>();

    static void Main()
    {
        Build();
        Engine.StartScene();
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null && line != "quit")
        {
            // Reflection's Invoke wraps a handler's exception, so its inner message is printed and
            // the loop goes on.
            try { Console.WriteLine(Do(line)); }
            catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); }
        }
    }

    public static void Build()
    {
        // Clearing the scene and the panel list first lets the tests call Build again without old
        // objects staying in play.
        Engine.NewScene();
        panels.Clear();
        Manager = new GameObject("GameManager");
        GameManager game = Manager.AddComponent<GameManager>();
        foreach (Type t in new[] { typeof(CommonScript), typeof(ScoreManager), typeof(MissonConfig), typeof(CharacterScript),
            typeof(ShareUIController), typeof(PhoenixIAPSystem), typeof(PhoenixIAPManager) })
            Manager.AddComponent(t);
        Manager.AddComponent<HomeScript>().HomePanel = Panel("Home");
        PlayingScirpt playing = Manager.AddComponent<PlayingScirpt>();
        playing.PlayingPanel = Panel("Playing");
        playing.PauseBtn = Panel("PauseBtn");
        Manager.AddComponent<PauseScript>().PausePanel = Panel("Pause");
        Manager.AddComponent<GameoverScript>().GameoverPanel = Panel("GameOver");
        Manager.AddComponent<SettingScript>().SettingPanel = Panel("Setting");
        panels[0].SetActive(true);

        SoundManager sound = Manager.AddComponent<SoundManager>();
        sound.MusicSource = Manager.AddComponent<AudioSource>();
        sound.EffectSource = Manager.AddComponent<AudioSource>();
        sound.button = new AudioClip { name = "button" };
        sound.PlayerTap = new AudioClip { name = "tap" };
        sound.Coin = new AudioClip { name = "coin" };
        sound.PlayerGameover = new AudioClip { name = "gameover" };

        Player = game.Player = new GameObject("Player");
        Player.AddComponent<Rigidbody>();
        PlayerController player = Player.AddComponent<PlayerController>();
        // The hold collider and both models are the player's children, so they move with it.
        player.HoldCollider = Make("HoldCollider", "Untagged", Player);
        game.Character3D = new[] { Make("Runner", "Untagged", Player), Make("Robot", "Untagged", Player) };

        // Camera.main finds the camera by this tag.
        GameObject camera = player.Camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
        camera.transform.position = new Vector3(0, 2, -10);
        new GameObject("Trail").transform.SetParent(camera.transform);

        // Obstacle template: tagged Spawn, with a CoinPoint child that holds a Coin.
        GameObject obstacle = Make("Obstacle", "Spawn", null);
        Make("Coin", "Coin", Make("CoinPoint", "CoinPoint", obstacle));
        // Once out of the scene, the template is never found by tag; only its copies are.
        Manager.AddComponent<ObstacleManager>().ObstaclePrefab = Engine.Prefab(obstacle);
    }

    static GameObject Panel(string name)
    {
        panels.Add(new GameObject(name));
        panels[^1].SetActive(false);
        return panels[^1];
    }

    /// <summary>
    /// The BoxCollider lets the coin command fetch a Collider from any made object; a null parent
    /// leaves it at the root.
    /// </summary>
    static GameObject Make(string name, string tag, GameObject parent)
    {
        var made = new GameObject(name) { tag = tag };
        made.AddComponent<BoxCollider>();
        made.transform.SetParent(parent?.transform);
        return made;
    }

    /// <summary>
    /// The object with that tag lowest on y, or null if there is none; obstacles at 5, 10 and 15
    /// give the one at 5.
    /// </summary>
    public static GameObject Lowest(string tag) =>
        GameObject.FindGameObjectsWithTag(tag).OrderBy(o => o.transform.position.y).FirstOrDefault();

    // Runs one typed line and answers with the status line.
    public static string Do(string line)
    {
        string[] words = line.Split(' ');
        if (words[0] == "tap")
        {
            // The tap lasts only through the first frame, whose end clears it, so the second frame
            // has no input.
            Input.tap = true;
            Engine.Step();
            Engine.Step();
        }
        else if (words[0] == "step")
        {
            for (int i = int.Parse(words[1]); i > 0; i--) Engine.Step();
        }
        else if (words[0] == "coin")
        {
            // The player enters the lowest point's trigger, one frame passes, and then it enters
            // the coin, which is the point's first child.
            GameObject point = Lowest("CoinPoint");
            if (point == null) return "no coin";
            Player.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
            Engine.Step();
            Player.SendMessage("OnTriggerEnter", point.transform.GetChild(0).GetComponent<Collider>());
        }
        else if (words[0] == "hit")
        {
            GameObject obstacle = Lowest("Spawn");
            if (obstacle == null) return "no obstacle";
            Player.SendMessage("OnCollisionEnter", new Collision { gameObject = obstacle });
            for (int i = 0; i < 6; i++) Engine.Step();
        }
        else
        {
            // Class.Method, or a bare CommonScript method; "Setting Home" calls
            // CommonScript.Setting.
            string[] name = words[0].Contains('.') ? words[0].Split('.') : new[] { "CommonScript", words[0] };
            Component script = Manager.GetComponent(name[0]);
            var handler = script?.GetType().GetMethod(name[1]);
            if (handler == null) return $"no handler {words[0]}";
            // Every parameter is parsed as an enum from the second word; a handler with no
            // parameters needs no second word.
            object[] args = handler.GetParameters().Select(p => Enum.Parse(p.ParameterType, words[1])).ToArray();
            object result = handler.Invoke(script, args);
            // A returned value prints on its own line, before the status line that Main prints.
            if (handler.ReturnType != typeof(void)) Console.WriteLine(result);
        }
        return Status();
    }

    /// <summary>
    /// E.g. [Playing score 0 y 0.00 v 0.00 obstacles 3 panels Playing,PauseBtn]: vertical values
    /// are given to two places, and obstacles are counted by the Spawn tag.
    /// </summary>
    static string Status()
    {
        return $"[{GameManager.Instance.GameState} score {ScoreManager.Instance.Score} y {Player.transform.position.y:0.00} " +
            $"v {Player.GetComponent<Rigidbody>().velocity.y:0.00} obstacles {GameObject.FindGameObjectsWithTag("Spawn").Length} " +
            $"panels {string.Join(",", panels.Where(p => p.activeSelf).Select(p => p.name))}]";
    }
}
