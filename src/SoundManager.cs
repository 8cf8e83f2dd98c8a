/*
 * Central audio player that other scripts find by the SoundManager object name. Most effects share
 * the Suara source, so starting one cuts off the one before it; jumps and item pickups have their
 * own sources and can overlap with those.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    [SerializeField]
    AudioSource Suara;
    [SerializeField]
    AudioSource JumpSound;
    [SerializeField]
    AudioSource SFXforItem;

    [SerializeField]
    AudioClip Jump;

    [SerializeField]
    AudioClip BirdExplosionSFX;
    public AudioClip[] BirdFallSFX;

    public AudioClip[] PlatformSFX;
    [SerializeField]
    AudioClip ItemSFX;

    public AudioClip[] BirdItemSFX;

    public AudioClip EnemyDestroySFX;
    public AudioClip BirdDieSFX;
    public AudioClip PlatformCrashSFX;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// rnd must be a valid index into BirdFallSFX, and the caller chooses it.
    /// </summary>
    public void BirdIsFallSFX(int rnd)
    {
        Suara.clip = BirdFallSFX[rnd];
        Suara.Play();
    }

    public void Platform_SFX()
    {
        // Picks index 0, 1 or 2, so PlatformSFX needs at least three clips.
        int rnd = Random.Range(0, 3);
        Suara.clip = PlatformSFX[rnd];
        Suara.Play();
    }

    public void PlatformCrash()
    {
        Suara.clip = PlatformCrashSFX;
        Suara.Play();
    }

    public void BirdDie_GameOver()
    {
        Suara.clip = BirdDieSFX;
        Suara.Play();
    }

    public void DestroyEnemySFX()
    {
        Suara.clip = EnemyDestroySFX;
        Suara.Play();
    }

    public void Jumping()
    {
        JumpSound.clip = Jump;
        JumpSound.Play();
    }

    public void BirdExplo()
    {
        Suara.clip = BirdExplosionSFX;
        Suara.Play();
    }

    public void ItemSFXPlay()
    {
        SFXforItem.clip = ItemSFX;
        SFXforItem.Play();
    }

    public void BirdItemSFXPlay()
    {
        // Picks index 0 to 5, so BirdItemSFX needs at least six clips.
        int rnd = Random.Range(0, 6);
        Suara.clip = BirdItemSFX[rnd];
        Suara.Play();
    }
}
