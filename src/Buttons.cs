/*
 * Menu button handlers: Play and Quit each start a coroutine that waits half a second, then loads
 * the scene named Level 1 or quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    public void Play()
    {
        StartCoroutine(PlayAfterDelay());
    }

    public void Quit()
    {
        StartCoroutine(QuitAfterDelay());
    }

    private void Start()
    {
        // This undoes the hidden, locked cursor that MoveCam sets in its Start, so the menu
        // buttons can be clicked.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    IEnumerator PlayAfterDelay()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Level 1");
    }

    IEnumerator QuitAfterDelay()
    {
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }
}
