/*
 * The block slides back and forth along x between its starting x and 3 units beyond it.
 */
using UnityEngine;

public class XMovingBlocks : MonoBehaviour
{
    public float min = 2;
    public float max = 3;
    public float speed = 2;

    void Start()
    {
        min = transform.position.x;
        // The min and max values set in the inspector are overwritten here.
        max = transform.position.x + 3;
    }

    void Update()
    {
        // PingPong cycles over 0 to 3: with speed 2, the block reaches max at 1.5 s and is back at
        // min at 3 s.
        transform.position = new Vector3(Mathf.PingPong(Time.time * speed, max - min) + min, transform.position.y, transform.position.z);
    }
}
