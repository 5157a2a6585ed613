using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    public void Play()
    {
        StartCoroutine(Play2());
    }

    public void Quit()
    {
        StartCoroutine(Quit2());
    }

    private void Start()
    {
        // The level camera hides and locks the cursor, so the menu must show and free it again.
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    /// <summary>
    /// Waits half a second before loading so the button click sound can be heard first.
    /// </summary>
    IEnumerator Play2()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Level 1");
    }

    IEnumerator Quit2()
    {
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }
}
