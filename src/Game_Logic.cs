/*
 * Each frame, input moves Player1: horizontal motion comes from the axes, and jumping and gravity
 * share one vertical velocity. From Level 3 on, the T key swaps both players' positions. Sphere
 * checks at fixed points detect ground, a losing layer that reloads the current scene, and a
 * winning layer that loads the next level. The static Player_Level counter links each win to the
 * scene that follows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_Logic : MonoBehaviour
{
    /// <summary>
    /// Because it is static, the counter outlives scene loads and is shared by every Game_Logic.
    /// While Level N is being played it holds N, so a reload after losing leaves it unchanged.
    /// </summary>
    public static int Player_Level = 1;
    public CharacterController Player1;

    public CharacterController Player2;

    public float speed = 12f;
    public float gravity = -9.81f;
    public float jumpHeight = 3f;
    public float groundDistance = 0.4f;
    public float disappearingDistance = 0.4f;
    private Vector3 velocity;

    public Transform groundCheck;
    public LayerMask groundMask;

    public Transform disappearingCheck;
    public LayerMask disappearingMask;
    public LayerMask disappearingMask1;
    public LayerMask disappearingMask2;
    public LayerMask disappearingMask3;

    public float respawnDistance = 0.4f;
    public Transform respawnCheck;
    public LayerMask respawnMask;

    public float winningDistance = 0.4f;
    public Transform WinningCheck1;
    public Transform WinningCheck2;
    public LayerMask winningMask;

    bool isGrounded()
    {
        return Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);
    }

    bool isGroundedOnDisappearingBlock()
    {
        // The same point is tested against five layers, winningMask among them, so standing on the
        // goal also counts as ground for landing and jumping.
        return Physics.CheckSphere(disappearingCheck.position, disappearingDistance, disappearingMask) || Physics.CheckSphere(disappearingCheck.position, disappearingDistance, disappearingMask1) || Physics.CheckSphere(disappearingCheck.position, disappearingDistance, disappearingMask2) || Physics.CheckSphere(disappearingCheck.position, disappearingDistance, disappearingMask3) || Physics.CheckSphere(disappearingCheck.position, disappearingDistance, winningMask);
    }

    bool isLosing()
    {
        return Physics.CheckSphere(respawnCheck.position, respawnDistance, respawnMask);
    }

    bool isWinning()
    {
        // Both points must touch the winning layer in the same frame.
        return Physics.CheckSphere(WinningCheck1.position, winningDistance, winningMask) && Physics.CheckSphere(WinningCheck2.position, winningDistance, winningMask);
    }

    // Update is called once per frame
    void Update()
    {
        // Since the counter equals the level number, the swap only works from Level 3 onward.
        if (Input.GetKeyDown(KeyCode.T) && Player_Level > 2)
        {
            Vector3 player1Position = Player1.transform.position;
            CharacterController controller1 = Player1.GetComponent<CharacterController>();
            // The controller is switched off around each position change, because an enabled
            // CharacterController can overwrite a transform position set directly.
            controller1.enabled = false;
            Player1.transform.position = Player2.transform.position;
            controller1.enabled = true;
            CharacterController controller2 = Player2.GetComponent<CharacterController>();
            controller2.enabled = false;
            Player2.transform.position = player1Position;
            controller2.enabled = true;
        }
        
        if (isGrounded() && velocity.y < 0)
        {
            // A small negative value instead of zero keeps the controller pressed onto the floor
            // while stopping the fall speed from building up.
            velocity.y = -2f;
        }

        if (isGroundedOnDisappearingBlock() && velocity.y < 0)
        {
            velocity.y = -2f;
        }

        if (isLosing())
        {
            // Player_Level is not touched here, so the same level restarts.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        if (isWinning())
        {
            // Each win loads the next level and advances the counter; after level 8 it returns to
            // the end screen with the counter at 0, and Play starts Level 1 again with it still at
            // 0, so a win at 0 goes on to Level 2.
            if (Player_Level == 1) 
            { SceneManager.LoadScene("Level 2"); Player_Level = Player_Level + 1; }
            else if (Player_Level == 2) 
            { SceneManager.LoadScene("Level 3"); Player_Level = Player_Level + 1; }
            else if (Player_Level == 3) 
            { SceneManager.LoadScene("Level 4"); Player_Level = Player_Level + 1; }
            else if (Player_Level == 4) 
            { SceneManager.LoadScene("Level 5"); Player_Level = Player_Level + 1; }
            else if (Player_Level == 5) 
            { SceneManager.LoadScene("Level 6"); Player_Level = Player_Level + 1; }
            else if (Player_Level == 6) 
            { SceneManager.LoadScene("Level 7"); Player_Level = Player_Level + 1; }
            else if (Player_Level == 7) 
            { SceneManager.LoadScene("Level 8"); Player_Level = Player_Level + 1; }
            else if (Player_Level == 8) 
            { SceneManager.LoadScene("Start and end Screen"); Player_Level = 0; }
            else 
            { SceneManager.LoadScene("Level 2"); Player_Level = 2; }
        }

        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");
        // The axes come from the transform this script sits on. Input is not normalised, so full
        // diagonal input gives about 1.41 × 12 ≈ 17 units per second.
        Vector3 move = transform.right * x * speed + transform.forward * z * speed;

        // Only Player1 is driven by input; Player2 moves only through the T swap.
        Player1.Move(move * Time.deltaTime);

        // Because && binds tighter than ||, Jump must be pressed and either ground check must
        // pass.
        if (Input.GetButtonDown("Jump") && isGrounded() == true || Input.GetButtonDown("Jump") && isGroundedOnDisappearingBlock() == true)
        {
            // The launch speed is √(−2·g·h): with jumpHeight 3 and gravity −9.81 it is √58.86 ≈
            // 7.67 units per second.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }

        // Gravity changes the velocity, and the velocity moves the player, so the fall accelerates.
        velocity.y += gravity * Time.deltaTime;
        Player1.Move(velocity * Time.deltaTime);
    }
}
