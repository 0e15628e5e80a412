// Registers everything the host knows of the game: both scenes and every Resources prefab.
using UnityEngine;

namespace Example
{
    public static class Game
    {
        public static void Register()
        {
            MenuScene.Register();
            Level.Register();
        }
    }
}
