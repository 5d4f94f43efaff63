// `dotnet run --project host [SAVEFILE]`: runs the game and reads the player's commands from
// standard input, one a line: tap NAME, press NAME (a finger at that object: the tutorial's "!"
// markers, which show lists), wait SECONDS, back, show; in stage play also stage C_S (go to
// it as the lobby does), touch left|right (a bar), and bump and fall, which play the physics for
// the bacteria on the field (they meet the bars; they fall into the village), meet (they meet
// the placed mushrooms, their shots, the bacteria's fields and each other) and field, which
// lists them (kind, HP, place, velocity, whether held, the alpha of the body); tile N (a finger
// on board tile N, 0-47 from the top left, which opens the place or remove menu). In the mini
// games bump and fall play it for the balls (they meet the blocks or the balloons; they leave
// the field).
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Play.Start(args.Length > 0 ? args[0] : "game.prefs",
                index => Console.WriteLine("scene " + index + (Scenes.Placed(index) ? string.Empty : " (not placed)")));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                switch (words[0])
                {
                    case "tap":
                        if (!Play.Tap(words.Length > 1 ? words[1] : string.Empty)) Console.WriteLine("nothing to tap: " + line);
                        break;
                    case "press":
                        if (!Play.Press(words.Length > 1 ? words[1] : string.Empty)) Console.WriteLine("nothing to press: " + line);
                        break;
                    case "back":
                        Play.Back();
                        break;
                    case "wait":
                        Play.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                        break;
                    case "stage":
                        Stage.Enter(words[1]);
                        Engine.Frame();
                        break;
                    case "touch":
                        Stage.Touch(words[1] == "right" ? BARTYPE.RIGHT : BARTYPE.LEFT);
                        break;
                    case "bump":
                        if (Engine.scene == (int)_eGameRule.GameScene) Stage.Bump(); else MiniGames.Bump();
                        break;
                    case "fall":
                        if (Engine.scene == (int)_eGameRule.GameScene) Stage.Fall(); else MiniGames.Fall();
                        break;
                    case "meet":
                        if (Engine.scene == (int)_eGameRule.GameScene) Stage.Meet();
                        break;
                    case "field":
                        if (Engine.scene == (int)_eGameRule.GameScene) foreach (string row in Stage.Field()) Console.WriteLine("  " + row);
                        break;
                    case "tile":
                        Stage.TapTile(int.Parse(words[1]));
                        break;
                    case "show":
                        foreach (string text in Play.Labels()) Console.WriteLine("  " + text.Replace("\n", "\n  "));
                        foreach (string mark in Play.Marks()) Console.WriteLine("  ! " + mark);
                        break;
                    case "":
                        break;
                    default:
                        Console.WriteLine("unknown command: " + line);
                        break;
                }
            }
            return 0;
        }
    }
}
