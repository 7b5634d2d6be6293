using System;
using System.Linq;
using System.Reflection;
using LCDdungeon2;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Crawler.Tests
{
    // Runs the game as Program joins it, one Update and Draw a frame, and reads its fields.
    public sealed class Driver : IDisposable
    {
        public readonly Game1 Game;
        public readonly VirtualGamePad Pad;
        public bool Exited;

        // A paid copy sets the stand-in paid for the life of this driver.
        public Driver(bool paid = false)
        {
            Guide.IsTrialMode = !paid;
            Game = Program.Create();
            Pad = Game.Components.OfType<VirtualGamePad>().Single();
            Game.IsFixedTimeStep = false;
            Game.Exiting += (sender, args) => Exited = true;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        public void Press(int button)
        {
            Pad.SetButton(button, true);
            Frames(1);
            Pad.SetButton(button, false);
            Frames(1);
        }

        // Start at the logo skips the credits and the title and opens the main menu.
        public void ToMainMenu()
        {
            Frames(1);
            Press(VirtualGamePad.Start);
            Assert.Equal(10, Screen);
        }

        public void StartGameA()
        {
            ToMainMenu();
            Press(VirtualGamePad.A);
            Frames(1);
            Assert.Equal(100, Screen);
        }

        // Boots a stage the way the stairs and stage links do.
        public void Boot(int level, int stage)
        {
            Set("currentLevel", level);
            Set("currentStage", stage);
            Set("bootLevel", true);
            Frames(1);
        }

        // Stands the player on a cell, facing a way (0 north, 1 east, 2 south, 3 west), and presses Up.
        public void Step(int from, int facing)
        {
            Set("playerLocation", from);
            Set("playerFacing", facing);
            Press(VirtualGamePad.DPadUp);
        }

        public int Location
        {
            get { return Get<int>("playerLocation"); }
        }

        // Every later roll of the game's dice comes up these faces, in turn.
        public void Dice(params int[] faces)
        {
            Set("generator", new ScriptedDice(faces));
        }

        public int[] Cells(string name)
        {
            return Get<int[]>(name);
        }

        public T Get<T>(string name)
        {
            return (T)Field(name).GetValue(Game);
        }

        public void Set(string name, object value)
        {
            Field(name).SetValue(Game, value);
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        public int Screen
        {
            get { return Get<int>("showScreen"); }
        }

        public void Dispose()
        {
            Game.Dispose();
            Guide.IsTrialMode = true;
        }
    }

    sealed class ScriptedDice : Random
    {
        readonly int[] faces;
        int next;

        public ScriptedDice(int[] faces)
        {
            this.faces = faces;
        }

        public override int Next(int maxValue)
        {
            return faces[next++ % faces.Length] - 1;
        }
    }
}
