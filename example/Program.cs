// The start: plays the host's (Unity's) part on the stand-in engine. It loads MenuScene, goes on to
// the level as the menus' Play buttons do, swims with a short joystick touch and prints what the
// scripts log and where the mermaid is.
using System;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length > 0) Application.persistentDataPath = args[0];
            Console.WriteLine("Saved data: " + Application.persistentDataPath);
            Game.Register();

            Host.LoadScene("MenuScene");
            Host.RunFrames(10);
            Console.WriteLine("Menu up: " + (GameObject.FindWithTag("MainMenu") != null));
            GameObject play = GameObject.Find("btn_Play");
            play.GetComponent<OnClickHandlerScript>().OnClick(play);
            Host.RunFrames(10);
            Console.WriteLine("Mermaid selection up: " + (GameObject.FindWithTag("PlayerSelectionMenu") != null));
            GameObject.Find("btn_Play").GetComponent<PlayerSelectionListener>().BtnOnClick();
            Host.RunUntil(() => Application.loadedLevelName == Level.Name, 1f);
            Host.RunSeconds(1f);

            Transform mermaid = GameObject.FindWithTag("Player").transform;
            Console.WriteLine("Level " + Application.loadedLevelName + " running; mermaid at " + mermaid.position
                + ", camera at " + Camera.main.transform.position);
            Console.WriteLine("Spells on the HUD: fire " + Text("FireSpellCounter") + ", thunder " + Text("ThunderSpellCounter"));

            // A finger on the joystick, dragged up: the mermaid swims forward for two seconds.
            Host.Drag(new Vector2(200, 200), new Vector2(200, 300), 2f);
            Host.RunSeconds(1f);
            Console.WriteLine("After swimming: mermaid at " + mermaid.position + ", camera at " + Camera.main.transform.position);
            Console.WriteLine(Text("FPS"));
            Console.WriteLine(Host.Errors.Count == 0 ? "No script errors." : Host.Errors.Count + " script errors.");
        }

        static string Text(string name)
        {
            return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
        }
    }
}
