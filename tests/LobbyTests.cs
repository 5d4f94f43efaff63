using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The lobby (scene 2): start-up, tabs, money bar, exclamation marks, shop shortcuts, back key, options.
    public class LobbyTests
    {
        private static string Label(string name) { return Play.Find(name).GetComponent<UILabel>().text; }

        // Loads the lobby straight from the start scene, as the loading scene would.
        private static cManagerMainScene Lobby()
        {
            SceneManager.LoadScene(2);
            Engine.Frame();
            Engine.Frame();
            return cManagerMainScene._GetInst();
        }

        private static cManagerMainScene ClearedLobby()
        {
            Play.Start(null);
            PlayerPrefs.SetString("1_1", "StageClear");
            return Lobby();
        }

        [Fact]
        public void TheIntroLeadsToTheLobbyWhichShowsTheTotalsAndOpensTheTabsOnce1_1IsCleared()
        {
            int loaded = -1;
            Play.Start(null, index => loaded = index);
            cRoot._GetInst()._SetRuby(7);
            cRoot._GetInst()._SetForce(3);
            for (int i = 0; i < 8; i++) Play.Tap("Story");
            Play.Wait(1.2f);
            Assert.Equal(2, loaded);
            Assert.Empty(Engine.errors);
            Assert.Equal("1000", Label("GoldLabel"));
            Assert.Equal("7", Label("RubyLabel"));
            Assert.Equal("3", Label("ForceLabel"));
            Assert.False(Play.Tap("Farm"));
            Assert.False(Play.Tap("Gold"));
            Assert.Equal(_eScenePlace.Home, cManagerMainScene._GetInst()._ePlace);

            PlayerPrefs.SetString("1_1", "StageClear");
            Lobby();
            Assert.True(Play.Tap("Farm"));
            Assert.True(Play.Tap("Gold"));
            Assert.Empty(Engine.errors);
        }
    }
}
