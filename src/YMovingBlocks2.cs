/*
 * The object bobs up and down around yCenter and ignores its own starting y.
 */
using UnityEngine;

public class YMovingBlocks2 : MonoBehaviour
{
    Transform attacher;
    public int hight = 10;
    public float yCenter;


    void Start()
    {
        attacher = transform.Find("SmashBoxAttacher");
    }

    // Update is called once per frame
    void Update()
    {
        // With hight 10, the y value runs from yCenter − 5 to yCenter + 5, taking 5 seconds per
        // sweep.
        transform.position = new Vector3(transform.position.x,
                   yCenter + Mathf.PingPong(Time.time * 2, hight) - hight / 2f,
                   transform.position.z);
    }
}
