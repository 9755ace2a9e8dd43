/*
 * Keeps the run's score as a plain counter that Reset zeroes and AddScore moves by any amount,
 * negative included.
 */
using UnityEngine;

namespace AlneZo
{
    public class ScoreManager : MonoBehaviour
    {
        public static ScoreManager Instance;
        public int Score;

        void Awake()
        {
            Instance = this;
        }

        public void Reset()
        {
            Score = 0;
        }

        public void AddScore(int amount)
        {
            Score += amount;
        }
    }
}
