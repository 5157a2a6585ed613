/*
 * This copy is tied to disappearingMask2. Every frame, the block's renderer and BoxCollider are
 * both switched on if a sphere of radius disappearingDistance at either check point overlaps that
 * layer, and both are switched off otherwise. Start hides only the renderer before the first
 * check.
 */
using UnityEngine;

public class DisappearingBlocks2 : MonoBehaviour
{
    public Transform disappearingCheck;
    public Transform disappearingCheck2;
    public float disappearingDistance = 0.4f;
    public LayerMask disappearingMask2;
    public MeshRenderer DisappearingBlock;

    private void Start()
    {
        DisappearingBlock.enabled = false;
    }

    void Update()
    {
        bool isGroundedOnDisappearingBlock()
        {
            // The block appears as soon as either of the two check points touches
            // disappearingMask2.
            return Physics.CheckSphere(disappearingCheck.position, disappearingDistance, disappearingMask2) || Physics.CheckSphere(disappearingCheck2.position, disappearingDistance, disappearingMask2);
        }

        if (isGroundedOnDisappearingBlock() == true)
        {
            DisappearingBlock.enabled = true;
            // This relies on a BoxCollider on the same GameObject, so visibility and solidity
            // change together.
            DisappearingBlock.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            DisappearingBlock.enabled = false;
            DisappearingBlock.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
