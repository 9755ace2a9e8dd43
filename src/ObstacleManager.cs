/*
 * Spawns copies of ObstaclePrefab up a shared height, Gap apart, and keeps them so ClearObstacles
 * can destroy them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleManager : MonoBehaviour
{
    public static ObstacleManager Instance;
    /// <summary>
    /// Static, so ClearObstacles leaves it where it is.
    /// </summary>
    public static float yPosition;

    public GameObject ObstaclePrefab;
    public float Gap = 5f;
    public int StartCount = 3;

    List<GameObject> obstacles = new();

    void Awake()
    {
        Instance = this;
    }

    public void StartObstacle()
    {
        for (int i = 0; i < StartCount; i++)
        {
            CreateNewObstacle();
        }
    }

    public void CreateNewObstacle()
    {
        // Raised before placing: from 0 with Gap 5, StartObstacle puts three at 5, 10 and 15.
        yPosition += Gap;
        obstacles.Add(Instantiate(ObstaclePrefab, new Vector3(0, yPosition, 0), Quaternion.identity));
    }

    public void ClearObstacles()
    {
        foreach (GameObject obstacle in obstacles)
        {
            Destroy(obstacle);
        }
        obstacles.Clear();
    }
}
