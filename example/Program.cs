// The example host: does the engine's part, laying out the scenes in place of the scene files and running the frames on typed commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Seconds per simulated frame; a wait command runs its time as whole frames of this length.
    /// </summary>
    public const float Step = 0.02f;
    // Layers: the ground, then the four disappearing masks' plates (7 to 10), the goal and the respawn area.
    const int Ground = 6, Plates = 7, Goal = 11, Respawn = 12;
    const string Commands = "commands: hover | click Play | click Quit | slider N | axis Horizontal|Vertical|Mouse X|Mouse Y VALUE | press Jump | press T | wait SECONDS";

    /// <summary>
    /// Reads one command per console line, runs it and prints the resulting state; the loop ends at
    /// end of input or as soon as the game has quit.
    /// </summary>
    public static void Main()
    {
        Boot();
        Print();
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Print();
        }
    }

    /// <summary>
    /// Starts a fresh run at the menu: it clears every object, coroutine, input and the clock, sets
    /// the level counter back to 1 and hooks Lay in as the scene builder.
    /// </summary>
    public static void Boot()
    {
        Engine.Reset();
        Game_Logic.Player_Level = 1;
        Engine.Layout = Lay;
        SceneManager.LoadScene("Start and end Screen");
        // The load is only recorded as pending. This zero-length frame has no objects to update,
        // then lays out the menu, so the first Print finds it; the menu's Start methods run on the
        // first frame of the next wait.
        Engine.Frame(0);
    }

    /// <summary>
    /// The menu gets its own objects, and any other scene name gets the one level layout below.
    /// </summary>
    public static void Lay(string scene)
    {
        if (scene == "Start and end Screen")
        {
            new GameObject("Buttons").AddComponent<Buttons>();
            var audio = new GameObject("Audio");
            var sfx = audio.AddComponent<SFxAndMusic>();
            audio.AddComponent<KeepAudio>();
            (sfx.HoverOverButton, sfx.ButtonClicked, sfx.Music) = (audio.AddComponent<AudioSource>(), audio.AddComponent<AudioSource>(), audio.AddComponent<AudioSource>());
            new GameObject("MouseSensitivity").AddComponent<MouseSensitivity>();
            return;
        }
        // Every level has this layout: a floor with the goal on its -x side, the respawn area on its -z side and
        // the four plates in a row on its +x side.
        Box("Floor", Ground, 0, -0.5f, 15, 10, 1, 40);
        // Worked bounds: the floor spans x -5 to 5 and z -5 to 35 with its top at y 0, the goal
        // spans x -9 to -5 and z -2 to 2, and the respawn area spans z -9 to -5.
        Box("Goal", Goal, -7, -0.5f, 0, 4, 1, 4);
        Box("Respawn", Respawn, 0, -0.5f, -7, 10, 1, 4);
        // Each player's box spans y 0 to 2, so it stands on the floor's top. Player 2, at x -8,
        // starts on the goal, so only Player 1 has to walk there.
        GameObject p1 = Player("Player 1", 0), p2 = Player("Player 2", -8);
        Transform f1 = p1.transform.Find("Feet"), f2 = p2.transform.Find("Feet");
        var logic = p1.AddComponent<Game_Logic>();
        (logic.Player1, logic.Player2) = (p1.GetComponent<CharacterController>(), p2.GetComponent<CharacterController>());
        // Player 1's single Feet transform serves the ground, plate, respawn and first goal
        // checks. Player 2's feet serve only the second goal check and the blocks.
        logic.groundCheck = logic.disappearingCheck = logic.respawnCheck = logic.WinningCheck1 = f1;
        logic.WinningCheck2 = f2;
        (logic.groundMask, logic.winningMask, logic.respawnMask) = (1 << Ground, 1 << Goal, 1 << Respawn);
        (logic.disappearingMask, logic.disappearingMask1, logic.disappearingMask2, logic.disappearingMask3) = (1 << Plates, 1 << Plates + 1, 1 << Plates + 2, 1 << Plates + 3);
        // The camera sits 0.8 above Player 1's centre, at y 1.8, and moves with it as its child.
        Child("Main Camera", p1, 0.8f).gameObject.AddComponent<MoveCam>().playerBody = p1.transform;

        // Each block component takes its plate mask from logic. In the masks above, 1 << Plates +
        // 1 is 1 << 8 because addition binds tighter than a shift, so each mask holds one layer
        // from 7 to 10.
        var d0 = Block(0).AddComponent<DisappearingBlocks>();
        (d0.disappearingCheck, d0.disappearingCheck2, d0.DisappearingBlock, d0.disappearingMask) = (f1, f2, d0.GetComponent<MeshRenderer>(), logic.disappearingMask);
        var d1 = Block(1).AddComponent<DisappearingBlocks1>();
        (d1.disappearingCheck, d1.disappearingCheck2, d1.DisappearingBlock, d1.disappearingMask1) = (f1, f2, d1.GetComponent<MeshRenderer>(), logic.disappearingMask1);
        var d2 = Block(2).AddComponent<DisappearingBlocks2>();
        (d2.disappearingCheck, d2.disappearingCheck2, d2.DisappearingBlock, d2.disappearingMask2) = (f1, f2, d2.GetComponent<MeshRenderer>(), logic.disappearingMask2);
        var d3 = Block(3).AddComponent<DisappearingBlocks3>();
        (d3.disappearingCheck, d3.disappearingCheck2, d3.DisappearingBlock, d3.disappearingMask3) = (f1, f2, d3.GetComponent<MeshRenderer>(), logic.disappearingMask3);

        Box("X Block", Ground, -3, 1, 25, 1, 1, 1).AddComponent<XMovingBlocks>();
        // yCenter is set after AddComponent, so after the component's Awake has run but before its
        // Start on the next frame.
        Box("Y Block", Ground, 3, 6, 25, 2, 1, 2).AddComponent<YMovingBlocks2>().yCenter = 6;
    }

    static GameObject Box(string name, int layer, float x, float y, float z, float width, float height, float depth)
    {
        var box = new GameObject(name) { layer = layer };
        box.transform.localPosition = new Vector3(x, y, z);
        box.transform.localScale = new Vector3(width, height, depth);
        box.AddComponent<BoxCollider>();
        return box;
    }

    // Plate i lies in the floor's row on its own disappearing layer; its block hangs beside the row.
    static GameObject Block(int i)
    {
        // Plate 0 spans x 5.0 to 7.4, starting at the floor's +x edge, and each later plate lies
        // 2.4 further on, so plate 3 ends at 14.6.
        float x = 6.2f + 2.4f * i;
        Box("Plate " + i, Plates + i, x, -0.5f, 0, 2.4f, 1, 2.4f);
        var block = Box("Block " + i, Ground, x, 2, 4, 2.4f, 1, 2.4f);
        // Box adds no renderer; this one is the renderer the disappearing component receives and
        // the one Print reads.
        block.AddComponent<MeshRenderer>();
        return block;
    }

    static GameObject Player(string name, float x)
    {
        var player = new GameObject(name);
        player.transform.localPosition = new Vector3(x, 1, 0);
        player.transform.localScale = new Vector3(1, 2, 1);
        player.AddComponent<CharacterController>();
        // The feet sit 1 below the centre, at the box's bottom face, y 0, because child offsets
        // are not scaled by the parent here.
        Child("Feet", player, -1);
        return player;
    }

    static Transform Child(string name, GameObject parent, float y)
    {
        var child = new GameObject(name).transform;
        child.parent = parent.transform;
        child.localPosition = new Vector3(0, y, 0);
        return child;
    }

    public static Transform Find(string name) => GameObject.Find(name)?.transform;

    static SFxAndMusic Sounds() => GameObject.Find("Audio")?.GetComponent<SFxAndMusic>();

    // Degrees; negative looks up, as MoveCam counts it.
    public static float Pitch()
    {
        var f = Find("Main Camera").forward;
        // Straight up, forward (0, 1, 0), gives atan2(-1, 0) = -90.
        return MathF.Atan2(-f.y, MathF.Sqrt(f.x * f.x + f.z * f.z)) * 180 / MathF.PI;
    }

    // Degrees clockwise from +z, seen from above.
    public static float Facing(string player)
    {
        var f = Find(player).forward;
        // Forward (1, 0, 0) gives atan2(1, 0) = 90, and (0, 0, 1) gives 0.
        return MathF.Atan2(f.x, f.z) * 180 / MathF.PI;
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float n = 0;
        // The last word is the number, read with the invariant culture so a dot is the decimal
        // point; if parsing fails, n stays 0 and number is false.
        bool number = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out n);
        // The words between the command and the number, so "axis Mouse X 1.8" gives name "Mouse
        // X"; null for fewer than three words.
        string name = words.Length > 2 ? string.Join(" ", words[1..^1]) : null;
        var buttons = GameObject.Find("Buttons")?.GetComponent<Buttons>();
        switch (words.Length > 0 ? words[0] : "")
        {
            case "hover" when words.Length == 1:
                Sounds().PlayHoverOverButton();
                break;
            // Buttons exists only on the menu. The click sound starts before the button acts.
            case "click" when buttons != null && words.Length == 2 && words[1] is "Play" or "Quit":
                Sounds().PlayButtonClicked();
                if (words[1] == "Play") buttons.Play();
                else buttons.Quit();
                break;
            case "slider" when number && words.Length == 2:
                GameObject.Find("MouseSensitivity").GetComponent<MouseSensitivity>().AdjustMouseSensitivity(n);
                break;
            case "axis" when number && name is "Horizontal" or "Vertical" or "Mouse X" or "Mouse Y":
                // An axis keeps its value until it is set again, so a later 0 is needed to stop
                // the motion.
                Input.axes[name] = n;
                break;
            case "press" when words.Length == 2 && words[1] is "Jump" or "T":
                // The press counts as down during the next frame only, so a wait must follow for
                // it to take effect.
                Input.Press(words[1]);
                break;
            case "wait" when number && words.Length == 2:
                // 0.6 / 0.02 rounds to 30 frames. Zero or a negative time runs none, and the loop
                // stops early once the game quits.
                for (int i = 0; i < MathF.Round(n / Step) && !Engine.Quit; i++)
                    Engine.Frame(Step);
                break;
            default:
                // A click in a level gets its own message, because buttons is null there.
                Console.WriteLine(buttons == null && words.Length > 0 && words[0] == "click" ? "There are no buttons in a level." : Commands);
                break;
        }
    }

    public static void Print()
    {
        Console.WriteLine($"scene: {SceneManager.GetActiveScene().name}, Player_Level {Game_Logic.Player_Level}{(Engine.Quit ? "; the game has quit" : "")}");
        Console.WriteLine($"cursor: {(Cursor.visible ? "shown" : "hidden")}, {(Cursor.lockState == CursorLockMode.Locked ? "locked" : "free")}");
        var s = Sounds();
        Console.WriteLine($"sounds started:{(s.HoverOverButton.isPlaying ? " hover" : "")}{(s.ButtonClicked.isPlaying ? " click" : "")}{(s.Music.isPlaying ? " music" : "")}");
        var cam = Find("Main Camera");
        // The menu has no camera, so the camera, player and block lines are printed only in a
        // level.
        if (cam == null)
            return;
        Console.WriteLine($"camera: sensitivity {cam.GetComponent<MoveCam>().mouseSensitivity}, pitch {Pitch():F1}");
        foreach (var p in new[] { "Player 1", "Player 2" })
            Console.WriteLine($"{p}: at {Find(p).position}, facing {Facing(p):F1}");
        for (int i = 0; i < 4; i++)
        {
            var block = GameObject.Find("Block " + i);
            Console.Write($"block {i} {(block.GetComponent<MeshRenderer>().enabled ? "shown" : "hidden")} {(block.GetComponent<BoxCollider>().enabled ? "solid" : "not solid")}; ");
        }
        Console.WriteLine($"\nmoving: X block x {Find("X Block").position.x:F2}, Y block y {Find("Y Block").position.y:F2}");
    }
}
