/*
 * Builds the level in code: a camera tagged MainCamera, a UI object and an ads object, then a
 * Level root filled while inactive and activated once at the end. Add places objects by world
 * position, Body adds a 1 by 1 by 1 box collider, and Platform and Mover build the repeated
 * pieces.
 */
using UnityEngine;

/// <summary>
/// The host's part of loading a level scene: the camera, the UI root, the ads object and a level
/// assembled inactive and then woken. The player runs along y = 0 from x = 0, dies on the Terrain
/// block at 32, relives on the spring at (30, 2) that carries it over the block, and reaches the
/// goal at 45.
/// </summary>
public static class LevelScene
{
    public static LevelControl Build()
    {
        var camera = Add("Main Camera", 0, 1, null);
        // Camera.main finds the camera by this tag, so Util.PlayVoice plays on this AudioSource.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<FollowPlayer>();
        var ui = Add("UI", 0, 0, null);
        ui.AddComponent<UIManager>();
        ui.AddComponent<MainUi>();
        Add("Ads", 0, 0, null).AddComponent<AdsManager>();

        var root = Add("Level", 0, 0, null);
        // While the root is inactive, nothing added below it is woken. SetActive(true) at the end
        // wakes the root's LevelControl first and then the children in the order they were added,
        // so every Awake sees the finished level.
        root.SetActive(false);
        var level = root.AddComponent<LevelControl>();
        Add("bornPos", 0, 0, root);
        Platform(root, 0, 0);
        Platform(root, 30, 2);
        Platform(root, 60, 0);

        var anim = Body("AnimationObject", 4, 0, root);
        anim.AddComponent<Animation>();
        anim.AddComponent<AnimationObject>();
        var audio = Body("AudioObject", 6, 0, root).AddComponent<AudioSource>();
        audio.clip = Resources.Load<AudioClip>("Voice/eclap");
        audio.gameObject.AddComponent<AudioObject>();
        var particles = Body("ParticleObject", 8, 0, root);
        Add("Sparks", 8, 0, particles).AddComponent<ParticleSystem>();
        particles.AddComponent<ParticleObject>();
        var rotate = Body("RotateObject", 10, 0, root).AddComponent<RotateObject>();
        rotate.rotateZ = true;
        rotate.angleSpeed = 50;
        rotate.rotateAngle = 90;
        var slide = Body("TranslateObject", 13, 0, root);
        slide.AddComponent<Rigidbody>();
        slide.AddComponent<AudioSource>().Play();
        var translate = slide.AddComponent<TranslateObject>();
        translate.targetX = 18;
        translate.needStopAudio = true;
        var wind = Body("WindObject", 22, 0, root);
        wind.GetComponent<Collider>().isTrigger = true;
        // This is a trigger box 4 by 3 around (22, 0), spanning x 20 to 24 and y -1.5 to 1.5, and
        // contacts report it with OnTriggerStay on each step.
        wind.GetComponent<Collider>().size = new Vector3(4, 3, 1);
        wind.AddComponent<WindObject>().windForce = 10;
        var horizontal = Mover("HorizontalMover", 22, root);
        horizontal.toX = 26;
        horizontal.gameObject.AddComponent<UpdateRigidBody>();
        var vertical = Mover("VerticalMover", 28, root);
        vertical.isVertical = true;
        vertical.toY = 8;
        var spring = Body("ElasticObject", 30, 2, root).AddComponent<ElasticObject>();
        spring.xForceSpeed = 1;
        spring.yForceSpeed = 2;
        Body("Terrain", 32, 0, root).tag = Tags.Terrain;
        var goal = Body("EndObject", 45, 0, root);
        // The box is 40 high, so it spans y -20 to 20 and meets the player at any height in that
        // range.
        goal.GetComponent<Collider>().size = new Vector3(1, 40, 1);
        Add("EndPos", 45, 0, goal);
        Add("Text001", 45, 3, goal);
        goal.AddComponent<EndObject>();

        root.SetActive(true);
        return level;
    }

    public static GameObject Add(string name, float x, float y, GameObject parent)
    {
        var go = new GameObject(name);
        // The parent is set before the position, so x and y stay world coordinates: Text001 at
        // (45, 3) under the goal at (45, 0) gets local (0, 3, 0).
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Body(string name, float x, float y, GameObject parent)
    {
        var go = Add(name, x, y, parent);
        go.AddComponent<Collider>();
        return go;
    }

    static void Platform(GameObject root, float x, float reliveY)
    {
        var platform = Add("Platform", x, -1, root);
        // The relive height is in world space, so Platform(root, 30, 2) puts reLivePos at (30, 2),
        // on the ElasticObject's spot.
        Add("reLivePos", x, reliveY, platform);
        platform.AddComponent<NormalObject>();
    }

    static TranslateLoopObject Mover(string name, float x, GameObject root)
    {
        var mover = Body(name, x, 5, root);
        mover.AddComponent<Rigidbody>();
        var loop = mover.AddComponent<TranslateLoopObject>();
        loop.speed = 2;
        loop.moveOff = 0.05f;
        return loop;
    }
}
