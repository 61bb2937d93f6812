using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene through the player as the start does, with the stored values a test relies on.
static class Scene
{
    public static StringWriter output;

    public static void Load(string scene, int back = 0, int sound = 0, int hideAds = 0)
    {
        PlayerPrefs.SetInt("Back", back);
        PlayerPrefs.SetInt("SOUND", sound);
        PlayerPrefs.SetInt("hideremoveadbtn", hideAds);
        AudioListener.pause = false;
        Application.quitAsked = false;
        output = new StringWriter();
        Console.SetOut(output);
        Player.Load(scene);
    }

    public static void Frames(params string[] lines)
    {
        foreach (string line in lines)
        {
            Player.Frame(line);
        }
    }

    public static bool Shown(string name)
    {
        return Player.objects.Find(o => o.name == name).activeSelf;
    }

    public static void Check(bool shown, params string[] names)
    {
        foreach (string name in names)
        {
            Assert.True(Shown(name) == shown, name + (shown ? " hidden" : " shown"));
        }
    }
}
