// Test helpers: start the example's scenes on a fresh save folder and drive them as a player would
// (joystick touches, the HUD's and dialogs' handlers, animation events by SendMessage).
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class Play
    {
        // A fresh, empty save folder and a clean host with every scene and prefab registered.
        public static void Fresh()
        {
            Host.Reset();
            Host.Echo = false;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "mermaid-tests", Guid.NewGuid().ToString("N"));
            PlayerPrefs.DeleteAll();
            UserPrefs.Load();
            Variables.Reset();
            Billing.SetAnswer(false);
            UnityEngine.Random.InitState(7);
            Game.Register();
        }

        // The level as the menus start it, with the tutorial finished unless asked for.
        public static void Level(bool tutorialFinished = true)
        {
            Fresh();
            UserPrefs.isTutorialFinished = tutorialFinished;
            UserPrefs.Save();
            Host.LoadScene(Example.Level.Name);
            Host.RunFrames(2);
        }

        public static GameObject Mermaid { get { return GameObject.FindWithTag("Player"); } }

        public static EventHandler Hud { get { return GameObject.FindWithTag("Hud").GetComponent<EventHandler>(); } }

        public static GameObject Find(string name)
        {
            GameObject go = GameObject.Find(name);
            Assert.True(go != null, name + " not found");
            return go;
        }

        public static void Place(Vector3 position, float yaw = 0f)
        {
            Mermaid.transform.position = position;
            Mermaid.transform.rotation = Quaternion.Euler(0, yaw, 0);
            Host.RunFrames(2);
        }

        // Holds the joystick at (x, y), each axis -1..1, for the given seconds, then lets go.
        public static void Joystick(float x, float y, float seconds)
        {
            var start = new Vector2(300, 300);
            Host.SetTouch(start, TouchPhase.Began);
            Host.Frame();
            Host.SetTouch(start + new Vector2(x, y) * 100f, TouchPhase.Moved);
            Host.RunSeconds(seconds);
            Host.SetTouch(start + new Vector2(x, y) * 100f, TouchPhase.Ended);
            Host.Frame();
            Host.ClearTouches();
            Host.Frame();
        }

        // Steers with the joystick until the mermaid is within reach of the target.
        public static bool SwimTo(Vector3 target, float reach = 1f, float maxSeconds = 60f)
        {
            var start = new Vector2(300, 300);
            Host.SetTouch(start, TouchPhase.Began);
            Host.Frame();
            bool arrived = Host.RunUntil(() =>
            {
                Transform m = Mermaid.transform;
                Vector3 to = target - m.position;
                to.y = 0f;
                float turn = Mathf.DeltaAngle(m.eulerAngles.y, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg);
                // Turns on the spot until facing the target, then swims straight at it.
                float x = Mathf.Clamp(turn / 10f, -1f, 1f);
                float y = Mathf.Abs(turn) < 10f ? 1f : 0f;
                Host.SetTouch(start + new Vector2(x, y) * 100f, TouchPhase.Moved);
                return Vector3.Distance(m.position, target) <= reach;
            }, maxSeconds);
            Host.SetTouch(start, TouchPhase.Ended);
            Host.Frame();
            Host.ClearTouches();
            Host.Frame();
            return arrived;
        }

        public static void NoErrors()
        {
            Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
        }
    }
}
