using System;
using System.Collections.Generic;
using System.Reflection;
using BallsToTheWall.AdapterImpl;
using com.welsavio.engine.game;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.shmup;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BallsToTheWall.Tests
{
    /// <summary>
    /// One Game1 for all tests, loaded as the program loads it. Frame() runs Game1 itself with the
    /// keys given to Keys(); Press, Hold and Step fill the InputAdapter that Game1 fills and step
    /// Main without Game1's input code, much faster than real time.
    /// </summary>
    public class GameFixture : IDisposable
    {
        public Game1 Game = new Game1();
        public bool Drawing;

        public GameFixture()
        {
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)FieldInfo(owner, name).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            FieldInfo(owner, name).SetValue(owner, value);
        }

        private static FieldInfo FieldInfo(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        }

        public Main Main { get { return Field<Main>(Game, "main"); } }
        internal InputAdapterImpl Input { get { return Field<InputAdapterImpl>(Game, "inputAdapter"); } }
        internal ResourceAdapterImpl Resources { get { return Field<ResourceAdapterImpl>(Game, "resourceAdapter"); } }
        public Board Board { get { return Field<Board>(Main, "board"); } }
        public Shmup Shmup { get { return Field<Shmup>(Main, "shmup"); } }
        public GameObjectManager Objects { get { return Field<GameObjectManager>(Shmup, "gameObjectManager"); } }
        public string State { get { return Field<object>(Main, "currentState").GetType().Name; } }
        public bool Paused { get { return Field<bool>(Main, "gamePaused"); } }

        /// <summary>The highlighted entry of the title menu: 0 start, 1 exit, 2 about.</summary>
        public int TitleMenuItem
        {
            get { return Field<int>(Field<object>(Main, "title"), "currentMenuItem"); }
            set { SetField(Field<object>(Main, "title"), "currentMenuItem", value); }
        }

        /// <summary>Sets the keys that MonoGame's Keyboard reports down, as SDL's key events do.</summary>
        public void Keys(params Keys[] keys)
        {
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(keys) });
        }

        public void Frame(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Holds the buttons ("start", "fire1".."fire4", "up", "down", "left", "right") for the
        /// given frames once the screen has stopped fading, then lets go for a frame.
        /// </summary>
        public void Press(string buttons, int frames = 1)
        {
            Hold("");
            Step();
            for (int i = 0; i < 600 && Field<ScreenTexts>(Main, "screenText").isFading(); i++)
            {
                Step();
            }
            for (int i = 0; i < frames; i++)
            {
                Hold(buttons);
                Step();
            }
            Hold("");
            Step();
        }

        public void Hold(string buttons)
        {
            InputAdapterImpl input = Input;
            input.startButton = buttons.Contains("start");
            input.fireButton1 = buttons.Contains("fire1");
            input.fireButton2 = buttons.Contains("fire2");
            input.fireButton3 = buttons.Contains("fire3");
            input.fireButton4 = buttons.Contains("fire4");
            input.upButton = buttons.Contains("up");
            input.downButton = buttons.Contains("down");
            input.leftButton = buttons.Contains("left");
            input.rightButton = buttons.Contains("right");
        }

        /// <summary>Runs Main as Game1.Update and Game1.Draw do, drawing only when Drawing is set.</summary>
        public void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Field<AudioEngine>(Game, "engine").Update();
                FrameworkDispatcher.Update();
                Main.update();
                // Frames run far faster than real time, while each sound still takes its own time
                // on the device: wait for voices whenever few are left.
                while (FreeVoices() < 8)
                {
                    System.Threading.Thread.Sleep(5);
                    FrameworkDispatcher.Update();
                }
                if (Drawing)
                {
                    SpriteBatch spriteBatch = Field<SpriteBatch>(Game, "spriteBatch");
                    spriteBatch.Begin();
                    Main.draw();
                    spriteBatch.End();
                }
            }
        }

        private static System.Collections.ICollection freeVoices;

        private static int FreeVoices()
        {
            if (freeVoices == null)
            {
                Type controller = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController");
                object instance = controller.GetProperty("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                freeVoices = Field<System.Collections.ICollection>(instance, "availableSourcesCollection");
            }
            return freeVoices.Count;
        }

        /// <summary>Runs frames until the state has the given name; false if it never does.</summary>
        public bool StepUntil(string state, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames && State != state; i++)
            {
                Step();
            }
            return State == state;
        }

        /// <summary>From wherever the last test left the game, back to the title menu.</summary>
        public void ToTitle()
        {
            Drawing = false;
            if (!Field<bool>(Main, "controllSelected"))
            {
                Press("start");
            }
            if (State == "NewIntro")
            {
                Press("fire1");
            }
            if (State == "Shmup" || State == "Board")
            {
                // Start pauses, except in the tutorial, which it ends.
                Press("start");
                if (!Paused && StepUntil("Board"))
                {
                    Press("start");
                }
                SetField(Main, "currentMenuItem", 1);
                Press("fire1");
            }
            Assert.True(StepUntil("Title"), "stuck in " + State + (Paused ? " (paused)" : ""));
        }

        /// <summary>Starts a new game from the title: its tutorial stage.</summary>
        public void ToTutorial()
        {
            ToTitle();
            TitleMenuItem = 0;
            Press("fire1");
            Assert.True(StepUntil("Shmup"));
        }

        /// <summary>Starts a new game and ends its tutorial with Start.</summary>
        public void ToBoard()
        {
            ToTutorial();
            Press("start");
            Assert.True(StepUntil("Board"));
            Press("");
        }

        /// <summary>Makes the tile next to the marker the given kind and picks it.</summary>
        public void PickTile(string tile)
        {
            Board board = Board;
            int x = Field<int>(board, "markerTileX");
            int y = Field<int>(board, "markerTileY");
            x = x < 10 ? x + 1 : x - 1;
            SetField(board, "currentTileX", x);
            SetField(board, "currentTileY", y);
            Field<HexagonTile[][]>(board, "generatedTiles")[x][y] = Field<HexagonTile>(board, tile);
            Field<HexagonTile[][]>(board, "tiles")[x][y] = null;
            Press("fire1");
        }

        public List<GameObjectVariables> Enemies()
        {
            List<GameObjectVariables> enemies = new List<GameObjectVariables>();
            foreach (GameObjectVariables enemy in Field<GameObjectVariables[]>(Objects, "enemies"))
            {
                if (enemy.gameObject != null)
                {
                    enemies.Add(enemy);
                }
            }
            return enemies;
        }

        /// <summary>
        /// Plays the current stage as a player would, shields kept up: each fire button in turn,
        /// moving to the height of the first enemy on screen. Returns the most enemies seen at once.
        /// </summary>
        public int PlayStage(int maxFrames)
        {
            int most = 0;
            for (int f = 0; f < maxFrames && State == "Shmup" && !Field<bool>(Shmup, "finalCredits"); f++)
            {
                GameDifficultyParameters.energy = GameDifficultyParameters.energyMax = 99;
                string move = "";
                List<GameObjectVariables> enemies = Enemies();
                float playerY = Objects.getObjectCollection().playerObject.y;
                foreach (GameObjectVariables enemy in enemies)
                {
                    if (enemy.x < 1300)
                    {
                        move = enemy.y < playerY - 8 ? " up" : enemy.y > playerY + 8 ? " down" : "";
                        break;
                    }
                }
                most = Math.Max(most, enemies.Count);
                Hold(new[] { "fire1", "fire2", "fire3", "fire4" }[(f / 30) % 4] + move);
                Step();
            }
            Hold("");
            return most;
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
