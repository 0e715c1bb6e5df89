/*
 * Builds the level-selection screen from the panel's direct children and the cleared-level count
 * stored in PlayerPrefs. Awake sorts the children by name into level buttons, lock covers, three
 * environment containers, their buttons and two environment lock covers. It then hides the covers
 * of reached levels, offers a rewarded video on the next level, and moves level pairs into their
 * environment. A rewarded unlock flows out to MainMenuHadler and back into
 * GiveRewardedVideoLevelUnLock, which raises the stored count and reruns Awake. The updateme flag
 * is shared by Awake and ShowBtnEnvr.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RENVIREL;

public class LevelSelection : MonoBehaviour
{
    public Sprite videoicon;
    public Transform Envoirment1, Envoirment2, Envoirment3;
    public Transform BtnEvr1, BtnEvr2, BtnEvr3;
    public Transform LockEvr2, LockEvr3;
    /// <summary>
    /// Level buttons. LockedLevels[i] is the lock cover for UnlockedLevels[i], so both lists depend
    /// on the children appearing in the same order in the hierarchy.
    /// </summary>
    public List<GameObject> UnlockedLevels = new List<GameObject>();
    public List<GameObject> LockedLevels = new List<GameObject>();
    public List<GameObject> Envoirments = new List<GameObject>();
    /// <summary>
    /// Stored cleared-level value, used as the highest level index that is playable.
    /// </summary>
    public int WinLevels;
    /// <summary>
    /// Set only by GiveRewardedVideoLevelUnLock, just before it reruns Awake.
    /// </summary>
    private bool updateme;
    private void Awake()
    {
        WinLevels = PlayerPrefs.GetInt(GameDataBase.LevelCleared);

        // Name tests run in order and use Contains, so the first match wins. Any name containing
        // "Lock" is a lock cover, and any unmatched name becomes a level button.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name.Contains("Lock"))
            {
                LockedLevels.Add(transform.GetChild(i).gameObject);
            }
            else if (transform.GetChild(i).name.Contains("CloseLevel"))
            {
                continue;
            }
            else if (transform.GetChild(i).name.Contains("Play"))
            {
                continue;
            }
            else if (transform.GetChild(i).name.Contains("BtnEvr1"))
            {
                BtnEvr1 = transform.GetChild(i);
            }
            else if (transform.GetChild(i).name.Contains("BtnEvr2"))
            {
                BtnEvr2 = transform.GetChild(i);
            }
            else if (transform.GetChild(i).name.Contains("BtnEvr3"))
            {
                BtnEvr3 = transform.GetChild(i);
            }
            else if (transform.GetChild(i).name.Contains("DisableEvr2"))
            {
                LockEvr2 = transform.GetChild(i);
            }
            else if (transform.GetChild(i).name.Contains("DisableEvr3"))
            {
                LockEvr3 = transform.GetChild(i);
            }
            else if(transform.GetChild(i).name.Contains("Image"))
            {
                continue;
            }
            else if (transform.GetChild(i).name.Contains("Envoirment1"))
            {
                Envoirment1 = transform.GetChild(i);
            }
            else if (transform.GetChild(i).name.Contains("Envoirment2"))
            {
                Envoirment2 = transform.GetChild(i);
            }
            else if (transform.GetChild(i).name.Contains("Envoirment3"))
            {
                Envoirment3 = transform.GetChild(i);
            }
            else
            {
                UnlockedLevels.Add(transform.GetChild(i).gameObject);
            }
        }
        // Unlocking must come before reparenting, and both depend on the lists built by the loop
        // above.
        UnlockLevels(WinLevels);
        SetEnvoirmentLock();
        SetLevelsAccordingToEnvoirment();
        
        // After a rewarded unlock, both environment lock covers are hidden and the flag is
        // cleared.
        if(updateme)
        {
            updateme = false;
            LockEvr3.gameObject.SetActive(false);
            LockEvr2.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Splits the level pairs into blocks of N = NumberOfLevelinEnvoirment. For example, with N =
    /// 10, indices 0–9 go to Envoirment1, 10–19 to Envoirment2 and 20–29 to Envoirment3. Indices of
    /// 3N or more keep their current parent.
    /// </summary>
    void SetLevelsAccordingToEnvoirment()
    {
        for (int i = 0; i < LockedLevels.Count; i++)
        {
            if (i < GameDataBase.NumberOfLevelinEnvoirment)
            {
                LockedLevels[i].transform.SetParent(Envoirment1);
                // Indexes UnlockedLevels with the same i, so it needs at least as many buttons as
                // lock covers.
                UnlockedLevels[i].transform.SetParent(Envoirment1);
            }
            else if (i > GameDataBase.NumberOfLevelinEnvoirment - 1 && i < GameDataBase.NumberOfLevelinEnvoirment * 2)
            {
                LockedLevels[i].transform.SetParent(Envoirment2);
                UnlockedLevels[i].transform.SetParent(Envoirment2);
            }
            else if (i > GameDataBase.NumberOfLevelinEnvoirment * 2 - 1 && i < GameDataBase.NumberOfLevelinEnvoirment * 3)
            {
                LockedLevels[i].transform.SetParent(Envoirment3);
                UnlockedLevels[i].transform.SetParent(Envoirment3);
            }
        }
    }
    /// <summary>
    /// Example: with LevelCleared = 2, lock covers 0–2 are hidden, cover 3 becomes a video-unlock
    /// button, buttons 0–2 are shown and the rest are hidden.
    /// </summary>
    void UnlockLevels(int LevelCleared)
    {
        for (int i = 0; i < LockedLevels.Count; i++)
        {
            if (LevelCleared >= i)
            {
                LockedLevels[i].SetActive(false);
            }
        }
        // The next level gets a video offer only if it exists. When the last level is already
        // cleared, nothing is offered.
        if (LevelCleared < LockedLevels.Count - 1)
        {
            onclickunlocklevelonvideo(LevelCleared);
        }

        for (int i = 0; i < UnlockedLevels.Count; i++)
        {
            if (LevelCleared < i)
            {
                UnlockedLevels[i].SetActive(false);
            }
            else
            {
                UnlockedLevels[i].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Turns the lock cover just after videolevel into a button that starts the rewarded-video
    /// unlock and shows videoicon on it.
    /// </summary>
    public void onclickunlocklevelonvideo(int videolevel)
    {
        if (LockedLevels.Count > LockedLevels.Count - 1)
        {
            LockedLevels[videolevel + 1].GetComponent<Image>().sprite = videoicon;
        }
        LockedLevels[videolevel + 1].GetComponent<Button>().onClick.AddListener(() => OnClickRewardedVideoForLevel());
        LockedLevels[videolevel + 1].GetComponent<Button>().interactable = true;
    }
    public void OnClickRewardedVideoForLevel()
    {
        // Hands control to the main menu, which plays the video and calls back
        // GiveRewardedVideoLevelUnLock on success.
        MainMenuHadler.Instance.OnClickRewardedVideoButton(GameDataBase.VideoForUnLockLevel);
        Debug.Log("-------------------: -----");
    }    
    /// <summary>
    /// Raises the stored cleared count by one, so the next level opens, then rebuilds the whole
    /// screen through Awake with updateme set.
    /// </summary>
    public void GiveRewardedVideoLevelUnLock()
    {
        PlayerPrefs.SetInt(GameDataBase.LevelCleared, PlayerPrefs.GetInt(GameDataBase.LevelCleared) + 1);
        updateme = true;
        Awake();

        Debug.Log("UnLock Level By Rewaded Video Done : -----");
    }
    /// <summary>
    /// Stores the chosen level, hides this panel and lets the main menu load the gameplay scene.
    /// </summary>
    public void SelectedLevelNumber(int selectedlevelnumber)
    {
        PlayerPrefs.SetInt(GameDataBase.SelectedLevel, selectedlevelnumber);
        gameObject.SetActive(false);
        Debug.LogError("Selected Level --- " + PlayerPrefs.GetInt(GameDataBase.SelectedLevel, selectedlevelnumber) + " + 1");
        MainMenuHadler.Instance.OnClickPlay();
    }

    /// <summary>
    /// Values 1–3 show only that environment and hide the chooser buttons. Any other value goes
    /// back to the chooser with all environments hidden.
    /// </summary>
    public void OnClickEvr(int val)
    {
        switch(val)
        {
            case 1:
                Envoirment1.gameObject.SetActive(true);
                Envoirment2.gameObject.SetActive(false);
                Envoirment3.gameObject.SetActive(false);
                // ShowBtnEnvr recomputes the lock covers, so the two lines after it must follow it
                // to keep the covers hidden inside an environment.
                ShowBtnEnvr(false);
                LockEvr3.gameObject.SetActive(false);
                LockEvr2.gameObject.SetActive(false);
                break;
            case 2:
                Envoirment1.gameObject.SetActive(false);
                Envoirment2.gameObject.SetActive(true);
                Envoirment3.gameObject.SetActive(false);
                ShowBtnEnvr(false);
                LockEvr3.gameObject.SetActive(false);
                LockEvr2.gameObject.SetActive(false);
                break;
            case 3:
                Envoirment1.gameObject.SetActive(false);
                Envoirment2.gameObject.SetActive(false);
                Envoirment3.gameObject.SetActive(true);
                ShowBtnEnvr(false);
                LockEvr3.gameObject.SetActive(false);
                LockEvr2.gameObject.SetActive(false);
                break;
            default:
                Envoirment1.gameObject.SetActive(false);
                Envoirment2.gameObject.SetActive(false);
                Envoirment3.gameObject.SetActive(false);
                ShowBtnEnvr(true);
                break;
        }
        AudioManager.Instance.OnClickSound();
    }
    /// <summary>
    /// Shows or hides the three environment buttons, then resets the lock covers. This uses
    /// SetEnvoirmentLock normally, or the special cases below when updateme is set.
    /// </summary>
    void ShowBtnEnvr(bool ShowMe)
    {
        BtnEvr1.gameObject.SetActive(ShowMe);
        BtnEvr2.gameObject.SetActive(ShowMe);
        BtnEvr3.gameObject.SetActive(ShowMe);
        if (!updateme)
        {
            SetEnvoirmentLock();
        }
        else
        {
            // When updateme is set: with WinLevels = N − 2, only the third environment stays
            // locked; with WinLevels = 2N − 2, neither does.
            if (WinLevels == GameDataBase.NumberOfLevelinEnvoirment - 2)
            {
                LockEvr3.gameObject.SetActive(true);
                LockEvr2.gameObject.SetActive(false);
            }
            if (WinLevels == GameDataBase.NumberOfLevelinEnvoirment * 2 - 2)
            {
                LockEvr3.gameObject.SetActive(false);
                LockEvr2.gameObject.SetActive(false);
            }
            updateme = false;
        }
    }
    /// <summary>
    /// Example with N = 10: WinLevels below 9 locks environments 2 and 3, 9–18 locks only 3, and 19
    /// or more locks neither.
    /// </summary>
    void SetEnvoirmentLock()
    {
        if (WinLevels < GameDataBase.NumberOfLevelinEnvoirment - 1)
        {
            LockEvr3.gameObject.SetActive(true);
            LockEvr2.gameObject.SetActive(true);
        }
        else if (WinLevels >= GameDataBase.NumberOfLevelinEnvoirment - 1 && WinLevels < GameDataBase.NumberOfLevelinEnvoirment * 2 - 1)
        {
            LockEvr2.gameObject.SetActive(false);
            LockEvr3.gameObject.SetActive(true);
        }
        else if (WinLevels >= GameDataBase.NumberOfLevelinEnvoirment * 2 - 1)
        {
            LockEvr3.gameObject.SetActive(false);
            LockEvr2.gameObject.SetActive(false);
        }
    }
}
