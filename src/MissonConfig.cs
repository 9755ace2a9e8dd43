/*
 * StartMisson replaces the static charInfo list with one entry per GameManager.Character3D model,
 * holding its name and index, so repeated calls don't pile up entries.
 */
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
    public static List<CharInfo> charInfo = new();

    void Awake()
    {
        Instance = this;
    }

    public void StartMisson()
    {
        charInfo = new();
        GameObject[] models = GameManager.Instance.Character3D;
        for (int i = 0; i < models.Length; i++)
        {
            charInfo.Add(new CharInfo { Character = models[i].name, Index = i });
        }
    }
}
