/*
 * Handles a click on the menu's no option: plays this object's sound, hides the new-game text and
 * shows the start button.
 */
using UnityEngine;
using Rewired;

public class L00_menuButtonNO : MonoBehaviour
{
    AudioSource audio;
    public GameObject newGameText;
    public GameObject startButton;

    void Awake()
    {
        audio = GetComponent<AudioSource>();
    }
    void OnLeftClick()
    {
        audio.Play();
        newGameText.SetActive(false);
        startButton.SetActive(true);
    }
  
}
