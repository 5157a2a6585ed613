/*
 * This copy reacts to disappearingMask3. Each Update, the block's mesh and BoxCollider are shown
 * and enabled while either check sphere overlaps that layer, and hidden and disabled in every
 * other frame. Start turns off only the mesh, so the collider stays as the scene set it for one
 * frame.
 */
using UnityEngine;

public class DisappearingBlocks3 : MonoBehaviour
{
    public Transform disappearingCheck;
    public Transform disappearingCheck2;
    public float disappearingDistance = 0.4f;
    public LayerMask disappearingMask3;
    public MeshRenderer DisappearingBlock;

    private void Start()
    {
        DisappearingBlock.enabled = false;
    }

    void Update()
    {
        bool isGroundedOnDisappearingBlock()
        {
            // The result is true if either check point's sphere meets disappearingMask3.
            return Physics.CheckSphere(disappearingCheck.position, disappearingDistance, disappearingMask3) || Physics.CheckSphere(disappearingCheck2.position, disappearingDistance, disappearingMask3);
        }

        if (isGroundedOnDisappearingBlock() == true)
        {
            DisappearingBlock.enabled = true;
            // GetComponent must find a BoxCollider here, or the enabled assignment cannot run.
            DisappearingBlock.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            DisappearingBlock.enabled = false;
            DisappearingBlock.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
