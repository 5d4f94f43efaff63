using Host;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Tests
{
    // Ways into the scenes that the tests share.
    public static class Enter
    {
        public static string Label(string name) { return Play.Find(name).GetComponent<UILabel>().text; }

        // Loads the lobby straight from the start scene, as the loading scene would.
        public static cManagerMainScene Lobby()
        {
            SceneManager.LoadScene(2);
            Engine.Frame();
            Engine.Frame();
            return cManagerMainScene._GetInst();
        }

        // A new game whose first stage is cleared, so every tab answers, and whose places' tutorial
        // tips are seen, so a first visit shows the page as it is.
        public static cManagerMainScene ClearedLobby()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            foreach (string place in new[] { "Barteria", "Bar", "MushRoom", "Farm", "Job", "Shop" }) PlayerPrefs.SetString("Tutorial" + place, "true");
            return Lobby();
        }
    }
}
