/*
 * Tests that build a level, advance it frame by frame with Engine.Step and move the player
 * directly with PlayerAt. They check progress, finishing, failing, reliving, skin swaps, and what
 * springs, rotators, sliders, movers, wind and contact effects do. The base SceneTest constructor
 * runs before this class's constructor, so each test builds its level into a cleared scene with no
 * panels. Results are read from transforms and rigidbodies, from the top of the UIManager stack,
 * and from console text captured by Output.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The level as the start builds it: the player runs along y = 0 at speed 5 from x = 0; checkpoints
/// at (0, 0), (30, 2) and (60, 0); Terrain at 32; the goal at 45.
/// </summary>
public class LevelTests : SceneTest
{
    private readonly LevelControl level;

    public LevelTests()
    {
        level = LevelScene.Build();
    }

    [Fact]
    public void StartSpawnsTheSelectedSkinAtBornPosAndTheCameraFollows()
    {
        var player = level.GetComponentInChildren<Player>();
        Assert.Equal("player_0(Clone)", player.gameObject.name);
        Assert.Equal(Vector3.zero, player.transform.position);
        // Ten steps carry the player from 0 to 1, or 0.1 per step at speed 5. The camera is
        // expected to sit 2.5 behind on x.
        Engine.Step(10);
        Assert.Equal(1f, player.transform.position.x, 3);
        Assert.Equal(1f - 2.5f, Camera.main.transform.position.x, 3);
    }

    [Fact]
    public void ProgressRunsFromBornPosToTheEndClampedAndStaysFullOnceFinished()
    {
        Engine.Step(1);
        PlayerAt(level, 9, 0);
        // Progress is measured from born position 0 toward the goal at 45, so x = 9 gives 9 / 45 =
        // 0.2. Positions before the start clamp to 0 and positions past the end clamp to 1.
        Assert.Equal(0.2f, level.GetCurProgress(), 3);
        PlayerAt(level, -5, 0);
        Assert.Equal(0f, level.GetCurProgress());
        PlayerAt(level, 90, 0);
        Assert.Equal(1f, level.GetCurProgress());
        level.FinishLevel();
        // Once the level is finished, moving the player back no longer lowers progress below 1.
        PlayerAt(level, 9, 0);
        Assert.Equal(1f, level.GetCurProgress());
    }

    [Fact]
    public void TheGoalFinishesTheLevelOnce()
    {
        Engine.Step(1);
        PlayerAt(level, 44.5f, 0);
        Engine.Step(1);
        Assert.True(level.HaveFinish);
        Assert.Equal(UIType.UI_COMPLETE_PANEL, UIManager.Instance.PeekUi().type);
        UIManager.Instance.PopUi();
        // A second FinishLevel after the panel is popped pushes nothing, so finishing happens only
        // once.
        level.FinishLevel();
        Assert.Null(UIManager.Instance.PeekUi());
    }

    [Fact]
    public void TheGoalDoesNotFinishAfterFailing()
    {
        Engine.Step(1);
        // Dying before the goal is reached keeps the goal from finishing, and the game-over panel
        // stays on top.
        level.PlayerDied();
        PlayerAt(level, 44.5f, 0);
        Engine.Step(1);
        Assert.False(level.HaveFinish);
        Assert.Equal(UIType.UI_GAME_OVER_PANEL, UIManager.Instance.PeekUi().type);
    }

    [Fact]
    public void TerrainKillsThePlayerOnceUntilRelive()
    {
        Engine.Step(1);
        PlayerAt(level, 30.95f, 0);
        // Output captures the console, where a death announces the vibration.
        Assert.Contains("the device vibrates", Output(() => Engine.Step(1)));
        Assert.True(level.HaveFailed);
        Assert.Equal(UIType.UI_GAME_OVER_PANEL, UIManager.Instance.PeekUi().type);
        var player = level.GetComponentInChildren<Player>();
        Assert.Equal(player.transform.position, GameObject.Find("death_effect(Clone)").transform.position);
        // A second death while already failed prints nothing and pushes no second panel.
        Assert.Equal("", Output(level.PlayerDied));
        Assert.Single(UIManager.m_stack);
    }

    [Fact]
    public void ReliveMovesThePlayerToTheCheckpointBehindIt()
    {
        Engine.Step(1);
        var player = PlayerAt(level, 31.5f, 0);
        // The z offset of 0.5 is expected to survive relive, which replaces only x and y with the
        // checkpoint's.
        player.transform.localPosition = new Vector3(31.5f, 0, 0.5f);
        level.PlayerDied();
        level.Relive();
        Assert.Equal(new Vector3(30, 2, 0.5f), player.transform.position);
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
        Assert.False(level.HaveFailed);
        // Relive works without a prior death. At x = -3 no checkpoint is behind the player, and it
        // lands on the first one at the origin.
        PlayerAt(level, -3, 0);
        level.Relive();
        Assert.Equal(Vector3.zero, player.transform.position);
        // Past every checkpoint, the last one at 60 is used.
        PlayerAt(level, 100, 0);
        level.Relive();
        Assert.Equal(new Vector3(60, 0, 0), player.transform.position);
    }

    [Fact]
    public void RefreshReplacesThePlayerWithTheSkinSelectedNow()
    {
        var old = level.GetComponentInChildren<Player>();
        var skins = (SkinDataObject)ScriptObjectManager.Instance.GetScriptObjectByName("SkinDataObject");
        skins.curSelectIndex = 1;
        level.RefreshPlayer();
        // Unity's bool conversion is false for a destroyed object, so the old player has been
        // destroyed.
        Assert.False(old);
        Assert.Equal("player_1(Clone)", level.GetComponentInChildren<Player>().gameObject.name);
    }

    [Fact]
    public void TheSpringBouncesThePlayerOnceWithItsVoice()
    {
        Engine.Step(1);
        var player = PlayerAt(level, 29.9f, 2);
        var body = player.GetComponent<Rigidbody>();
        Assert.Contains("Main Camera plays eclap", Output(() => Engine.Step(1)));
        // The spring sets velocity to (6, 2, 0) and plays its eclap voice from the main camera.
        // Five more steps leave that velocity unchanged.
        Assert.Equal(new Vector3(6, 2, 0), body.velocity);
        Engine.Step(5);
        Assert.Equal(new Vector3(6, 2, 0), body.velocity);
        player.ResetStatus();
        PlayerAt(level, 29.9f, 2);
        Engine.Step(1);
        // After ResetStatus the player runs at (5, 0, 0) again, and the used spring does not
        // bounce it a second time.
        Assert.Equal(new Vector3(5, 0, 0), body.velocity);
    }

    [Fact]
    public void TheRotatingObjectTurnsToItsAngleSnapsAndStays()
    {
        var rotate = GameObject.Find("RotateObject").transform;
        Engine.Step(1);
        PlayerAt(level, 9.5f, 0);
        Engine.Step(46);
        Assert.Equal(45f, rotate.localEulerAngles.z, 1);
        Engine.Step(50);
        // The rotation ends exactly on 90 degrees rather than on a fraction past it. Triggering
        // again at the same place turns it no further.
        Assert.Equal(Quaternion.Euler(0, 0, 90), rotate.localRotation);
        PlayerAt(level, 9.5f, 0);
        Engine.Step(20);
        Assert.Equal(Quaternion.Euler(0, 0, 90), rotate.localRotation);
        var flip = LevelScene.Add("Flip", 0, 9, null).AddComponent<RotateObject>();
        flip.rotateX = true;
        flip.angleSpeed = 50;
        flip.rotateAngle = 180;
        // StartRotate can be called directly, with no player contact, and rotateX turns the object
        // about x instead of z.
        flip.StartRotate();
        Engine.Step(200);
        Assert.Equal(Quaternion.Euler(180, 0, 0), flip.transform.localRotation);
    }

    [Fact]
    public void TheSlidingObjectMovesWithThePlayerToItsTargetThenFreezes()
    {
        var slide = GameObject.Find("TranslateObject");
        Engine.Step(1);
        PlayerAt(level, 12.5f, 0);
        Engine.Step(100);
        Assert.InRange(slide.transform.localPosition.x, 17.5f, 18.5f);
        // 126 is RigidbodyConstraints.FreezeAll, so at its target the slider is frozen in position
        // and rotation, and its sound has stopped.
        Assert.Equal((RigidbodyConstraints)126, slide.GetComponent<Rigidbody>().constraints);
        Assert.False(slide.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void LoopMoversTurnBackAtTheirEnds()
    {
        var horizontal = GameObject.Find("HorizontalMover").transform;
        var vertical = GameObject.Find("VerticalMover").transform;
        // The vertical mover moves without a Rigidbody.
        Assert.Null(vertical.GetComponent<Rigidbody>());
        Engine.Step(120);
        var x = horizontal.position.x;
        var y = vertical.position.y;
        // After 120 steps both movers sit near their far ends, so one more step must carry them
        // back.
        Assert.InRange(x, 22, 26);
        Assert.InRange(y, 5, 8);
        Engine.Step(1);
        Assert.True(horizontal.position.x < x);
        Assert.True(vertical.position.y < y);
    }

    [Fact]
    public void WindPushesThePlayerInside()
    {
        Engine.Step(1);
        var player = PlayerAt(level, 21, 0);
        Engine.Step(1);
        // Inside the wind, one frame adds 10 times deltaTime to the run speed of 5 on x.
        Assert.Equal(5 + 10 * Time.deltaTime, player.GetComponent<Rigidbody>().velocity.x, 4);
    }

    [Fact]
    public void ContactEffectsPlayOnceAndParticlesShowOnContact()
    {
        var anim = GameObject.Find("AnimationObject").GetComponent<Animation>();
        var audio = GameObject.Find("AudioObject").GetComponent<AudioSource>();
        audio.GetComponent<AudioObject>().isPlayAwake = true;
        Engine.Step(1);
        Assert.Null(GameObject.Find("Sparks"));
        Engine.Step(90);
        Assert.True(anim.isPlaying);
        Assert.NotNull(GameObject.Find("Sparks"));
        // While isPlayAwake is set, the audio stays silent through 90 steps even though the
        // animation and sparks have started.
        Assert.False(audio.isPlaying);
        audio.GetComponent<AudioObject>().isPlayAwake = false;
        PlayerAt(level, 5.5f, 0);
        Engine.Step(1);
        Assert.True(audio.isPlaying);
        audio.Stop();
        PlayerAt(level, 3, 0);
        // Starting from x = 3, 30 steps at 0.1 carry the player to 6, back over the object, yet
        // the stopped audio does not restart.
        Engine.Step(30);
        Assert.False(audio.isPlaying);
    }
}
