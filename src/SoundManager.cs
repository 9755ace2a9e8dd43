/*
 * Plays each effect clip once on EffectSource, so SetMixer's change to MusicSource's volume leaves
 * effects as they are.
 */
using UnityEngine;

namespace AlneZo
{
    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance;
        public AudioSource MusicSource;
        public AudioSource EffectSource;
        public AudioClip button, PlayerTap, Coin, PlayerGameover;

        void Awake()
        {
            Instance = this;
        }

        public void PlaySound(AudioClip clip)
        {
            EffectSource.PlayOneShot(clip);
        }

        /// <summary>
        /// Same as PlaySound: the clip also goes to EffectSource as a one-shot.
        /// </summary>
        public void PlayClockSound(AudioClip clip)
        {
            EffectSource.PlayOneShot(clip);
        }

        // True turns the music down; false puts it back.
        public void SetMixer(bool down)
        {
            MusicSource.volume = down ? 0.2f : 1f;
        }
    }
}
