/*
 * This keeps the GameObject it sits on alive through scene loads.
 */
using UnityEngine;

public class KeepAudio : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
}
