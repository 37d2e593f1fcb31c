using UnityEngine;

/// <summary>
/// Plays a random creak from sounds when the player enters; needs an AudioSource.
/// </summary>
public class L06_woodCreaking : MonoBehaviour
{

	public AudioClip[] sounds; // Add same audio to the gameObject

    public bool playSound = true;

    void OnTriggerEnter2D (Collider2D other) // если бежит толи - скрипнуть (если на месте стоит - не скрипит)
    {
        if (other.name == "toby" && playSound == true)
        {
            PlayRandomSqueezeSound();
        }
    }

    /// <summary>
    /// Lets other objects mute the creak.
    /// </summary>
    public void PlaySoundOff ()
    {
        playSound = false;
    }

    public void PlaySoundOn()
    {
        playSound = true;
    }

    public void PlayRandomSqueezeSound ()
    {
        // The int Range excludes its max, giving 0..Length-1; sounds must not be empty.
        int randomNum = Random.Range(0, sounds.Length);
        GetComponent<AudioSource>().clip = sounds[randomNum];
        GetComponent<AudioSource>().Play();
    }
}
