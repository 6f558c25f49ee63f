/*
 * Checks the game scripts by driving them through the Engine: each test builds the objects a scene
 * would hold and sets the fields the inspector would set. It then runs frames, trigger touches,
 * axes and key presses, and asserts on positions, texts, active flags, Time.timeScale and the
 * scene or quit request Engine records. Engine state is static, so the constructor resets it
 * before every test. Theories run one body over the four player scripts and the ten ball spawners,
 * reaching fields those types don't share by reflection or dynamic.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests() => Engine.Reset();

    /// <summary>
    /// The object is named after its tag and gets a Collider2D, because Engine.Touch calls no
    /// handler unless both objects have one.
    /// </summary>
    static GameObject Tagged(string tag)
    {
        var gameObject = new GameObject(tag) { tag = tag };
        gameObject.AddComponent<Collider2D>();
        return gameObject;
    }

    /// <summary>
    /// Each UI component gets its own GameObject, so its activeSelf can be checked apart from the
    /// others.
    /// </summary>
    static T Ui<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// Touches run their handlers at once, outside any frame. The single frame after them lets
    /// Update act on the new lives count, for example by asking for a reload at zero.
    /// </summary>
    static void HitObstacle(GameObject player, int times)
    {
        var obstacle = Tagged("Engeller");
        for (int i = 0; i < times; i++)
            Engine.Touch(player, obstacle);
        Engine.Frame(0.02f);
    }

    public static TheoryData<Func<GameObject, MonoBehaviour>> Players => new()
    {
        g => g.AddComponent<Karakter>(), g => g.AddComponent<Karakter2>(),
        g => g.AddComponent<Karakter3>(), g => g.AddComponent<Karakter4>(),
    };

    [Theory, MemberData(nameof(Players))]
    public void Movement_AxesMoveBySpeedTimesDeltaTime_AndNotWhilePaused(Func<GameObject, MonoBehaviour> add)
    {
        var player = new GameObject("Karakter");
        var script = add(player);
        // GetField returns null for a script with no public odul field, and the ?. then skips the
        // assignment.
        script.GetType().GetField("odul")?.SetValue(script, new GameObject("Odul"));
        // The first frame runs Start, so the start position is read after anything Start does.
        Engine.Frame(0.02f);
        var start = player.transform.position;

        Engine.Axis("Horizontal", 1f);
        Engine.Axis("Vertical", -0.5f);
        // One 0.5 s frame at axes (1, -0.5) is expected to move x by +2 and y by -1, which is 4
        // units per second for each unit of axis.
        Engine.Frame(0.5f);
        Assert.Equal(start.x + 2f, player.transform.position.x, 3);
        Assert.Equal(start.y - 1f, player.transform.position.y, 3);

        // With timeScale 0, Frame sets deltaTime to 0, so a frame of any length must leave the
        // position as it was.
        Time.timeScale = 0;
        Engine.Frame(0.5f);
        Assert.Equal(start.x + 2f, player.transform.position.x, 3);
    }

    /// <summary>
    /// Fills Karakter's fields and runs the first frame, so Start has run before the test begins.
    /// </summary>
    static Karakter Level1(GameObject player)
    {
        var karakter = player.AddComponent<Karakter>();
        karakter.can = Ui<Text>();
        karakter.altin = Ui<Text>();
        karakter.odul = Tagged("Odul");
        Engine.Frame(0.02f);
        return karakter;
    }

    [Fact]
    public void Level1_ObstacleSendsBackAndTakesALife_ZeroLivesReloadsLevel1()
    {
        var player = Tagged("Karakter");
        var karakter = Level1(player);
        Engine.Axis("Horizontal", 1f);
        // The axis is set back to 0 so that the frame inside HitObstacle adds no movement after
        // the reset to x = -8.498.
        Engine.Frame(0.5f);
        Engine.Axis("Horizontal", 0f);

        HitObstacle(player, 1);
        Assert.Equal(-8.498f, player.transform.position.x, 3);
        Assert.Equal("2", karakter.can.text);
        Assert.Null(Engine.scene);

        // Two more hits use up the last of three lives. The frame in HitObstacle should then
        // reload level 1, which is recorded as "SampleScene".
        HitObstacle(player, 2);
        Assert.Equal("SampleScene", Engine.scene);
    }

    [Fact]
    public void Level1_GoldIsCounted_PrizeShowsAtThree_PrizeFreezesTheGame()
    {
        var player = Tagged("Karakter");
        var karakter = Level1(player);
        var gold = Enumerable.Range(0, 3).Select(_ => Tagged("Altınlar")).ToList();

        Engine.Touch(player, gold[0]);
        Engine.Touch(player, gold[1]);
        // After two pieces of gold the text reads "2" and the prize stays hidden, since it appears
        // only at three.
        Engine.Frame(0.02f);
        Assert.Equal("2", karakter.altin.text);
        Assert.False(karakter.odul.activeSelf);

        Engine.Touch(player, gold[2]);
        Engine.Frame(0.02f);
        Assert.True(karakter.odul.activeSelf);

        // Timescale is checked with no frame after the touch, so the freeze must come from the
        // trigger handler itself.
        Engine.Touch(player, karakter.odul);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Gold_HidesWhenTouchedByThePlayerOnly()
    {
        var gold = Tagged("Altınlar");
        gold.AddComponent<Altin1>().altin = gold;

        // Touch hands the other object's collider to Altin1; an "Engeller" object must not hide
        // the gold, a "Karakter" one must.
        Engine.Touch(gold, Tagged("Engeller"));
        Assert.True(gold.activeSelf);
        Engine.Touch(gold, Tagged("Karakter"));
        Assert.False(gold.activeSelf);
    }

    /// <summary>
    /// The square is tagged with its script's class name, for example "MorKare". Its kare field is
    /// found by name, so a T without a public kare field makes the test fail with an exception.
    /// </summary>
    static GameObject Square<T>(out T script) where T : MonoBehaviour, new()
    {
        var square = Tagged(typeof(T).Name);
        square.AddComponent<Rigidbody2D>();
        script = square.AddComponent<T>();
        typeof(T).GetField("kare").SetValue(script, Ui<Text>());
        return square;
    }

    [Fact]
    public void Level2_SquaresOnTheirOwnBasesCount_PrizeShowsAtTwo_ZeroLivesReloadsLevel2()
    {
        var player = Tagged("Karakter");
        var karakter = player.AddComponent<Karakter2>();
        karakter.can = Ui<Text>();
        karakter.odul = Tagged("Odul");
        var mor = Square<MorKare>(out var morKare);
        var yesil = Square<YesilKare>(out _);
        Engine.Frame(0.02f);

        // Karakter2.karesayilari is static, so it is read on the type and not on the instance.
        Engine.Touch(mor, Tagged("YesilBase"));
        Assert.Equal(0, Karakter2.karesayilari);
        Assert.NotNull(mor.GetComponent<Rigidbody2D>());

        // On its own base, the square's text reads "1" and its Rigidbody2D is expected to be gone.
        Engine.Touch(mor, Tagged("MorBase"));
        Engine.Frame(0.02f);
        Assert.Equal("1", morKare.kare.text);
        Assert.Null(mor.GetComponent<Rigidbody2D>());
        Assert.False(karakter.odul.activeSelf);

        // The second square on its base brings the count to two, which shows the prize.
        Engine.Touch(yesil, Tagged("YesilBase"));
        Engine.Frame(0.02f);
        Assert.True(karakter.odul.activeSelf);

        HitObstacle(player, 3);
        Assert.Equal("Level2", Engine.scene);
    }

    [Fact]
    public void Level3_PrizeNeedsBothSquaresAndThreeGold_ZeroLivesReloadsLevel3()
    {
        var player = Tagged("Karakter");
        var karakter = player.AddComponent<Karakter3>();
        karakter.can = Ui<Text>();
        karakter.altin = Ui<Text>();
        karakter.odul = Tagged("Odul");
        var mavi = Square<MaviKare>(out var maviKare);
        var siyah = Square<SiyahKare>(out _);
        Engine.Frame(0.02f);

        Engine.Touch(mavi, Tagged("SiyahBase"));
        Assert.Equal(0, Karakter3.karesayilari);
        Engine.Touch(mavi, Tagged("MaviBase"));
        // Fresh objects tagged "Altınlar" with no Altin1, so only the player's handler reacts to
        // them.
        for (int i = 0; i < 3; i++)
            Engine.Touch(player, Tagged("Altınlar"));
        Engine.Frame(0.02f);
        Assert.Equal("1", maviKare.kare.text);
        Assert.Null(mavi.GetComponent<Rigidbody2D>());
        // One square and three gold are not enough; the prize still waits for the second square.
        Assert.False(karakter.odul.activeSelf);

        Engine.Touch(siyah, Tagged("SiyahBase"));
        Engine.Frame(0.02f);
        Assert.True(karakter.odul.activeSelf);

        HitObstacle(player, 3);
        Assert.Equal("Level3", Engine.scene);
    }

    /// <summary>
    /// Each row gives a spawner and its expected ball velocity. All but TopControl1 have speed 7,
    /// for example 6.261² + 3.130² ≈ 49, which is 7 along (2, -1).
    /// </summary>
    public static TheoryData<Func<GameObject, dynamic>, float, float> Spawners => new()
    {
        { g => g.AddComponent<TopControl1>(), 10f, 0f },
        { g => g.AddComponent<TopControl2>(), 6.261f, -3.130f },
        { g => g.AddComponent<TopControl3>(), 0f, 7f },
        { g => g.AddComponent<TopControl4>(), -7f, 0f },
        { g => g.AddComponent<TopControl5>(), 7f, 0f },
        { g => g.AddComponent<TopController>(), -6.194f, -3.260f },
        { g => g.AddComponent<TopKontrol2>(), -7f, 0f },
        { g => g.AddComponent<TopKontrool1>(), 7f, 0f },
        { g => g.AddComponent<TopKontrool2>(), 0f, 7f },
        { g => g.AddComponent<TopKontrool3>(), 0f, -7f },
    };

    [Theory, MemberData(nameof(Spawners))]
    public void Spawners_FireABallEachInterval_NotWhilePaused(Func<GameObject, dynamic> add, float vx, float vy)
    {
        var prefab = new GameObject("Top");
        prefab.AddComponent<Rigidbody2D>();
        var point = new GameObject("SpawnPoint");
        point.transform.position = new Vector2(3f, -2f);
        var spawner = add(new GameObject("Spawner"));
        spawner.topPrefab = prefab;
        spawner.topSpawnPoint = point.transform;
        float interval = spawner.spawnInterval;
        // The prefab stays in Engine.objects here and has a Rigidbody2D, so it is left out when
        // counting balls.
        GameObject[] Balls() => Engine.objects.Where(o => o != prefab && o.GetComponent<Rigidbody2D>() != null).ToArray();

        // No ball after half an interval, and exactly one after 1.5 intervals, so a ball fires
        // once a full interval has passed and not at start.
        Engine.Frame(interval / 2);
        Assert.Empty(Balls());
        Engine.Frame(interval);
        var ball = Assert.Single(Balls());
        Assert.Equal(3f, ball.transform.position.x);
        Assert.Equal(-2f, ball.transform.position.y);
        Assert.Equal(vx, ball.GetComponent<Rigidbody2D>().velocity.x, 2);
        Assert.Equal(vy, ball.GetComponent<Rigidbody2D>().velocity.y, 2);

        // Frame scales each frame by timeScale, so two paused intervals must add no ball.
        Time.timeScale = 0;
        Engine.Frame(interval);
        Engine.Frame(interval);
        Assert.Single(Balls());
    }

    [Fact]
    public void BallRemoval_TopcuDestroysTheNamedBall_OtherTagsDoNot()
    {
        var ball = new GameObject("Top");
        var cutter = Tagged("Kesici");
        cutter.AddComponent<TopKesmek>().top = ball;

        // Only a touch with a "Topcu" object destroys the ball, which leaves Engine.objects and
        // becomes inactive.
        Engine.Touch(cutter, Tagged("Engeller"));
        Assert.Contains(ball, Engine.objects);
        Engine.Touch(cutter, Tagged("Topcu"));
        Assert.DoesNotContain(ball, Engine.objects);
        Assert.False(ball.activeSelf);
    }

    [Fact]
    public void Pause_EscOpensAndCloses_PrizeOpensTheEndViewThatEscCannotClose()
    {
        var player = Tagged("Karakter");
        var pause = player.AddComponent<PauseMenusu>();
        pause.arkaPlan = new GameObject("ArkaPlan");
        pause.baslikArkaplani = new GameObject("BaslikArkaplani");
        pause.pauseBaslik = Ui<Text>();
        pause.ileriseviye = Ui<Button>();
        pause.yeniden = Ui<Button>();
        pause.anamenu = Ui<Button>();
        Engine.Frame(0.02f);

        // A key press counts only in the next frame, so each press is followed by one frame.
        Engine.Press(KeyCode.Escape);
        Engine.Frame(0.02f);
        Assert.True(pause.arkaPlan.activeSelf);
        Assert.True(pause.yeniden.gameObject.activeSelf);
        Assert.False(pause.ileriseviye.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);

        Engine.Press(KeyCode.Escape);
        Engine.Frame(0.02f);
        Assert.False(pause.arkaPlan.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // The prize touch shows the next-level button with no frame in between, and the ESC after
        // it must keep the overlay shown and time stopped.
        Engine.Touch(player, Tagged("Odul"));
        Assert.True(pause.ileriseviye.gameObject.activeSelf);
        Engine.Press(KeyCode.Escape);
        Engine.Frame(0.02f);
        Assert.True(pause.arkaPlan.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("LevellereGecis", "Leveller", 0f)]
    [InlineData("AnaMenuyeGecis", "MainMenu", 0f)]
    [InlineData("Level1", "SampleScene", 1f)]
    [InlineData("Level2", "Level2", 1f)]
    [InlineData("Level3", "Level3", 1f)]
    [InlineData("WinRound", "winround", 1f)]
    [InlineData("Credit", "Credit", 1f)]
    public void MenuButtons_AskForTheirScene_LevelButtonsRestartTime(string button, string scene, float timeScale)
    {
        var menu = new GameObject("Menu").AddComponent<MenuGecisleri>();
        // Starting from timeScale 0 shows which buttons restart time: all of them do except
        // LevellereGecis and AnaMenuyeGecis.
        Time.timeScale = 0;
        // The button method is looked up by name and called with no arguments.
        typeof(MenuGecisleri).GetMethod(button).Invoke(menu, null);
        Assert.Equal(scene, Engine.scene);
        Assert.Equal(timeScale, Time.timeScale);
        Assert.False(Engine.quit);
    }

    [Fact]
    public void MenuButtons_CikisQuits()
    {
        // Cikis asks to quit and asks for no scene.
        new GameObject("Menu").AddComponent<MenuGecisleri>().Cikis();
        Assert.True(Engine.quit);
        Assert.Null(Engine.scene);
    }
}
