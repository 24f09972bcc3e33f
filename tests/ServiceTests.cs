/*
 * Tests for the services around a level: voice and shake settings, the dollar balance in
 * PlayerPrefs, the panel stack, the ad methods and where a video reward goes, the atlas and
 * script-object caches, gizmo lines, and Range. Tests that need scene objects build the level or
 * add a UI root, and the rest call singletons directly. Each test starts from the state SceneTest
 * clears, and console text is captured with Output to check logs, vibration and drawing.
 */
using PigeonCoopToolkit.Utillities;
using UnityEngine;
using Xunit;

public class ServiceTests : SceneTest
{
    [Fact]
    public void TheVoiceSettingMutesEveryRegisteredSource()
    {
        var level = LevelScene.Build();
        Engine.Step(1);
        // Turning voice off mutes sources already registered. A source whose object gains an
        // AudioObject later is muted on registration.
        UserDataManager.Instance.IsCloseVoice = true;
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Assert.True(GameObject.Find("AudioObject").GetComponent<AudioSource>().mute);
        var later = LevelScene.Add("Later", 0, 0, null);
        var source = later.AddComponent<AudioSource>();
        later.AddComponent<AudioObject>();
        Assert.True(source.mute);
        UnityEngine.Object.Destroy(later);
        // Destroying an object drops its source from the registry, and the camera's source is
        // dropped the same way.
        Assert.DoesNotContain(source, AudioManager.Instance.sources);
        UserDataManager.Instance.IsCloseVoice = false;
        Assert.False(Camera.main.GetComponent<AudioSource>().mute);
        var camera = Camera.main.GetComponent<AudioSource>();
        UnityEngine.Object.Destroy(camera.gameObject);
        Assert.DoesNotContain(camera, AudioManager.Instance.sources);
    }

    [Fact]
    public void ShakeVibratesOnlyWhileOn()
    {
        // Shake prints the vibration line only while IsCloseShake is off.
        Assert.Contains("the device vibrates", Output(Util.ShakeMobile));
        UserDataManager.Instance.IsCloseShake = true;
        Assert.Equal("", Output(Util.ShakeMobile));
    }

    [Fact]
    public void DollarsAreKeptInPlayerPrefsAndFlooredAtZero()
    {
        UserDataManager.Instance.ChangeDollar(5);
        UserDataManager.Instance.ChangeDollar(-8);
        // 5 - 8 = -3 is floored to 0, and adding 7 then stores 7 under DOLLAR_KEY.
        Assert.Equal(0, UserDataManager.Instance.Dollar);
        UserDataManager.Instance.ChangeDollar(7);
        Assert.Equal(7, PlayerPrefs.GetInt("DOLLAR_KEY", 0));
    }

    [Fact]
    public void PanelsStackOnePerTypeUnderTheUiRoot()
    {
        var ui = LevelScene.Add("UI", 0, 0, null).AddComponent<UIManager>();
        // Each panel type is created under the UI root and becomes the top. The count of 8
        // afterward means the enum has eight values.
        foreach (UIType type in System.Enum.GetValues(typeof(UIType)))
        {
            var panel = ui.CreateUI(type);
            Assert.Same(ui.transform, panel.obj.transform.parent);
            Assert.Same(panel, ui.PeekUi());
        }
        // Only one panel per type can be open, so a repeat create returns null.
        Assert.Null(ui.CreateUI(UIType.UI_SHOP_PANEL));
        Assert.Equal(8, UIManager.m_stack.Count);
        var top = ui.PeekUi().obj;
        ui.PopUi();
        // Popping destroys the panel's object, and the previous type in enum order is back on top.
        Assert.False(top);
        Assert.Equal(UIType.UI_GET_NEW_SKIN, ui.PeekUi().type);
        ui.PopAll();
        Assert.Null(ui.PeekUi());
        // Popping an empty stack does nothing.
        ui.PopUi();
        Assert.Null(ui.PeekUi());
        ui.CreateUI(UIType.UI_SHOP_PANEL);
        UnityEngine.Object.Destroy(ui.gameObject);
        ui = LevelScene.Add("UI", 0, 0, null).AddComponent<UIManager>();
        // After the old root is destroyed, its open shop panel no longer blocks a new root from
        // creating another.
        Assert.NotNull(ui.CreateUI(UIType.UI_SHOP_PANEL));
    }

    [Fact]
    public void AdsAreNeverShownAndAVideoRequestOpensTheTip()
    {
        LevelScene.Add("UI", 0, 0, null).AddComponent<UIManager>();
        var ads = LevelScene.Add("Ads", 0, 0, null).AddComponent<AdsManager>();
        // Every insert-ad call reports false. A video request also fails but opens the no-ad tip.
        Assert.False(ads.ShowInsertAd() || ads.ShowInsertAdWithTip() || ads.CheckShowInsertOverGame("over"));
        Assert.False(ads.ShowVedioAd());
        Assert.Equal(UIType.UI_NO_AD_TIP, UIManager.Instance.PeekUi().type);
        ads.TimesAfterLastInsert = 2;
        Assert.Equal(2, PlayerPrefs.GetInt("TIMES_AFTER_INSERT_AD", 0));
    }

