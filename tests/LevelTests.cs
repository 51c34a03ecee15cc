/*
 * Exercises the level scripts by building each component on fresh GameObjects, setting its public
 * fields, then moving time forward with Engine.Step and Engine.Run and checking the sprites,
 * scenes, texts, colours, velocities and positions that result. The components covered are the
 * intro slideshow, countdown timer, exit trigger, player movement, camera follow, NPC, fox enemy,
 * and the moving, shaking and spawning platforms. The Intro, Timer, Exit and Runner helpers load a
 * scene or wire up dependencies before a test starts, and Exit builds on Timer. Every test starts
 * from the Engine.Reset call in SceneTest's constructor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Scene 1 is loaded first so the test can see the change from scene 1 to scene 2. The loader
    /// gets its own Image and Animator so the test can read the shown sprite and the triggers that
    /// were set.
    /// </summary>
    private static ImageLoader Intro(params Sprite[] images)
    {
        SceneManager.LoadScene(1);
        ImageLoader intro = Make<ImageLoader>();
        intro.imageDisplay = Make<Image>();
        intro.images = images;
        intro.transition = Make<Animator>();
        return intro;
    }

    [Fact]
    public void ImageLoaderShowsEachSpriteInTurnThenLoadsTheNextScene()
    {
        Sprite first = new Sprite();
        Sprite second = new Sprite();
        ImageLoader intro = Intro(first, second);

        // The first step shows the first sprite. The checks just before and just after one
        // interval place the switch to the second sprite at interval seconds.
        Engine.Step();
        Assert.Same(first, intro.imageDisplay.sprite);
        Engine.Run(intro.interval - 0.1f);
        Assert.Same(first, intro.imageDisplay.sprite);
        Engine.Run(0.1f);
        Assert.Same(second, intro.imageDisplay.sprite);
        // After the last sprite's interval the loader sets "Start" but stays in scene 1 until
        // transitionTime has also passed. The final check expects the trigger to have been set
        // exactly once.
        Engine.Run(intro.interval + 0.1f);
        Assert.Contains("Start", intro.transition.triggersSet);
        Assert.Equal(1, ActiveScene);
        Engine.Run(intro.transitionTime);
        Assert.Equal(2, ActiveScene);
        Assert.Equal(new[] { "Start" }, intro.transition.triggersSet);
    }

    [Fact]
    public void ImageLoaderWithNoSpritesMovesOnAtOnce()
    {
        // With an empty sprite array, two steps are enough to reach the "Start" trigger, so no
        // interval is waited out.
        ImageLoader intro = Intro();

        Engine.Step();
        Engine.Step();

        Assert.Contains("Start", intro.transition.triggersSet);
        Engine.Run(intro.transitionTime);
        Assert.Equal(2, ActiveScene);
    }

    /// <summary>
    /// The AudioSource and Text go on the timer's own GameObject, because the tests fetch the sound
    /// with GetComponent on the timer.
    /// </summary>
    private static CountdownTimer Timer(float totalTime)
    {
        CountdownTimer timer = Make<CountdownTimer>();
        timer.gameObject.AddComponent<AudioSource>();
        timer.timerText = timer.gameObject.AddComponent<Text>();
        timer.totalTime = totalTime;
        return timer;
    }

    [Fact]
    public void CountdownTimerShowsMinutesAndSecondsThenZeroAndHoldsAtMinusOne()
    {
        // With 75.5 seconds the display reads "01:15", which is 1 minute and 15.5 seconds with the
        // fraction dropped. After 15 more seconds, 60.5 seconds remain and the display reads
        // "01:00".
        CountdownTimer timer = Timer(75.5f);

        Engine.Step();
        Assert.Equal("01:15", timer.timerText.text);
        Engine.Run(15f);
        Assert.Equal("01:00", timer.timerText.text);
        // Steps until getCurerentTime turns negative and checks that no minus sign is ever shown.
        // One more step must show "00:00" with the time held at exactly -1.
        while (timer.getCurerentTime() >= 0f)
        {
            Engine.Step();
            Assert.DoesNotContain("-", timer.timerText.text);
        }
        Engine.Step();
        Assert.Equal("00:00", timer.timerText.text);
        Assert.Equal(-1f, timer.getCurerentTime());
    }

    [Fact]
    public void CountdownTimerTurnsYellowQuietlyThenRedWithTheWarningSoundKeptPlaying()
    {
        // Starting from 30 seconds, the first step stops a playing sound. At about 24.9 seconds
        // left the text is yellow and the sound is still stopped. About 15 seconds later the text
        // is red and the sound plays, and it is playing again one step after the test stops it.
        CountdownTimer timer = Timer(30f);
        AudioSource sound = timer.GetComponent<AudioSource>();
        sound.Play();
        Engine.Step();
        Assert.False(sound.isPlaying);

        Engine.Run(5.1f);
        Assert.Equal(Color.yellow, timer.timerText.color);
        sound.Play();
        Engine.Step();
        Assert.False(sound.isPlaying);

        Engine.Run(15f);
        Assert.Equal(Color.red, timer.timerText.color);
        Assert.True(sound.isPlaying);
        sound.Stop();
        Engine.Step();
        Assert.True(sound.isPlaying);
    }

    /// <summary>
    /// Loads the requested scene, names the object "Exit", and gives it a timer from Timer, so
    /// either the player or the time running out can start the transition.
    /// </summary>
    private static SceneLoader Exit(int scene, float totalTime)
    {
        SceneManager.LoadScene(scene);
        SceneLoader exit = Make<SceneLoader>("Exit");
        exit.transition = Make<Animator>();
        exit.timerScript = Timer(totalTime);
        return exit;
    }

    [Fact]
    public void SceneLoaderLoadsTheNextSceneWhenThePlayerEntersIt()
    {
        SceneLoader exit = Exit(2, 45f);
        GameObject player = Player();
        Engine.Step();

        // An object named "Crate" entering loads nothing, even after transitionTime. The player
        // entering twice sets "Start" only once, and after transitionTime the scene goes from 2 to
        // 3.
        exit.gameObject.SendMessage("OnTriggerEnter2D", Make<CapsuleCollider2D>("Crate"));
        Engine.Run(exit.transitionTime + 0.1f);
        Assert.Equal(2, ActiveScene);

        exit.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<CapsuleCollider2D>());
        exit.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<CapsuleCollider2D>());
        Assert.Equal(new[] { "Start" }, exit.transition.triggersSet);
        Engine.Run(exit.transitionTime);
        Assert.Equal(3, ActiveScene);
    }

    [Theory]
    [InlineData(2, 9)]
    [InlineData(10, 0)]
    public void SceneLoaderLoadsTheTimeUpSceneOrTheMenuPastSceneNine(int scene, int timeUpScene)
    {
        // With one second on the clock, the scene stays put through the first second and changes
        // after transitionTime. Per the InlineData, scene 2 leads to scene 9 and scene 10 leads to
        // scene 0.
        SceneLoader exit = Exit(scene, 1f);

        Engine.Run(1f);
        Assert.Equal(scene, ActiveScene);
        Engine.Run(exit.transitionTime + 0.1f);
        Assert.Equal(timeUpScene, ActiveScene);
        Assert.Equal(new[] { "Start" }, exit.transition.triggersSet);
    }

    /// <summary>
    /// lockInterval is set to 2 and one step is run so the component has updated once before the
    /// test sets any input.
    /// </summary>
    private static PlayerMovement Runner()
    {
        PlayerMovement movement = Player().AddComponent<PlayerMovement>();
        movement.lockInterval = 2f;
        Engine.Step();
        return movement;
    }

    [Fact]
    public void PlayerRunsBothWaysIdlesAndJumpsFromTheGround()
    {
        PlayerMovement movement = Runner();
        Rigidbody2D body = movement.GetComponent<Rigidbody2D>();
        Animator animator = movement.GetComponent<Animator>();
        AudioSource footsteps = movement.GetComponent<AudioSource>();

        // Holding right for one second gives velocity.x equal to speed and puts x between 3.3 and
        // 3.5. flipX is true while moving right and false while moving left.
        Engine.SetAxis("Horizontal", 1f);
        Engine.Run(1f);
        Assert.Equal(movement.speed, body.velocity.x);
        Assert.InRange(movement.transform.position.x, 3.3f, 3.5f);
        Assert.True(movement.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal("Phyllis_Run", animator.playedState);
        Assert.True(footsteps.isPlaying);

        Engine.SetAxis("Horizontal", -1f);
        Engine.Step();
        Assert.Equal(-movement.speed, body.velocity.x);
        Assert.False(movement.GetComponent<SpriteRenderer>().flipX);

        Engine.SetAxis("Horizontal", 0f);
        Engine.Step();
        Assert.Equal("Phyllis_Idle", animator.playedState);
        Assert.False(footsteps.isPlaying);

        // Jump sets velocity.y to jumpForce in the same step, but the jump animation shows one
        // step later. Setting a negative vertical velocity then plays the falling state.
        Engine.Press("Jump");
        Engine.Step();
        Assert.Equal(movement.jumpForce, body.velocity.y);
        Engine.Step();
        Assert.Equal("Phyllis_Jump", animator.playedState);

        body.velocity = new Vector2(0f, -1f);
        Engine.Step();
        Assert.Equal("Phyllis_Falling", animator.playedState);
    }

    [Fact]
    public void PlayerCannotJumpInTheAir()
    {
        PlayerMovement movement = Runner();
        Rigidbody2D body = movement.GetComponent<Rigidbody2D>();

        // Pressing Jump with a vertical velocity of 1 or -1 leaves velocity.y unchanged in both
        // cases.
        foreach (float fall in new[] { 1f, -1f })
        {
            body.velocity = new Vector2(0f, fall);
            Engine.Step();
            Engine.Press("Jump");
            Engine.Step();
            Assert.Equal(fall, body.velocity.y);
        }
    }

    [Fact]
    public void TouchingAnEnemyLocksThePlayersInputForLockInterval()
    {
        PlayerMovement movement = Runner();
        Rigidbody2D body = movement.GetComponent<Rigidbody2D>();

        // A collision with an untagged object locks nothing, so right input applies at once. An
        // "Enemy"-tagged collision switches to idle immediately and keeps velocity.x at speed,
        // even while holding left, until lockInterval has passed (between 1.9 and 2.1 seconds).
        movement.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Crate")));
        Engine.SetAxis("Horizontal", 1f);
        Engine.Step();
        Assert.Equal(movement.speed, body.velocity.x);

        GameObject fox = new GameObject("Fox") { tag = "Enemy" };
        movement.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(fox));
        Assert.Equal("Phyllis_Idle", movement.GetComponent<Animator>().playedState);
        Engine.SetAxis("Horizontal", -1f);
        Engine.Run(movement.lockInterval - 0.1f);
        Assert.Equal(movement.speed, body.velocity.x);
        Engine.Run(0.2f);
        Assert.Equal(-movement.speed, body.velocity.x);
    }

    [Fact]
    public void CameraFollowsTheTargetUpAboveOffsetAndEasesBackOtherwise()
    {
        // The camera starts at (1, 0, -10) with offset 1, and the target is at y 3, which is above
        // the offset. One step moves y from 0 to 3 × smoothSpeed, two seconds bring it to about 3,
        // and x and z never change.
        CameraFollow follow = Make<CameraFollow>("Camera");
        follow.transform.position = new Vector3(1f, 0f, -10f);
        follow.target = new GameObject("Target").transform;
        follow.offset = 1f;
        follow.target.position = new Vector3(5f, 3f, 0f);

        Engine.Step();
        Assert.Equal(3f * follow.smoothSpeed, follow.transform.position.y, 4);
        Engine.Run(2f);
        Assert.Equal(3f, follow.transform.position.y, 2);
        Assert.Equal(1f, follow.transform.position.x);
        Assert.Equal(-10f, follow.transform.position.z);

        // At y 0.5 the target is no longer above the offset of 1, so the camera eases back to y 0.
        follow.target.position = new Vector3(5f, 0.5f, 0f);
        Engine.Run(2f);
        Assert.Equal(0f, follow.transform.position.y, 2);
    }

    [Fact]
    public void NpcPatrolsSpeaksOnEachApproachAndPushesThePlayerBack()
    {
        // The NPC starts at x 2 and is at about 1.5 after half a second. It faces left (scale -1)
        // a step later and faces right again after 1.1 seconds. It says nothing while the player
        // is at x 10.
        NPCMovement npc = Make<NPCMovement>("NPC");
        npc.transform.position = new Vector3(2f, 0f, 0f);
        npc.dialogueText = Make<Text>();
        GameObject player = Player(10f);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();

        Engine.Run(0.5f);
        Assert.Equal(1.5f, npc.transform.position.x, 1);
        Engine.Step();
        Assert.Equal(-1f, npc.transform.localScale.x);
        Engine.Run(1.1f);
        Assert.Equal(1f, npc.transform.localScale.x);
        Assert.Equal("", npc.dialogueText.text);

        // Within 0.9 units the dialogue appears. Clearing the text and stepping again leaves it
        // empty, so the NPC speaks once per approach rather than every step.
        player.transform.position = new Vector3(npc.transform.position.x + 0.9f, 0f, 0f);
        Engine.Step();
        Assert.Equal(npc.dialogue, npc.dialogueText.text);
        npc.dialogueText.text = "";
        Engine.Step();
        Assert.Equal("", npc.dialogueText.text);

        // Leaving and returning counts as a new approach. At 0.5 units, with the player moving at
        // 3.5, the velocity becomes (-aggressiveForce, 0).
        player.transform.position = new Vector3(10f, 0f, 0f);
        Engine.Step();
        player.transform.position = new Vector3(npc.transform.position.x + 0.5f, 0f, 0f);
        body.velocity = new Vector2(3.5f, 0f);
        Engine.Step();
        Assert.Equal(npc.dialogue, npc.dialogueText.text);
        Assert.Equal(-npc.aggressiveForce, body.velocity.x);
        Assert.Equal(0f, body.velocity.y);

        // Once the player has gone, the text clears after displayDuration.
        player.transform.position = new Vector3(10f, 0f, 0f);
        body.velocity = Vector2.zero;
        Engine.Run(npc.displayDuration);
        Assert.Equal("", npc.dialogueText.text);
    }

    [Fact]
    public void FoxPatrolsStopsAndSpeaksOnContactAndMovesAgainAfterIt()
    {
        EnemyMovement fox = Make<EnemyMovement>("Fox");
        Animator animator = fox.gameObject.AddComponent<Animator>();
        // foxType 2 selects "Fox_Idle2", and after one step the fox has moved left of 0.
        fox.foxType = 2;
        fox.dialogueText = Make<Text>();
        Engine.Step();
        Assert.Equal("Fox_Idle2", animator.playedState);
        Assert.True(fox.transform.position.x < 0f);

        // Contact with the player plays "Fox2_Stop" and shows the dialogue. The fox stays where it
        // stopped for displayDuration, while the text clears.
        fox.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Player()));
        Assert.Equal("Fox2_Stop", animator.playedState);
        Assert.Equal(fox.dialogue, fox.dialogueText.text);
        float stoppedAt = fox.transform.position.x;
        Engine.Run(fox.displayDuration);
        Assert.Equal(stoppedAt, fox.transform.position.x);
        Assert.Equal("", fox.dialogueText.text);

        // When the collision ends, the idle state returns and the fox moves further left.
        fox.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(Player()));
        Engine.Step();
        Assert.Equal("Fox_Idle2", animator.playedState);
        Assert.True(fox.transform.position.x < stoppedAt);
    }

    [Theory]
    [InlineData(true, 1f, 0f)]
    [InlineData(false, 0f, 1f)]
    public void PlatformPingPongsToAPointDistRightOrUpAndDrawsItsGizmos(bool isHorizontal, float right, float up)
    {
        // The platform starts at (1, 2) and goes 5 units right or up and back. At 0.5, 1, 1.5 and
        // 2 seconds it is 2.5, 5, 2.5 and 0 units along. Running for time - Time.time turns these
        // into absolute times.
        PlatformMov mover = Make<PlatformMov>();
        mover.platform = new GameObject("Platform").transform;
        mover.platform.position = new Vector3(1f, 2f, 0f);
        mover.isHorizontal = isHorizontal;

        foreach ((float time, float along) in new[] { (0.5f, 2.5f), (1f, 5f), (1.5f, 2.5f), (2f, 0f) })
        {
            Engine.Run(time - Time.time);
            Assert.Equal(1f + right * along, mover.platform.position.x, 3);
            Assert.Equal(2f + up * along, mover.platform.position.y, 3);
        }

        // The gizmo lines end at the start point and at the point 5 units along.
        mover.gameObject.SendMessage("OnDrawGizmos");
        Assert.Equal(2, Engine.gizmoLines.Count);
        Assert.Equal(new Vector3(1f, 2f, 0f), Engine.gizmoLines[0].to);
        Assert.Equal(new Vector3(1f + 5f * right, 2f + 5f * up, 0f), Engine.gizmoLines[1].to);
    }

    [Fact]
    public void PlatformShakesWhenThePlayerLandsThenDropsAndIsDestroyed()
    {
        // A collision with a non-player object leaves the platform at y 0 after one second.
        ShakePlat platform = Make<ShakePlat>();
        Engine.Step();
        platform.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Crate")));
        Engine.Run(1f);
        Assert.Equal(0f, platform.transform.position.y);

        // After the player lands, y stays 0 until shakeDuration and is below 0 shortly after. Each
        // later step lowers it by dropSpeed / 60.
        platform.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Player()));
        Engine.Run(platform.shakeDuration - 0.05f);
        Assert.Equal(0f, platform.transform.position.y);
        Engine.Run(0.1f);
        float y = platform.transform.position.y;
        Assert.True(y < 0f);
        Engine.Step();
        Assert.Equal(y - platform.dropSpeed / 60f, platform.transform.position.y, 4);
        Engine.Run(platform.dropDelay - 0.15f);
        // Unity's equality for destroyed objects makes platform compare equal to null once it has
        // been destroyed, which here happens between dropDelay - 0.15 and dropDelay seconds after
        // that step.
        Assert.True(platform != null);
        Engine.Run(0.15f);
        Assert.True(platform == null);
    }

    [Fact]
    public void SpawnerKeepsOneCopyAndReplacesItAfterTimeUntilSpawnWithItsSound()
    {
        // The template is tagged "Platform" but inactive, so FindGameObjectWithTag, which skips
        // inactive objects, finds only the spawned copy.
        GameObject prefab = new GameObject("Platform") { tag = "Platform" };
        prefab.SetActive(false);
        PlatSpawner spawner = Make<PlatSpawner>("Spawner");
        spawner.transform.position = new Vector3(4f, 1f, 0f);
        spawner.prefabToSpawn = prefab;
        AudioSource sound = spawner.gameObject.AddComponent<AudioSource>();

        Engine.Step();
        GameObject first = GameObject.FindGameObjectWithTag("Platform");
        Assert.Equal(new Vector3(4f, 1f, 0f), first.transform.position);
        Engine.Run(3f);
        Assert.False(sound.isPlaying);

        // After the copy is destroyed, the next step has no platform and the sound playing. After
        // timeUntilSpawn a new copy appears at the spawner's position (4, 1, 0).
        Object.Destroy(first);
        Engine.Step();
        Assert.Null(GameObject.FindGameObjectWithTag("Platform"));
        Assert.True(sound.isPlaying);
        Engine.Run(spawner.timeUntilSpawn);
        GameObject second = GameObject.FindGameObjectWithTag("Platform");
        Assert.NotSame(first, second);
        Assert.Equal(new Vector3(4f, 1f, 0f), second.transform.position);
        Object.Destroy(second);
        Engine.Step();
        Assert.Null(GameObject.FindGameObjectWithTag("Platform"));
    }
}
