/*
 * Runs the built level for up to 600 engine steps and prints what changes: a status line every 50
 * frames and, through Report, each watched value whose text differs from the one last printed.
 * Whenever the top panel is the game-over or complete panel, Main calls AdsManager's
 * video-complete callback and prints the player's position or the dollar change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: loads the level scene as the engine would, runs its frames and prints what the
/// game's own classes did. The ad network's reward callback is called where a player would watch
/// a video.
/// </summary>
public static class Program
{
    /// <summary>
    /// Holds the last text printed for each label, and Report prints only when that text changes.
    /// </summary>
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();
    static int frame;

    public static void Main()
    {
        var level = LevelScene.Build();
        // GetComponentInChildren searches only active objects under the level root.
        var player = level.GetComponentInChildren<Player>();
        Console.WriteLine("player " + player.gameObject.name + " spawned at " + player.transform.position);
        var body = player.GetComponent<Rigidbody>();
        var slide = GameObject.Find("TranslateObject");

        for (frame = 1; frame <= 600; frame++)
        {
            Engine.Step();
            // True on frames 1, 51, 101 and so on.
            if (frame % 50 == 1)
            {
                Console.WriteLine("frame " + frame + ": player at " + player.transform.position
                    + ", camera x " + Camera.main.transform.position.x.ToString("0.00")
                    + ", progress " + level.GetCurProgress().ToString("0.00")
                    + ", movers at " + GameObject.Find("HorizontalMover").transform.position
                    + " and " + GameObject.Find("VerticalMover").transform.position);
            }
            Report("player velocity", body.velocity);
            Report("animation playing", GameObject.Find("AnimationObject").GetComponent<Animation>().isPlaying);
            Report("particles shown", GameObject.Find("Sparks") != null);
            // The angle is snapped to 30-degree steps so float drift prints no new line: 89.6 / 30
            // rounds to 3, giving 90.
            Report("rotating object's z angle", Math.Round(GameObject.Find("RotateObject").transform.localEulerAngles.z / 30) * 30);
            Report("sliding object at x", slide.transform.position.x.ToString("0"));
            Report("sliding object frozen", slide.GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None);
            Report("sliding object's sound playing", slide.GetComponent<AudioSource>().isPlaying);
            Report("level failed", level.HaveFailed);
            // Instantiate appends (Clone) to the copy's name, and with no such object the report
            // reads none.
            Report("death effect", GameObject.Find("death_effect(Clone)")?.transform.position);
            var top = UIManager.Instance.PeekUi();
            Report("panel on top", top?.obj.name);
            // This branch repeats on every frame that this panel stays on top.
            if (top != null && top.type == UIType.UI_GAME_OVER_PANEL)
            {
                Console.WriteLine("the ad network calls back: video watched");
                AdsManager.Instance.ShowVedioAdComplete();
                Console.WriteLine("player relived at " + player.transform.position);
            }
            else if (top != null && top.type == UIType.UI_COMPLETE_PANEL)
            {
                var before = UserDataManager.Instance.Dollar;
                Console.WriteLine("the ad network calls back: video watched");
                AdsManager.Instance.ShowVedioAdComplete();
                Console.WriteLine("dollars: " + before + " -> " + UserDataManager.Instance.Dollar
                    + ", progress " + level.GetCurProgress() + ", panel on top " + UIManager.Instance.PeekUi().obj.name);
                // A completed level ends the run before the 600 frames are up.
                return;
            }
        }
    }

    static void Report(string what, object value)
    {
        var text = value == null ? "none" : value.ToString();
        if (!seen.TryGetValue(what, out var old) || old != text)
        {
            seen[what] = text;
            Console.WriteLine("frame " + frame + ": " + what + ": " + text);
        }
    }
}
