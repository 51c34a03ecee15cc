/*
 * The start: plays the part of the scene files, which are not written here. Each scene's objects
 * are created when it loads, wired as the inspector would; frames run at 60 a second with scripted
 * input, and each scene load and each change of on-screen text is printed with the game time.
 *   dotnet run --project example          reaches the exit in time: cutscene 3
 *   dotnet run --project example late     stays put until the time is up: cutscene 9
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game without an editor: Main subscribes to scene loads, loads scene 0, presses the
/// menu's Start and then steps frames until a load reaches an index that Build does not know or the
/// application quits. Each load calls Build, which creates that scene's objects and registers its
/// texts. The static fields keep the level's objects between frames, so the loop can steer the
/// player and LevelPhysics can stand in for ground, gravity and contacts. After each frame, every
/// registered text that changed is printed with the game time.
/// </summary>
public static class Program
{
    /// <summary>
    /// Taken from the vertical speed each frame while the player is airborne; one frame of 1/60 s
    /// removes about 0.1635.
    /// </summary>
    private const float Gravity = 9.81f;

    /// <summary>
    /// Holds the current scene's texts and is cleared by each Build; shown keeps the last text
    /// printed for each label, so a label is printed only when its text differs from that.
    /// </summary>
    private static readonly List<Text> labels = new List<Text>();
    private static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();
    private static bool running = true;
    private static MainMenu menu;
    /// <summary>
    /// These keep their references after a load destroys their objects, and the stub's == then
    /// treats them as null, which is what the player != null checks rely on.
    /// </summary>
    private static GameObject player;
    private static GameObject npc;
    private static GameObject fox;
    private static GameObject exit;
    /// <summary>
    /// These are reset when scene 2 is built, so contact and exit messages are sent only on a
    /// change.
    /// </summary>
    private static bool touchingFox;
    private static bool inExit;

    public static void Main(string[] args)
    {
        bool late = args.Length > 0 && args[0] == "late";
        // The handler is registered before the first load, so scene 0 is built too; Build runs
        // inside LoadScene, so the new objects exist as soon as LoadScene returns.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Print("scene " + scene.buildIndex + " loaded");
            running = Build(scene.buildIndex);
        };
        Application.quitting += () => running = false;
        SceneManager.LoadScene(0);
        Engine.Step();
        menu.StartGame(); // the menu's Start button

        bool jumped = false;
        while (running)
        {
            // In late mode no input is given, so the player stands still until the timer runs out.
            // Otherwise the axis is set every frame, and Jump is pressed for the one frame when
            // the player first reaches x ≥ 4.2, 1.8 units before the NPC at 6.
            if (player != null && !late)
            {
                Engine.SetAxis("Horizontal", 1f);
                if (!jumped && player.transform.position.x >= npc.transform.position.x - 1.8f)
                {
                    jumped = true;
                    Engine.Press("Jump");
                }
            }
            // LevelPhysics runs after the frame, so a velocity it changes moves the player on the
            // next Step.
            Engine.Step();
            if (player != null)
            {
                LevelPhysics();
            }
            foreach (Text label in labels)
            {
                if (label != null && shown[label] != label.text)
                {
                    shown[label] = label.text;
                    Print(label.gameObject.name + ": " + label.text);
                }
            }
        }
    }

    // Creates the scene's objects; false for a scene that this game does not have.
    private static bool Build(int buildIndex)
    {
        // Drops the old scene's labels; LoadScene has already destroyed their objects before this
        // runs.
        labels.Clear();
        switch (buildIndex)
        {
            case 0:
                menu = new GameObject("Menu").AddComponent<MainMenu>();
                menu.transition = Transition();
                GameObject music = new GameObject("Music");
                AudioSource source = music.AddComponent<AudioSource>();
                music.AddComponent<AudioManager>();
                menu.gameObject.AddComponent<OptionsMenu>().musicSources = new[] { source };
                OnHoverOver hover = new GameObject("StartButton").AddComponent<OnHoverOver>();
                hover.hoverPanel = new GameObject("Panel");
                hover.hoverPanelAlt = new GameObject("PanelHover");
                hover.hoverPanelAlt.SetActive(false);
                menu.gameObject.AddComponent<OpenWebsiteButton>();
                menu.gameObject.AddComponent<creditsButton>();
                return true;
            case 1:
                ImageLoader intro = new GameObject("Intro").AddComponent<ImageLoader>();
                intro.imageDisplay = intro.gameObject.AddComponent<Image>();
                intro.images = new[] { new Sprite { name = "Slide1" }, new Sprite { name = "Slide2" } };
                intro.transition = Transition();
                return true;
            case 2:
                player = new GameObject("Player") { tag = "Player" };
                player.AddComponent<Rigidbody2D>();
                player.AddComponent<CapsuleCollider2D>();
                player.AddComponent<SpriteRenderer>();
                player.AddComponent<Animator>();
                player.AddComponent<AudioSource>();
                player.AddComponent<PlayerMovement>().lockInterval = 1f;
                CameraFollow follow = new GameObject("Camera").AddComponent<CameraFollow>();
                follow.target = player.transform;
                follow.offset = 0.5f;
                CountdownTimer timer = new GameObject("Timer").AddComponent<CountdownTimer>();
                timer.timerText = Label("Timer");
                timer.audioSource = timer.gameObject.AddComponent<AudioSource>();
                npc = Place("NPC", 6f);
                npc.AddComponent<NPCMovement>().dialogueText = Label("NPC says");
                fox = Place("Fox", 12f);
                fox.tag = "Enemy";
                fox.AddComponent<Animator>();
                EnemyMovement enemy = fox.AddComponent<EnemyMovement>();
                enemy.foxType = 1;
                enemy.dialogueText = Label("Fox says");
                exit = Place("Exit", 18f);
                SceneLoader loader = exit.AddComponent<SceneLoader>();
                loader.transition = Transition();
                loader.timerScript = timer;
                touchingFox = false;
                inExit = false;
                return true;
            case 3:
                new GameObject("Colleague").AddComponent<goodNPC>().responseText = Label("Colleague says");
                goodPlayer onTime = new GameObject("Player").AddComponent<goodPlayer>();
                onTime.responseText = Label("Player says");
                onTime.transition = Transition();
                return true;
            case 9:
                new GameObject("Colleague").AddComponent<badNPC>().responseText = Label("Colleague says");
                badPlayer tooLate = new GameObject("Player").AddComponent<badPlayer>();
                tooLate.responseText = Label("Player says");
                tooLate.transition = Transition();
                return true;
            // Any index not listed, such as the 4 that follows cutscene 3, sets running to false,
            // so the loop ends after the current frame.
            default:
                return false;
        }
    }

    // What the level's ground, gravity and colliders would do: the player falls to the ground at
    // y = 0, touches the fox while within half a unit of it, and enters the exit at its x.
    private static void LevelPhysics()
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Vector3 position = player.transform.position;
        // The player keeps falling while above y = 0 or moving up. Once on or below the ground
        // with no upward speed, it is put back at y = 0 and stops falling. Example: a vertical
        // speed of 5 becomes 4.8365 after one frame.
        if (position.y > 0f || body.velocity.y > 0f)
        {
            body.velocity = new Vector2(body.velocity.x, body.velocity.y - Gravity * Time.deltaTime);
        }
        else
        {
            player.transform.position = new Vector3(position.x, 0f, position.z);
            body.velocity = new Vector2(body.velocity.x, 0f);
        }

        // Uses the position read before the snap to the ground. Enter and exit go out only when
        // the state flips, once to each side, and each Collision2D names the other object.
        bool touching = Vector2.Distance(position, fox.transform.position) < 0.5f;
        if (touching != touchingFox)
        {
            touchingFox = touching;
            string message = touching ? "OnCollisionEnter2D" : "OnCollisionExit2D";
            player.SendMessage(message, new Collision2D(fox));
            fox.SendMessage(message, new Collision2D(player));
        }

        // Fires once, on the first frame the player's x reaches the exit's x, 18 in scene 2.
        if (!inExit && position.x >= exit.transform.position.x)
        {
            inExit = true;
            exit.SendMessage("OnTriggerEnter2D", player.GetComponent<CapsuleCollider2D>());
        }
    }

    private static GameObject Place(string name, float x)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, 0f, 0f);
        return placed;
    }

    /// <summary>
    /// Records the starting text, so only later changes are printed.
    /// </summary>
    private static Text Label(string name)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        labels.Add(label);
        shown[label] = label.text;
        return label;
    }

    private static Animator Transition()
    {
        return new GameObject("Transition").AddComponent<Animator>();
    }

    private static void Print(string what)
    {
        // Right-aligns the time in seven characters with two decimals, as in "   1.50s  scene 2
        // loaded".
        Console.WriteLine($"{Time.time,7:F2}s  {what}");
    }
}
