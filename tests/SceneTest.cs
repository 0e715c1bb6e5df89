using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in, like Unity, has one scene and one set of prefs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on fresh prefs, with the ad service's video there, and reads the log.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter Log = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        RewardedVideoAd.HasVideo = true;
        Console.SetOut(Log);
        Scenes.Register();
    }

    protected static void Load(string scene, string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        SceneManager.LoadScene(scene);
    }
}
