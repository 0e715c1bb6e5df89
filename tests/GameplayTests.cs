/*
 * Checks the Gameplay scene by stepping Host frames: the saved character alone rides and races,
 * the AI keeps still through the countdown and then rides its waypoints with their stunts, the
 * water ends the game once and only for the player's bicycle, A and S move the camera, and
 * ActiveChilds wakes only direct children.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests : SceneTest
{
    /// <summary>
    /// At the default 0.02 s each frame runs exactly one physics step, so count frames are count
    /// times 0.02 seconds of game time.
    /// </summary>
    static void Frames(int count, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) Host.Frame(seconds);
    }

    [Fact]
    public void TheSavedCharacterRidesAndIsARacer()
    {
        Load(Scenes.Gameplay, GameDataBase.SelectedPlayer, 1);
        // The first frame sends Start, after which only the saved character should be shown.
        Frames(1);
        var players = GameObject.Find("Players").GetComponent<ActiveSelectedPlayer>().Players;
        Assert.Equal(new[] { false, true, false }, players.Select(p => p.activeSelf));
        Assert.Equal(new[] { players[1].transform }, RaceManager.Instance.Racers);
    }

    [Fact]
    public void TheAiWaitsForGoThenRidesItsWaypointsAtTheLevelSpeed()
    {
        Load(Scenes.Gameplay, GameDataBase.SelectedLevel, 5);
        var ai = GameObject.FindWithTag("AI_Player").transform;
        var path = GameObject.Find("AI_Path").transform;
        // 140 frames are 2.8 seconds, short of the 3-second countdown, so the AI must still be at
        // the origin.
        Frames(140);
        Assert.Equal(RaceManager.RaceState.COUNTDOWN, RaceManager.Instance.raceState);
        Assert.Equal("(0.0, 0.0, 0.0)", ai.position.ToString());

        var reached = new List<Transform>();
        for (int frame = 0; frame < 450; frame++)
        {
            Frames(1);
            // Each waypoint is added once, on the first frame the AI is within 1 unit, so the list
            // keeps the order they were reached in for the check below.
            reached.AddRange(path.Cast<Transform>().Where(p => !reached.Contains(p) && Vector3.Distance(ai.position, p.position) <= 1));
            // The second waypoint reached is WayPoint2, tagged stunt1, and the bunny hop must be
            // logged by then.
            if (reached.Count == 2) Assert.Contains("bicycle_pedals: StuntBunnyHope", Log.ToString());
        }
        Assert.Equal(RaceManager.RaceState.GO, RaceManager.Instance.raceState);
        Assert.Equal(0.75f, ai.GetComponent<controlHub_AI>().Vertical);
        Assert.Equal(path.Cast<Transform>(), reached);
        Assert.Contains("bicycle_pedals: StuntBackFlip360", Log.ToString());
        // Past the last waypoint the path is done: the rider keeps its heading.
        var heading = ai.rotation;
        Frames(20);
        Assert.Equal(heading, ai.rotation);
    }

    [Fact]
    public void RidingIntoTheWaterEndsTheGameOnce()
    {
        SceneManager.LoadScene(Scenes.Gameplay);
        Frames(1);
        var player = RaceManager.Instance.Racers[0];
        var hub = player.GetComponent<controlHub>();
        var water = GameObject.Find("Water");
        var panel = GameManager.Instance.LevelFailPanel;
        hub.Vertical = 1;

        // An untagged stray object touching the water must not end the game.
        water.SendMessage("OnTriggerEnter", new GameObject("Log").AddComponent<Collider>());
        Assert.False(panel.activeSelf);

        water.SendMessage("OnTriggerEnter", player.GetChild(0).GetComponent<Collider>());
        Assert.True(panel.activeSelf);
        Assert.True(GameManager.Instance.LevelFailText.gameObject.activeSelf);
        Assert.Equal(GameDataBase.Level_FailText[1], GameManager.Instance.LevelFailText.text);
        Assert.Equal(0, hub.Vertical);
        Assert.True(hub.rearBrakeOn);
        Assert.False(hub.PlayerController.activeSelf);

        // With the panel closed by hand, a second fall must leave it closed.
        panel.SetActive(false);
        water.SendMessage("OnTriggerEnter", player.GetChild(0).GetComponent<Collider>());
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void TheCameraRigDrivesBackAndSwitchesViewsOnAAndS()
    {
        SceneManager.LoadScene(Scenes.Gameplay);
        var rig = GameObject.Find("CameraRig").transform;
        var camera = rig.GetChild(0);
        // Each 0.1 s frame runs five FixedUpdate steps of 0.02 s, one second in all.
        Frames(10, 0.1f);
        Assert.Equal("(0.0, 3.0, 10.0)", rig.position.ToString());

        // A key pressed on a frame too short for a physics step still switches the view.
        Host.Frame(0.01f, KeyCode.A);
        Assert.Equal("(0.0, 3.0, 20.0)", rig.position.ToString());
        Assert.Equal("(-8.0, 2.0, 0.0)", camera.localPosition.ToString());
        Assert.Equal(Quaternion.Euler(25, 90, 0), camera.localRotation);

        Host.Frame(0.1f, KeyCode.S);
        Assert.Equal("(0.0, 0.0, 0.0)", camera.localPosition.ToString());
        Assert.Equal(Quaternion.Euler(15, 180, 0), camera.localRotation);
    }

    [Fact]
    public void EnablingAnObjectEnablesOnlyItsDirectChildren()
    {
        var panel = new GameObject("Panel");
        var child = new GameObject("Child");
        var grandchild = new GameObject("Grandchild");
        child.transform.SetParent(panel.transform);
        grandchild.transform.SetParent(child.transform);
        foreach (var g in new[] { panel, child, grandchild }) g.SetActive(false);
        panel.AddComponent<ActiveChilds>();

        // Activating the panel wakes ActiveChilds, which turns on the child but not the
        // grandchild.
        panel.SetActive(true);
        Assert.True(child.activeSelf);
        Assert.False(grandchild.activeSelf);

        panel.SetActive(false);
        child.SetActive(false);
        // Awake is sent only once but OnEnable on every activation, and no frame runs here, so the
        // child showing again has to come from the enable itself.
        panel.SetActive(true);
        Assert.True(child.activeSelf);
    }
}
