/*
 * Provides the base for xunit tests that drive a game in a simulated Unity host, giving each test
 * its own temporary prefs folder, captured console output, a reset host with scenes registered and
 * the rewarded video marked not ready. Dispose puts the console back, deletes the folder and fails
 * the test if the captured log contains "ERROR", unless the test set errorsExpected. Helpers load
 * scenes and step the host, run text commands that must print nothing, find objects and read data.
 * Tests run one at a time because the console and environment variables are shared by the whole
 * process.
 */
using System;
using System.IO;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using ZallalinForAdmob;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean world: fresh prefs folder, no objects, the example's scenes registered, no ad.
public abstract class World : IDisposable
{
    /// <summary>
    /// A new folder is made for each instance, so each test gets its own; Dispose deletes it
    /// recursively.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("carparking").FullName;
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();
    protected bool errorsExpected;

    protected World()
    {
        Environment.SetEnvironmentVariable("UNITY_PREFS_DIR", dir);
        Console.SetOut(log);
        UnityHost.Reset();
        Scenes.RegisterAll();
        // The SDK instance outlives each test, so the ad flag is cleared here.
        ZallalinSDK.Instance().rewardedVideoReady = false;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dir, true);
        if (!errorsExpected)
            Assert.DoesNotContain("ERROR", Log);
    }

    protected string Log => log.ToString();

    // The game quits and starts again on the same saved progress.
    protected static void Restart() => UnityHost.Reset();

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        UnityHost.Step();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            StringWriter output = new StringWriter();
            Commands.Execute(line, output);
            // Any text a command writes counts as a failure, and the message names the line and
            // its output.
            Assert.True(output.ToString() == "", line + ": " + output);
        }
    }

    protected static GameObject Find(string name) => Commands.Find(name);
    protected static bool Shown(string name) => Find(name) != null;
    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static Sprite Art(string path) => Resources.Load<Sprite>(path);
    protected static Main M => Main.Sington();
    protected static GDEUserDataData User => Main.Sington().GetUserData();

    protected static T Data<T>(string key) where T : IGDEData, new()
    {
        Main.Sington();
        return GDEDataExtensions.TryGetCustom<T>(key);
    }

    protected static global::Garage OpenGarage()
    {
        Load("Garage");
        Do("wait 0.3");
        return global::Garage.single;
    }

    // A swipe on the car list that ends on the car at that index.
    protected static void Pick(int car)
    {
        // The x delta is the number of cars to move times 113, so going from car 3 to car 1 gives
        // (3 - 1) * 113 = 226.
        PointerEventData swipe = new PointerEventData(null) { delta = new Vector2((global::Garage.single.nowCar - car) * 113f, 0) };
        EnhancedScroller scroller = Get<EnhancedScroller>("CarScroller");
        scroller.OnBeginDrag(swipe);
        scroller.OnDrag(swipe);
        scroller.OnEndDrag(swipe);
        UnityHost.Step();
    }
}