    [Fact]
    public void TheVideoRewardGoesToTheTopPanelOnly()
    {
        var level = LevelScene.Build();
        var ui = UIManager.Instance;
        Engine.Step(1);
        // With no panel, or the settings panel, on top, the reward is ignored and nothing is
        // logged.
        Assert.Equal("", Output(AdsManager.Instance.ShowVedioAdComplete));
        ui.CreateUI(UIType.UI_SETTING_PANEL);
        Assert.Equal("", Output(AdsManager.Instance.ShowVedioAdComplete));
        ui.PopUi();
        ui.CreateUI(UIType.UI_COMPLETE_PANEL);
        // The complete panel's reward is logged as an analytics event named for the panel.
        Assert.Contains("TK_PLAY_VEDIO_AD: UI_COMPLETE_PANEL", Output(AdsManager.Instance.ShowVedioAdComplete));
        ui.PopUi();
        ui.CreateUI(UIType.UI_SHOP_PANEL);
        AdsManager.Instance.ShowVedioAdComplete();
        ui.PopUi();
        // Starting from empty PlayerPrefs, the rewards so far leave the balance at 150.
        Assert.Equal(150, UserDataManager.Instance.Dollar);
        var player = PlayerAt(level, 31.5f, 0);
        level.PlayerDied();
        AdsManager.Instance.ShowVedioAdComplete();
        // On the game-over panel the reward relives the player at the checkpoint behind it and
        // closes the panel.
        Assert.Equal(new Vector3(30, 2, 0), player.transform.position);
        Assert.False(level.HaveFailed);
        Assert.Null(ui.PeekUi());
    }

    [Fact]
    public void SpritesComeFromCachedAtlasesAndAMissingAtlasIsNotCached()
    {
        var atlases = AtlasManager.Instance;
        Assert.Equal("coin", atlases.GetSpriteByName("TestAtlas", "coin").name);
        Assert.Null(atlases.GetSpriteByName("TestAtlas", "gem"));
        // A failed atlas load is not cached, so the same name loads once the file exists. After
        // the file is deleted, the cached atlas still answers.
        Assert.Null(atlases.GetSpriteByName("Later", "coin"));
        WithResource("Atlases/Later", "{\"SpriteAtlas\": {\"sprites\": [\"coin\"]}}",
            () => Assert.NotNull(atlases.GetSpriteByName("Later", "coin")));
        Assert.NotNull(atlases.GetSpriteByName("Later", "coin"));
    }

    [Fact]
    public void ScriptObjectsAreCachedAndAFailedLoadStaysNull()
    {
        var scriptObjects = ScriptObjectManager.Instance;
        var skins = scriptObjects.GetScriptObjectByName("SkinDataObject");
        Assert.IsType<SkinDataObject>(skins);
        Assert.Same(skins, scriptObjects.GetScriptObjectByName("SkinDataObject"));
        Assert.Null(scriptObjects.GetScriptObjectByName("Later"));
        // For script objects, a failed load is remembered, and the name stays null even after the
        // file appears.
        WithResource("ScriptObjects/Later", "{\"SkinDataObject\": {}}",
            () => Assert.Null(scriptObjects.GetScriptObjectByName("Later")));
    }

    [Fact]
    public void GizmosDrawTheCircleSegmentsAndTheArrowHead()
    {
        // With normal up, radius 1 and 4 segments, the circle lies in the x-z plane through
        // (0,0,1), (1,0,0), (0,0,-1) and (-1,0,0), and it closes back at the start.
        var circle = Output(() => GizmosExtra.GizmosDrawCircle(Vector3.zero, Vector3.up, 1, 4));
        Assert.Equal(new[]
        {
            "Gizmos.DrawLine (0.00, 0.00, 1.00) (1.00, 0.00, 0.00)",
            "Gizmos.DrawLine (1.00, 0.00, 0.00) (0.00, 0.00, -1.00)",
            "Gizmos.DrawLine (0.00, 0.00, -1.00) (-1.00, 0.00, 0.00)",
            "Gizmos.DrawLine (-1.00, 0.00, 0.00) (0.00, 0.00, 1.00)"
        }, circle.TrimEnd().Split(System.Environment.NewLine));
        // Each arrowhead line runs back 0.71 and sideways 0.71 from the tip at (1,0,0), which is
        // 45 degrees off the shaft.
        var arrow = Output(() => GizmosExtra.GizmosDrawArrow(Vector3.zero, Vector3.right, 1));
        Assert.Equal(new[]
        {
            "Gizmos.DrawLine (0.00, 0.00, 0.00) (1.00, 0.00, 0.00)",
            "Gizmos.DrawLine (1.00, 0.00, 0.00) (0.29, -0.71, 0.00)",
            "Gizmos.DrawLine (1.00, 0.00, 0.00) (0.29, 0.71, 0.00)"
        }, arrow.TrimEnd().Split(System.Environment.NewLine));
    }

    [Fact]
    public void RangeIsInclusiveAtBothEnds()
    {
        var range = new Range { Min = 1, Max = 2 };
        Assert.True(range.WithinRange(1) && range.WithinRange(2));
        Assert.False(range.WithinRange(0.99f) || range.WithinRange(2.01f));
        // Both bounds count, and a range with Min above Max contains nothing.
        Assert.False(new Range { Min = 2, Max = 1 }.WithinRange(1.5f));
    }
}
