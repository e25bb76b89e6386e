/*
 * Plays the sound on any 2D collision, but only for shell or pistol tags and only when the "Muted"
 * setting is neither "Everything" nor "Sounds".
 */
using UnityEngine;

public class SoundOnCollide : MonoBehaviour 
{
    public AudioSource Sound;

    void OnCollisionEnter2D(Collision2D Collision)
    {
        if(PlayerPrefs.GetString("Muted") != "Everything" && PlayerPrefs.GetString("Muted") != "Sounds")
        {
            if (transform.tag == "P_Shell" || transform.tag == "E_Shell" || transform.tag == "E_Pistol")
            {
                Sound.Play();
            }
        }
    }
}
