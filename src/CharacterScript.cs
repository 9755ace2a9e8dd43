/*
 * CharacterSelect shows only the GameManager.Character3D model at CurrentActivePlayerInd; an index
 * outside the array hides them all.
 */
using UnityEngine;

public class CharacterScript : MonoBehaviour
{
    public static CharacterScript Instance;

    void Awake()
    {
        Instance = this;
    }

    public void CharacterSelect()
    {
        GameObject[] models = GameManager.Instance.Character3D;
        for (int i = 0; i < models.Length; i++)
        {
            models[i].SetActive(i == GameManager.Instance.CurrentActivePlayerInd);
        }
    }
}
