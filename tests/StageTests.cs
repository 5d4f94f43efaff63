using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Stage play (scene 3): start, waves, fail, continue, clear, the end buttons, pause and music.
    public class StageTests
    {
        /// <summary>Goes to the stage as the lobby does and runs frames until it is placed and started.</summary>
        internal static cMainGame Enter(string stage)
        {
            Stage.Enter(stage);
            while (Engine.scene != 3) Engine.Frame();
            Engine.Frame();
            Engine.Frame();
            return cMainGame._GetInst();
        }

        /// <summary>The start button, then the ready-set-go.</summary>
        internal static void StartGame()
        {
            Assert.True(Play.Tap("Start"));
            Play.Wait(1.5f);
        }

        private static string Label(string name) { return Play.Find(name).GetComponent<UILabel>().text; }

        [Fact]
        public void AStageStartsWithItsLabelBarMapAndPipesAndTouchWaitsForStart()
        {
            Play.Start(null);
            cRoot._GetInst()._bar = new cSwordInfomation();
            cRoot._GetInst()._SetLife(70);
            cMainGame main = Enter("2_5");
            Assert.Equal("STAGE  35", Label("StageLevel"));
            Assert.Equal("70", Label("Life"));
            Assert.Equal("Map2_BackGround", main._spriteMaps[0].sprite.name);
            Assert.NotNull(Play.Find("SwordBar(Clone)"));
            Assert.IsType<cSwordBar>(main._gameTouchManager._leftbartouch._bar);
            Assert.IsType<cSwordBar>(main._gameTouchManager._rightbartouch._bar);
            Animator[] pipes = main._waveManager._cPipe.Select(p => p._GetAnimator()).ToArray();
            Assert.Equal(new[] { 1, 0 }, new[] { pipes[0].triggers.Count, pipes[1].triggers.Count });
            Play.Wait(0.3f);
            Assert.Equal(new[] { 1, 1, 0 }, new[] { pipes[0].triggers.Count, pipes[1].triggers.Count, pipes[2].triggers.Count });
            Play.Wait(1.5f);
            Assert.All(pipes, p => Assert.Equal("_start", Assert.Single(p.triggers)));

            cBarBase left = main._gameTouchManager._leftbartouch._bar;
            Stage.Touch(BARTYPE.LEFT);
            Assert.Equal(_eBarState.IDLE, left._state);
            Assert.True(Play.Tap("Start"));
            Assert.Null(Play.Find("Start"));
            Assert.All(main._TouchColliders, c => Assert.True(c.enabled));
            Assert.Equal("_Start", Assert.Single(Play.Find("ReadySetGo").GetComponent<Animator>().triggers));
            Play.Wait(1.5f);
            Assert.True(main._Start);
            Assert.Null(Play.Find("ReadySetGo"));
            Stage.Touch(BARTYPE.LEFT);
            Assert.Equal(_eBarState.UP, left._state);
            Assert.Empty(Engine.errors);
        }
    }
}
