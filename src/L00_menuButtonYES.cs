/*
 * Starts a fresh game on click: plays its sound, sets two PlayerPrefs keys, the death count and
 * every creature flag to zero, then loads the first level scene.
 */
using UnityEngine;

public class L00_menuButtonYES : MonoBehaviour
{
    AudioSource audio;
    void Awake()
    {
        audio = GetComponent<AudioSource>();
    }
    void OnLeftClick()
    {
        
        audio.Play();
        PlayerPrefs.SetInt("aa21d725xw7a", 0);
        PlayerPrefs.SetInt("bb21d725xw7a", 0);
        PlayerPrefs.SetInt("deaths", 0);
               
        // The keys run from creature1 through creature26 because j is i plus one.
        for(int i = 0; i < 26; i++)
        {
            int j = i + 1;
            PlayerPrefs.SetInt("creature" + j, 0);
          
        }

        Application.LoadLevel("LS_00-00");
                
    }

   
}
