/*
 * Main-menu support. Serializable holders group Inspector references for the title, menus, player
 * characters and bicycle textures. MainMenuHadler publishes itself through a static Instance, runs
 * the rewarded-video path that unlocks a level in LevelSelection, and loads the gameplay scene.
 * PlayerSelection keeps the chosen character index in PlayerPrefs, shows only that character, and
 * swaps the texture on a shared bicycle material.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace RENVIREL
{
    [System.Serializable]
    public class GameTitle
    {
        public Text Title;
    }
    [System.Serializable]
    public class Menus
    {
        [Header("Buttons")]
        [Space(10)]
        public GameObject BtnSoundOn;
        public GameObject BtnSoundOff, BtnMusicON, BtnMusicOFF;

        [Header("Panels")]
        [Space(10)]
        public GameObject ExitGamePanel;
        public GameObject SettingPanel, MainMenuPanel, PlayerSelectionPanel, VedioFailPanel, PurchaseFailPanel, LevelSelectionPanel;

        [Header("Loading Items")]
        [Space(10)]
        public Image LoadingBar;
        public GameObject Loading;
    }
    [System.Serializable]
    public class PlayerCharacters
    {
        public GameObject player;
    }
    [System.Serializable]
    public class BicycleColor
    {
        public Material bicycleMaterial;
        public Texture GreenTexture;
        public Texture BlueTexture;
        public Texture RedTexture;
        public Texture YellowTexture;
        public Texture PurpleTexture;
        public Texture OrangeTexture;
        public Texture BlackTexture;
        public Texture WhiteTexture;
    }

    /// <summary>
    /// The main menu's handler: the rewarded video that unlocks the next level, and Play.
    /// </summary>
    public class MainMenuHadler : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; the last instance to wake wins. LevelSelection calls through it, so
        /// this object must be awake first.
        /// </summary>
        public static MainMenuHadler Instance;
        public Menus menus;

        private void Awake()
        {
            Instance = this;
        }
        /// <summary>
        /// With no video ready, the fail panel is shown and nothing else happens. Otherwise a
        /// callback carrying VideoNumber is handed to RewardedVideoAd.Show.
        /// </summary>
        public void OnClickRewardedVideoButton(int VideoNumber)
        {
            if (!RewardedVideoAd.HasVideo)
            {
                menus.VedioFailPanel.SetActive(true);
                return;
            }
            RewardedVideoAd.Show(() => OnRewardedVideoWatched(VideoNumber));
        }
        void OnRewardedVideoWatched(int VideoNumber)
        {
            // Only the level-unlock video number has an effect; other numbers are ignored.
            // LevelSelectionPanel must carry a LevelSelection component.
            if (VideoNumber == GameDataBase.VideoForUnLockLevel)
            {
                menus.LevelSelectionPanel.GetComponent<LevelSelection>().GiveRewardedVideoLevelUnLock();
            }
        }
        public void OnClickPlay()
        {
            // Shows the loading screen, then loads the scene named "Gameplay" by name, so that
            // scene must be in the build.
            menus.Loading.SetActive(true);
            SceneManager.LoadScene("Gameplay");
        }
    }
    
    public class PlayerSelection : MonoBehaviour
    {

        public PlayerCharacters[] playerChar = new PlayerCharacters[3];
        public BicycleColor[] bicycleColor = new BicycleColor[1];
        public GameObject BicycleSelectionPanel, PlayerCharacterSelectionPanel;
        /// <summary>
        /// Each time the panel opens, it starts on the character view and shows the stored
        /// character.
        /// </summary>
        private void OnEnable()
        {
            PlayerCharacterSelectionPanel.SetActive(true);
            BicycleSelectionPanel.SetActive(false);
            ShowPlayerForInApp();
        }
        
        /// <summary>
        /// Matches upper-case names only. An unknown name logs an error and leaves the texture
        /// unchanged. Changing mainTexture on the material asset affects every renderer that uses
        /// it.
        /// </summary>
        public void ChangeColor(string ColorName)
        {
            switch (ColorName)
            {
                case "GREEN":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].GreenTexture;
                    break;
                case "BLUE":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].BlueTexture;
                    break;
                case "RED":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].RedTexture;
                    break;
                case "YELLOW":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].YellowTexture;
                    break;
                case "ORANGE":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].OrangeTexture;
                    break;
                case "PURPLE":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].PurpleTexture;
                    break;
                case "WHITE":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].WhiteTexture;
                    break;
                case "BLACK":
                    bicycleColor[0].bicycleMaterial.mainTexture = bicycleColor[0].BlackTexture;
                    break;
                default:
                    Debug.LogError(ColorName + ": Color Is Not Matched in the Colors");
                    break;
            }
        }

        void ShowPlayerForInApp()
        {
            // Activates only the character at the stored index; PlayerPrefs.GetInt returns 0 when
            // the key is unset. A stored index outside the array hides every character.
            for (int p = 0; p < playerChar.Length; p++)
            {
                if (PlayerPrefs.GetInt(GameDataBase.SelectedPlayer) == p)
                {
                    playerChar[p].player.SetActive(true);
                }
                else
                {
                    playerChar[p].player.SetActive(false);
                }
            }
        }
        public void OnClickBicycleSelection()
        {
            PlayerCharacterSelectionPanel.SetActive(false);
            BicycleSelectionPanel.SetActive(true);
            AudioManager.Instance.OnClickSound();
        }
        public void OnClickBicycleSelectionClose()
        {
            PlayerCharacterSelectionPanel.SetActive(true);
            BicycleSelectionPanel.SetActive(false);
            AudioManager.Instance.OnClickSound();
        }
        public void OnClick_NextPlayer()
        {
            AudioManager.Instance.OnClickSound();
            // Stops at the last character instead of wrapping around.
            if (PlayerPrefs.GetInt(GameDataBase.SelectedPlayer) < playerChar.Length - 1)
            {
                PlayerPrefs.SetInt(GameDataBase.SelectedPlayer, PlayerPrefs.GetInt(GameDataBase.SelectedPlayer) + 1);
                ShowPlayerForInApp();
            }
        }
        public void OnClick_PreviousPlayer()
        {
            AudioManager.Instance.OnClickSound();
            // The bound works out to 0, so the index stops at the first character.
            if (PlayerPrefs.GetInt(GameDataBase.SelectedPlayer) > playerChar.Length - playerChar.Length)
            {
                PlayerPrefs.SetInt(GameDataBase.SelectedPlayer, PlayerPrefs.GetInt(GameDataBase.SelectedPlayer) - 1);
                ShowPlayerForInApp();
            }
        }
    }
}
