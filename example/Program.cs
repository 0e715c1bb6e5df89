// Starts the game as its host would: registers the two scenes, loads the main menu first, and plays
// one session by the buttons and calls that the scenes wire, printing what the screen then shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using RENVIREL;

// Register fills Host.Scenes, where LoadScene looks each scene up by name, so it has to run before
// the first load.
Scenes.Register();
SceneManager.LoadScene(Scenes.MainMenu);
// The scene is built and activated inside LoadScene, so its objects can be used as soon as the
// call returns.
var menus = MainMenuHadler.Instance.menus;

// The panel is built inactive; activating it is what sends its scripts Awake and OnEnable.
menus.PlayerSelectionPanel.SetActive(true);
var players = menus.PlayerSelectionPanel.GetComponent<PlayerSelection>();
players.OnClick_NextPlayer();
players.OnClickBicycleSelection();
players.ChangeColor("RED");
players.OnClickBicycleSelectionClose();
// Prints the one visible character and the bicycle's texture, whose name Scenes takes from the
// field, as "Red" from RedTexture.
Step($"character {players.playerChar.First(c => c.player.activeSelf).player.name}, bicycle {players.bicycleColor[0].bicycleMaterial.mainTexture.name}");
menus.PlayerSelectionPanel.SetActive(false);

menus.LevelSelectionPanel.SetActive(true);
var levels = menus.LevelSelectionPanel.GetComponent<LevelSelection>();
Step(Progress());
levels.BtnEvr1.GetComponent<Button>().onClick.Invoke();
Step($"environment 1 shown: {levels.Envoirment1.gameObject.activeSelf}");
// With no saved progress the video mark sits on level index 1, and RewardedVideoAd reports every
// video as watched, so progress should read 1 afterwards.
levels.LockedLevels[1].GetComponent<Button>().onClick.Invoke();
Step("video watched: " + Progress());
levels.UnlockedLevels[1].GetComponent<Button>().onClick.Invoke();
// SelectedLevel is saved from zero, so index 1 prints as level 2.
Step($"level {PlayerPrefs.GetInt(GameDataBase.SelectedLevel) + 1} selected, loading shown: {menus.Loading.activeSelf}");

// Selecting the level has already loaded Gameplay, so these finds search its objects.
var ai = GameObject.FindWithTag("AI_Player").transform;
var path = GameObject.Find("AI_Path").transform;
var reached = new HashSet<Transform>();
var camera = GameObject.Find("Main Camera").transform;
// 500 frames of 0.02 s make 10 seconds; the 3-second countdown ends near frame 150, and only then
// does the AI leave the origin.
for (int frame = 1; frame <= 500; frame++)
{
    var keys = frame == 450 ? new[] { KeyCode.A } : frame == 475 ? new[] { KeyCode.S } : new KeyCode[0];
    Host.Frame(0.02f, keys);
    if (frame == 1) Step($"{RaceManager.Instance.raceState}: {RaceManager.Instance.Racers[0].name} rides");
    // The set keeps each waypoint to one line, printed on the first frame the AI comes within 1
    // unit of it.
    foreach (Transform point in path)
        if (Vector3.Distance(ai.position, point.position) <= 1 && reached.Add(point))
            Step($"{RaceManager.Instance.raceState}: AI at {point.name} ({point.gameObject.tag}), throttle {ai.GetComponent<controlHub_AI>().Vertical}");
    if (keys.Length > 0) Step($"key {keys[0]}: camera at {camera.localPosition}, rig at {camera.parent.position}");
}

var player = RaceManager.Instance.Racers[0];
// Delivers the trigger message by hand with the racing player's bicycle collider, its first child.
GameObject.Find("Water").SendMessage("OnTriggerEnter", player.GetChild(0).GetComponent<Collider>());
var hub = player.GetComponent<controlHub>();
Step($"fail panel shown: {GameManager.Instance.LevelFailPanel.activeSelf}, text \"{GameManager.Instance.LevelFailText.text}\" shown: {GameManager.Instance.LevelFailText.gameObject.activeSelf}, " +
    $"throttle {hub.Vertical}, brake {hub.rearBrakeOn}, controls shown: {hub.PlayerController.activeSelf}");

// Names the first shown lock that carries the video icon; when none is left, nothing is printed
// after "on".
string Progress() =>
    $"progress {PlayerPrefs.GetInt(GameDataBase.LevelCleared)}, {levels.UnlockedLevels.Count(l => l.activeSelf)} levels playable, " +
    $"video unlock on {levels.LockedLevels.FirstOrDefault(l => l.activeSelf && l.GetComponent<Image>().sprite == levels.videoicon)?.name}";

static void Step(string text) => Console.WriteLine("> " + text);
