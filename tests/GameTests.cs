/*
 * xUnit tests that each start from an empty stub scene holding a Character tagged Player with a
 * Rigidbody2D. Each test attaches one script through Make, drives it with Engine.Send for contacts
 * and Engine.Step for frames, and checks sprites, transforms, bodies, Time.timeScale or
 * Application.level. The scene, coroutines, input and time all live in static fields of the stub,
 * so the assembly attribute turns off parallel runs to keep tests from sharing that state.
 */
using UnityEngine;
using Xunit;
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    public GameObject player;

    public GameTests()
    {
        // Clears what the previous test left, including Time.timeScale and Application.level,
        // which many checks expect to start at 1 and null.
        Engine.NewScene();
        player = new GameObject("Character", "Player");
        player.AddComponent<Rigidbody2D>();
    }

    /// <summary>
    /// The new object joins the scene, so Engine.Step will call the script's Start and Update.
    /// </summary>
    public static T Make<T>(string name, string tag = "Untagged") where T : MonoBehaviour, new()
    {
        return new GameObject(name, tag).AddComponent<T>();
    }

    [Fact]
    public void AlertShowsEachStageInTurnAndResetsOnExit()
    {
        var alert = Make<Alert>("Guard");
        var sr = alert.gameObject.AddComponent<SpriteRenderer>();
        alert.sprite = new Sprite(); alert.sprite0 = new Sprite(); alert.sprite1 = new Sprite(); alert.sprite2 = new Sprite();
        // Timeline the checks expect after the enter: sprite at once and still after 1 second,
        // sprite1 at 1.5, sprite2 at 3 and sprite0 at 4.5; after the exit, count 0 and sprite0
        // held.
        Engine.Send(alert.gameObject, "OnTriggerEnter2D", player);
        Assert.Same(alert.sprite, sr.sprite);
        Engine.Step(1);
        Assert.Same(alert.sprite, sr.sprite);
        Engine.Step(0.5f);
        Assert.Same(alert.sprite1, sr.sprite);
        Engine.Step(1.5f);
        Assert.Same(alert.sprite2, sr.sprite);
        Engine.Step(1.5f);
        Assert.Same(alert.sprite0, sr.sprite);
        Engine.Send(alert.gameObject, "OnTriggerExit2D", player);
        Assert.Same(alert.sprite0, sr.sprite);
        Assert.Equal(0, alert.count);
        Engine.Step(1.5f);
        Assert.Same(alert.sprite0, sr.sprite);
    }

    [Fact]
    public void BombFinWinsOnlyForTheBomb()
    {
        var fin = Make<BombFin>("Finish");
        var youWin = new GameObject("YouWin").transform;
        youWin.localScale = new Vector3(0, 0, 0);
        Engine.Send(fin.gameObject, "OnTriggerEnter2D", new GameObject("Box"));
        Engine.Step(4);
        Assert.Equal(new Vector3(0, 0, 0), youWin.localScale);
        Assert.Null(Application.level);
        Engine.Send(fin.gameObject, "OnTriggerEnter2D", new GameObject("Bomb"));
        Assert.Equal(0.25f, Time.timeScale);
        Assert.Equal(new Vector3(1, 1, 1), youWin.localScale);
        // At time scale 0.25 each Step(1) gives a deltaTime of 0.25, so the Menu load is expected
        // after 0.5 scaled seconds but not after 0.25.
        Engine.Step(1);
        Assert.Null(Application.level);
        Engine.Step(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Menu", Application.level);
    }

    [Fact]
    public void BotMovePatrolsAndHoldsWhileAlerted()
    {
        var bot = Make<BotMove>("Guard", "Guard");
        var rb = bot.gameObject.AddComponent<Rigidbody2D>();
        var sr = bot.gameObject.AddComponent<SpriteRenderer>();
        bot.move = 1;
        bot.sprite = sr.sprite = new Sprite();
        bot.endPosition = new Vector3(2, 0, 0);
        bot.startPosition = new Vector3(-2, 0, 0);
        Engine.Step(0.5f);
        // Velocity is expected to equal the end point itself, (2,0,0), then after the 2.5 second
        // mark the start point with the scale turned to -1; once the renderer shows another
        // sprite, -1 is expected to hold for 2 more seconds.
        Assert.Equal(bot.endPosition, rb.velocity);
        Engine.Step(2);
        Assert.Equal(-1, bot.transform.localScale.x);
        Assert.Equal(bot.startPosition, rb.velocity);
        sr.sprite = new Sprite();
        Engine.Step(2);
        Assert.Equal(-1, bot.transform.localScale.x);
        Engine.Step(5);
        Assert.Equal(1, bot.transform.localScale.x);
        Assert.Equal(bot.startPosition, rb.velocity);
    }

    [Fact]
    public void DoorOpensForItsTagAndCloses()
    {
        var door = Make<Door>("Door");
        door.theTag = "Player";
        door.thePositionToMoveTo = new Vector3(0, 5, 0);
        door.speed = 2;
        door.waitTime = 1;
        // No Step has run, so Time.deltaTime is still 0; the expected (0,2,0) is speed 2 toward
        // (0,5,0) in one go, and one second later, the waitTime, the door is expected back at og.
        Engine.Send(door.gameObject, "OnTriggerEnter2D", new GameObject("Box"));
        Assert.Equal(new Vector3(0, 0, 0), door.transform.position);
        Engine.Send(door.gameObject, "OnTriggerEnter2D", player);
        Assert.Equal(new Vector3(0, 2, 0), door.transform.position);
        Engine.Step(1);
        Assert.Equal(door.og, door.transform.position);
    }

    [Fact]
    public void DragCarriesTheBoxWhileFIsHeld()
    {
        var drag = Make<Drag>("Box");
        var rb = drag.gameObject.AddComponent<Rigidbody2D>();
        drag.@object = drag.gameObject;
        drag.player = "Character";
        drag.newParent = player.transform;
        drag.originParent = new GameObject("Level").transform;
        drag.charPos = new Vector3(1, 0, 0);
        // After the release the box is expected back under originParent with mass 4 and gravity 1,
        // and pressing f again without a new collision must not pick it up.
        Input.Press("f");
        Engine.Send(drag.gameObject, "OnCollisionEnter2D", player);
        Engine.Step(0.1f);
        Assert.Same(drag.newParent, drag.transform.parent);
        Assert.Equal(drag.charPos, drag.transform.localPosition);
        Assert.Equal(0, rb.mass);
        Assert.Equal(0, rb.gravityScale);
        Input.Release("f");
        Engine.Step(0.1f);
        Assert.Same(drag.originParent, drag.transform.parent);
        Assert.Equal(4, rb.mass);
        Assert.Equal(1, rb.gravityScale);
        Input.Press("f");
        Engine.Step(0.1f);
        Assert.Same(drag.originParent, drag.transform.parent);
    }

    [Fact]
    public void EndSightDestroysItsObjectOnlyForItsTriggers()
    {
        var end = Make<EndSight>("SightEnd");
        end.@object = new GameObject("Sight");
        end.trigger = new GameObject("Wall");
        end.trigger2 = new GameObject("Floor");
        // Sight must survive a player contact; after trigger2 hits it is expected to outlast one
        // 0.1 second step, and since the stub's Destroy acts at once, that delay is the script's.
        Engine.Send(end.gameObject, "OnCollisionEnter2D", player);
        Engine.Step(1);
        Assert.NotNull(GameObject.Find("Sight"));
        Engine.Send(end.gameObject, "OnCollisionEnter2D", end.trigger2);
        Engine.Step(0.1f);
        Assert.NotNull(GameObject.Find("Sight"));
        Engine.Step(0.1f);
        Assert.Null(GameObject.Find("Sight"));
    }

    [Fact]
    public void GravityZonesLightenAndRestoreEachBody()
    {
        var box = new GameObject("Box").AddComponent<Rigidbody2D>();
        var guard = new GameObject("Guard", "Guard").AddComponent<Rigidbody2D>();
        var down = Make<GravityDown>("Down").gameObject;
        var up = Make<GravityUp>("Up").gameObject;
        // The player body was never given a gravity scale here, so its stub default of 0 is not
        // what the expected 3 comes from.
        var character = player.GetComponent<Rigidbody2D>();
        foreach (var body in new[] { character, box, guard })
        {
            Engine.Send(down, "OnTriggerEnter2D", body.gameObject);
            Assert.Equal(0.1f, body.gravityScale);
            Engine.Send(up, "OnTriggerEnter2D", body.gameObject);
        }
        Assert.Equal(3, character.gravityScale);
        Assert.Equal(1, box.gravityScale);
        Assert.Equal(1, guard.gravityScale);
    }

    [Fact]
    public void TabReloadsTheLevel()
    {
        var level1 = Make<Level1>("Reload");
        Time.timeScale = 0.25f;
        Input.Press("tab");
        Engine.Step(0.1f);
        Assert.Equal(1, Application.level);
        Assert.Equal(1, Time.timeScale);
        // tab is still held but no longer in Input.down, and Level1's object is out of the scene,
        // so only Reload2 runs on the next step.
        MonoBehaviour.Destroy(level1.gameObject);
        Make<Reload2>("Reload");
        Engine.Step(0.1f);
        Assert.Equal("LevelTwoPrototype", Application.level);
    }

    [Fact]
    public void ExitAndMenuLoadForThePlayer()
    {
        var exit = Make<Level2>("Exit");
        // Both loads happen inside Send with no Step; each is expected to reset a 0.25 time scale
        // to 1.
        exit.level = "LevelTwoPrototype";
        var menu = Make<Menu>("Menu").gameObject;
        Time.timeScale = 0.25f;
        Engine.Send(exit.gameObject, "OnTriggerEnter2D", player);
        Assert.Equal("LevelTwoPrototype", Application.level);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0.25f;
        Engine.Send(menu, "OnTriggerEnter2D", player);
        Assert.Equal(0, Application.level);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Steps first and then sends a stay message, as a frame with the player still inside the sight
    /// would.
    /// </summary>
    void Stay(GameObject sight, float seconds)
    {
        Engine.Step(seconds);
        Engine.Send(sight, "OnTriggerStay2D", player);
    }

    [Fact]
    public void LoseAfterStayingInSightAndResetOnLeaving()
    {
        var lose = Make<Lose>("Sight");
        lose.level = "LevelTwoPrototype";
        var youLose = new GameObject("YouLose").transform;
        // The exit is expected to reset the count, so the loss comes only on the second stay after
        // it; then each 0.3 second step gives deltaTime 0.075, and the load is expected after two
        // of them.
        Stay(lose.gameObject, 0.3f);
        Engine.Send(lose.gameObject, "OnTriggerExit2D", player);
        Stay(lose.gameObject, 0.3f);
        Assert.Equal(1, Time.timeScale);
        Stay(lose.gameObject, 0.3f);
        Assert.Equal(0.25f, Time.timeScale);
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), youLose.localScale);
        Engine.Step(0.3f);
        Assert.Null(Application.level);
        Engine.Step(0.3f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("LevelTwoPrototype", Application.level);
    }

    [Fact]
    public void ReLevel1ReloadsOnceYouLoseShows()
    {
        Make<ReLevel1>("Reload");
        var youLose = new GameObject("YouLose").transform;
        // Hidden YouLose must trigger nothing for a whole second; once shown, the reload of index
        // 1 is expected on the third 0.1 second step.
        youLose.localScale = new Vector3(0, 0, 0);
        Engine.Step(1);
        youLose.localScale = new Vector3(0.5f, 0.5f, 1);
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.Null(Application.level);
        Engine.Step(0.1f);
        Assert.Equal(1, Application.level);
    }

    [Fact]
    public void QShowsControlsOnlyWhileHeld()
    {
        Make<ShowControls>("Keys");
        var controls = new GameObject("Controls").transform;
        Input.Press("q");
        Engine.Step(0.1f);
        Assert.Equal(new Vector3(0.9477383f, 0.7572898f, 1), controls.localScale);
        Input.Release("q");
        Engine.Step(0.1f);
        Assert.Equal(new Vector3(0, 0, 0), controls.localScale);
    }

    [Fact]
    public void TeleportMovesItselfForItsTag()
    {
        var teleport = Make<Teleport>("Teleport");
        teleport.theTag = "Player";
        teleport.thePositionToMoveTo = new Vector3(3, 4, 0);
        // The Player contact is expected to move the teleport object itself, not the player.
        Engine.Send(teleport.gameObject, "OnCollisionEnter2D", new GameObject("Box"));
        Assert.Equal(new Vector3(0, 0, 0), teleport.transform.position);
        Engine.Send(teleport.gameObject, "OnCollisionEnter2D", player);
        Assert.Equal(teleport.thePositionToMoveTo, teleport.transform.position);
    }

    [Fact]
    public void ToBombAndToLevel1LoadAfterTheirTime()
    {
        Make<ToBomb>("Intro").level = "Bomb";
        Make<ToLevel1>("Story").level = "Level1";
        // deltaTime per step is 1, then 18 × 0.5 = 9, then 2 × 0.5 = 1 because the scale is read
        // at the start of the step, then 4 and 1; Bomb is expected after a total of 11 but not 10,
        // Level1 after 16 but not 15.
        Engine.Step(1);
        Time.timeScale = 0.5f;
        Engine.Step(18);
        Assert.Null(Application.level);
        Engine.Step(2);
        Assert.Equal("Bomb", Application.level);
        Assert.Equal(1, Time.timeScale);
        Engine.Step(4);
        Assert.Equal("Bomb", Application.level);
        Engine.Step(1);
        Assert.Equal("Level1", Application.level);
    }
}
