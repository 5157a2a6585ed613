/*
 * Each frame, the assigned block's mesh is shown and its BoxCollider enabled only while a sphere
 * around either check point overlaps a collider on disappearingMask. Otherwise both are turned
 * off, so the block is solid only while it is visible. Start hides only the mesh, and the collider
 * follows on the first Update.
 */
using UnityEngine;

public class DisappearingBlocks : MonoBehaviour
{
    public Transform disappearingCheck;
    public Transform disappearingCheck2;
    public float disappearingDistance = 0.4f;
    public LayerMask disappearingMask;
    public MeshRenderer DisappearingBlock;

    private void Start()
    {
        DisappearingBlock.enabled = false;
    }

    void Update()
    {
        bool isGroundedOnDisappearingBlock()
        {
            // The two points are joined with OR, so one touching the layer is enough.
            return Physics.CheckSphere(disappearingCheck.position, disappearingDistance, disappearingMask) || Physics.CheckSphere(disappearingCheck2.position, disappearingDistance, disappearingMask);
        }

        if (isGroundedOnDisappearingBlock() == true)
        {
            DisappearingBlock.enabled = true;
            // The block's GameObject must carry a BoxCollider, because GetComponent is called on
            // it every frame and its result is used directly.
            DisappearingBlock.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            DisappearingBlock.enabled = false;
            DisappearingBlock.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
