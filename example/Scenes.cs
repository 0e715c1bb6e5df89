// The two scenes as the host builds them in Unity's place: the objects, names, tags and components
// that the scene files would hold, with the inspector's values. Art and sound are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RENVIREL;

/// <summary>
/// Builds each scene as plain objects and components and gives Host the builders under the names
/// passed to SceneManager.LoadScene.
/// </summary>
public static class Scenes
{
    public const string MainMenu = "MainMenu", Gameplay = "Gameplay";
    /// <summary>
    /// Top-level objects of the build under way; they stay inactive until Open turns them on, then
    /// the list is emptied for the next build.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    public static void Register()
    {
        Host.Scenes[MainMenu] = () => Open(BuildMainMenu);
        Host.Scenes[Gameplay] = () => Open(BuildGameplay);
    }

    // As a loaded scene, every object is filled in before any Awake runs.
    static void Open(System.Action build)
    {
        // Make keeps every root inactive, and a component added under an inactive root gets no
        // Awake, so nothing wakes while the build still fills fields in.
        build();
        // Activating a root wakes it and each child whose own activeSelf is true, so a panel made
        // with active false stays asleep until something shows it.
        foreach (var root in roots) root.SetActive(true);
        roots.Clear();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent == null) roots.Add(g);
        else g.transform.SetParent(parent.transform);
        // A root comes out inactive whatever active says; a child keeps the value given, e.g.
        // PlayerSelectionPanel is made under Canvas with false and stays hidden after Open.
        g.SetActive(active && parent != null);
        return g;
    }

    static void BuildMainMenu()
    {
        var audio = Make("AudioManager").AddComponent<AudioManager>();
        audio.SoundSource = audio.gameObject.AddComponent<AudioSource>();
        audio.ClickSound = new AudioClip { name = "click" };

        var canvas = Make("Canvas");
        var menus = new Menus
        {
            MainMenuPanel = Make("MainMenuPanel", canvas),
            PlayerSelectionPanel = Make("PlayerSelectionPanel", canvas, false),
            LevelSelectionPanel = Make("LevelSelectionPanel", canvas, false),
            VedioFailPanel = Make("VedioFailPanel", canvas, false),
            Loading = Make("Loading", canvas, false),
        };
        Make("MainMenuHadler").AddComponent<MainMenuHadler>().menus = menus;

        var players = menus.PlayerSelectionPanel.AddComponent<PlayerSelection>();
        players.PlayerCharacterSelectionPanel = Make("PlayerCharacterSelectionPanel", menus.PlayerSelectionPanel);
        players.BicycleSelectionPanel = Make("BicycleSelectionPanel", menus.PlayerSelectionPanel, false);
        for (int p = 0; p < players.playerChar.Length; p++)
            players.playerChar[p] = new PlayerCharacters { player = Make("Character" + (p + 1), players.PlayerCharacterSelectionPanel) };
        var colors = players.bicycleColor[0] = new BicycleColor { bicycleMaterial = new Material { name = "Bicycle" } };
        // One texture per Texture field, named without its suffix: RedTexture gets a texture named
        // "Red".
        foreach (var f in typeof(BicycleColor).GetFields())
            if (f.FieldType == typeof(Texture)) f.SetValue(colors, new Texture { name = f.Name.Replace("Texture", "") });

        var panel = menus.LevelSelectionPanel;
        var levels = panel.AddComponent<LevelSelection>();
        levels.videoicon = new Sprite { name = "videoicon" };
        foreach (var name in new[] { "CloseLevel", "DisableEvr2", "DisableEvr3" }) Make(name, panel);
        for (int e = 1; e <= 3; e++)
        {
            int envoirment = e;
            // The copy gives each listener its own number; capturing e itself would hand every
            // button 4, the loop's final value.
            Make("BtnEvr" + e, panel).AddComponent<Button>().onClick.AddListener(() => levels.OnClickEvr(envoirment));
            Make("Envoirment" + e, panel, false);
        }
        // 30 level buttons and 30 lock images are all made directly under the panel; the menu
        // tests expect each under Envoirment1 to 3 by number once the panel is open.
        for (int i = 0; i < 3 * GameDataBase.NumberOfLevelinEnvoirment; i++)
        {
            // Same copy as above: Level1 passes 0, so SelectedLevelNumber gets the zero-based
            // index.
            int level = i;
            Make("Level" + (i + 1), panel).AddComponent<Button>().onClick.AddListener(() => levels.SelectedLevelNumber(level));
            var lockImage = Make("Lock" + (i + 1), panel);
            lockImage.AddComponent<Image>();
            // Every lock starts not interactable; MenuTests counts a lock as video-marked only
            // once its button has been made interactable.
            lockImage.AddComponent<Button>().interactable = false;
        }
    }

    static void BuildGameplay()
    {
        Make("RaceManager").AddComponent<RaceManager>();
        var canvas = Make("Canvas");
        // Tagged so that it can be found by tag; the water test expects it hidden after a fall.
        Make("PlayerControllers", canvas, true, "PlayerControllers");
        var game = Make("GameManager").AddComponent<GameManager>();
        game.LevelFailPanel = Make("LevelFailPanel", canvas, false);
        game.LevelFailPanel.AddComponent<ActiveChilds>();
        // The text starts hidden inside the hidden fail panel; ActiveChilds on the panel shows
        // direct children like it when the panel opens.
        game.LevelFailText = Make("LevelFailText", game.LevelFailPanel, false).AddComponent<Text>();

        var selected = Make("Players").AddComponent<ActiveSelectedPlayer>();
        selected.Players = new GameObject[3];
        for (int p = 0; p < selected.Players.Length; p++)
        {
            // Each player object starts active and tagged Player; the tests expect only the one
            // saved as SelectedPlayer still shown after the first frame.
            selected.Players[p] = Make("Player" + (p + 1), null, true, "Player");
            selected.Players[p].AddComponent<controlHub>();
            Make("bicycle", selected.Players[p]).AddComponent<Collider>();
        }

        var ai = Make("AI_Bicycle", null, true, "AI_Player");
        ai.AddComponent<controlHub_AI>();
        ai.AddComponent<BicycleDrive>();
        Make("bicycle_pedals", Make("bicycle_fullSusp_body", ai)).AddComponent<BicyclePedals>();
        var path = Make("AI_Path");
        // The value matches the AI's tag, not its object name AI_Bicycle.
        path.AddComponent<PathForAI>().AI_Player_Name = "AI_Player";
        // The legs measure 10, about 10.8, 10 and about 10.8 units from the origin; WayPoint2 and
        // WayPoint3 carry the stunt tags.
        var points = new[] { new Vector3(0, 0, 10), new Vector3(4, 0, 20), new Vector3(4, 0, 30), new Vector3(0, 0, 40) };
        var tags = new[] { "Untagged", "stunt1", "stunt2", "Untagged" };
        for (int w = 0; w < points.Length; w++)
            Make("WayPoint" + (w + 1), path, true, tags[w]).transform.position = points[w];

        var water = Make("Water");
        water.AddComponent<Collider>();
        water.AddComponent<PlayerDrawn>();

        var rig = Make("CameraRig").AddComponent<CameraMove01>();
        rig.mainCamera = Make("Main Camera", rig.gameObject);
    }
}
