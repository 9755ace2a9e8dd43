using System.Collections.Generic;
using UnityEngine;

public class MissonConfig : MonoBehaviour
{
    public static MissonConfig Instance;

    public class CharInfo
    {
        public string Character;
        public int Index;
    }
    public static List<CharInfo> charInfo = new List<CharInfo>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// One entry for each character model, in the order of GameManager.Character3D.
    /// </summary>
    public void StartMisson()
    {
        charInfo = new List<CharInfo>();
        GameObject[] models = GameManager.Instance.Character3D;
        for (int i = 0; i < models.Length; i++)
        {
            charInfo.Add(new CharInfo { Character = models[i].name, Index = i });
        }
    }
}
