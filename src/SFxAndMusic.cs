/*
 * Menu sound effects play on demand through the two public methods. Start launches a coroutine
 * that begins the Music source five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SFxAndMusic : MonoBehaviour
{
    public AudioSource HoverOverButton;
    public AudioSource ButtonClicked;
    public AudioSource Music;

    public void PlayHoverOverButton()
    {
        HoverOverButton.Play();
    }

    public void PlayButtonClicked()
    {
        ButtonClicked.Play();
    }

    private void Start()
    {
        StartCoroutine(BackgroundMusic());
    }

    IEnumerator BackgroundMusic()
    {
        // WaitForSeconds counts scaled game time.
        yield return new WaitForSeconds(5);
        Music.Play();
    }
}
