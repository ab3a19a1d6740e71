/*
 * Hosts the game in the XNA loop. It builds the platform adapters and hands them to Main, and each
 * frame it gathers pad and keyboard input into the shared input adapter before letting Main
 * update. Main always draws into a fixed 1280x720 render target, which is then stretched into the
 * window rectangle. That lets the Back button switch the back buffer between 1280x720 and 640x480
 * without Main knowing. The first pad to press Start becomes the only pad read afterwards, and
 * while that pad is unplugged the game logic stops.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using com.welsavio.engine.game;

namespace BallsToTheWall
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Back buffer size and the rectangle the render target is stretched into; the two pairs
        /// always hold equal values, so the rectangle's offset works out to (0, 0).
        /// </summary>
        private int bufferWidth = 1280;
        private int bufferHeight = 720;
        private int windowSizeW = 1280;
        private int windowSizeH = 720;
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private Main main;
        private AudioEngine engine;
        private SoundBank soundBank;
        private WaveBank waveBank;
        private AdapterImpl.ConfigurationAdapterImpl configAdapter = new AdapterImpl.ConfigurationAdapterImpl();
        private AdapterImpl.MathAdapterImpl mathAdapter = new AdapterImpl.MathAdapterImpl();
        private AdapterImpl.ResourceAdapterImpl resourceAdapter;
        private AdapterImpl.ParserAdapterImpl parserAdapter = new AdapterImpl.ParserAdapterImpl();
        private AdapterImpl.InputAdapterImpl inputAdapter = new AdapterImpl.InputAdapterImpl();
        private RenderTarget2D tempScreen;
        private Rectangle rect;
        /// <summary>
        /// True while the 640x480 mode is active; only changeAspect flips it.
        /// </summary>
        private bool fourThree = false;
        /// <summary>
        /// Set by the first pad that presses Start in checkInput and never cleared, so the choice
        /// lasts for the session.
        /// </summary>
        private bool controllerSelected = false;
        private PlayerIndex controllerSelectedIndex;
        /// <summary>
        /// Back state of the selected pad in this frame and the last one, compared in Update to
        /// detect a new press.
        /// </summary>
        private bool backpressed;
        private bool backWasPressed;

        public Game1()
        {
            // With equal buffer and window sizes, (1280 - 1280) / 2 = 0, so the image starts at
            // the top-left corner and fills the buffer.
            rect = new Rectangle((bufferWidth - windowSizeW) / 2, (bufferHeight - windowSizeH) / 2, windowSizeW, windowSizeH);
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = bufferWidth;
            graphics.PreferredBackBufferHeight = bufferHeight;
            graphics.ApplyChanges();
            resourceAdapter = new AdapterImpl.ResourceAdapterImpl(this);
            // Fixed at 1280x720 to match the render target; changeAspect never updates it, so the
            // game logic keeps that size in both modes.
            configAdapter.setScreenSize(1280, 720);
        }

        private void changeAspect()
        {
            // Each call switches mode. The render target stays 1280x720, so in 640x480 mode the
            // whole 16:9 frame is scaled down into the smaller 4:3 buffer.
            fourThree = !fourThree;

            if (fourThree)
            {
                bufferWidth = 640;
                bufferHeight = 480;
                windowSizeW = 640;
                windowSizeH = 480;
            }
            else
            {
                bufferWidth = 1280;
                bufferHeight = 720;
                windowSizeW = 1280;
                windowSizeH = 720;
            }
            rect = new Rectangle((bufferWidth - windowSizeW) / 2, (bufferHeight - windowSizeH) / 2, windowSizeW, windowSizeH);
            graphics.PreferredBackBufferWidth = bufferWidth;
            graphics.PreferredBackBufferHeight = bufferHeight;
            graphics.ApplyChanges();
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The image and audio adapters read these static fields, so they are filled before
            // Main is built with the adapters below.
            BallsToTheWall.AdapterImpl.ImageAdapterImpl.gd = GraphicsDevice;
            AdapterImpl.ImageAdapterImpl.SpriteBatch = spriteBatch;

            engine = new AudioEngine(@"Content\resources\audio\BirthOrder.xgs");
            soundBank = new SoundBank(engine, @"Content\resources\audio\Sound Bank.xsb");
            waveBank = new WaveBank(engine, @"Content\resources\audio\Wave Bank.xwb");
            // Main's frame is always drawn here at 1280x720; Draw then scales it to rect.
            tempScreen = new RenderTarget2D(GraphicsDevice, 1280, 720, false, SurfaceFormat.Color, DepthFormat.Depth24);
            AdapterImpl.AudioAdapterImpl.soundBank = soundBank;
            // Main gets the same 1280x720 size and every adapter, and is created last, after the
            // graphics and audio statics are in place.
            main = new Main(1280, 720, "resources/", resourceAdapter, configAdapter, inputAdapter, mathAdapter, parserAdapter);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // The audio engine is pumped once per frame, before input or game logic.
            engine.Update();
            // Buttons start each frame false and are then OR-ed from the selected pad and the
            // keyboard, so a press from either source counts.
            clearInput();
            // Undoes a drop below zero from last frame's decrement, so the strength checkInput
            // passes to SetVibration is 0 or more.
            if (inputAdapter.vibrationStrength <= 0)
            {
                inputAdapter.vibrationStrength = 0;
            }
            int numGamePads = 0;
            PlayerIndex playerIndex = PlayerIndex.One;
            // Walks PlayerIndex One to Four by incrementing the enum.
            for (int i = 0; i < 4; ++i)
            {
                if (GamePad.GetState(playerIndex).IsConnected)
                {
                    checkInput(playerIndex);
                    numGamePads++;
                }
                else if (controllerSelected && playerIndex == controllerSelectedIndex)
                {
                    // This is an assignment, not an addition, so the count stays negative whatever
                    // other pads add. With the chosen pad Three unplugged and One, Two and Four
                    // connected, the total is -10 + 1 = -9.
                    numGamePads = -10;
                }
                ++playerIndex;
            }
            checkKeyboardInput();
            // Vibration fades by 0.01 per frame; a strength of 0.5 reaches zero after 50 frames.
            inputAdapter.vibrationStrength -= 0.01f;
            // The game logic advances while the window has focus, from the keyboard alone too; it
            // pauses while the chosen pad is unplugged (a negative count).
            if (IsActive && numGamePads >= 0)
            {
                main.update();
            }
            // Back is read edge-triggered, so one press toggles the aspect once, however long it
            // is held.
            if (backpressed && !backWasPressed)
            {
                changeAspect();
            }
            backWasPressed = backpressed;
            // When Main stops running, the game exits at once and skips base.Update for this
            // frame.
            if (!main.isRunning())
            {
                this.Exit();
                return;
            }
            base.Update(gameTime);
        }

        private void clearInput()
        {

            inputAdapter.fireButton1 = false;
            inputAdapter.fireButton2 = false;
            inputAdapter.fireButton3 = false;
            inputAdapter.fireButton4 = false;
            inputAdapter.startButton = false;
            inputAdapter.leftButton = false;
            inputAdapter.rightButton = false;
            inputAdapter.upButton = false;
            inputAdapter.downButton = false;
        }

        /// <summary>
        /// Guitar-type pads are ignored completely, though Update still counts them as connected.
        /// </summary>
        private void checkInput(PlayerIndex playerIndex)
        {
            GamePadCapabilities gamePadCapabilities = GamePad.GetCapabilities(playerIndex);
            if (gamePadCapabilities.GamePadType == GamePadType.Guitar)
            {
                return;
            }
            if (gamePadCapabilities.GamePadType == GamePadType.AlternateGuitar)
            {
                return;
            }
            GamePadState gamePadState = GamePad.GetState(playerIndex);
            // Before a pad is chosen, only Start is read. Pads are checked in index order, so the
            // lowest-numbered pad pressing Start wins, and that press also reaches Main this frame
            // as startButton.
            if (!controllerSelected)
            {
                inputAdapter.startButton |= gamePadState.Buttons.Start == ButtonState.Pressed;
                if (inputAdapter.startButton)
                {
                    controllerSelected = true;
                    controllerSelectedIndex = playerIndex;
                }
                return;
            }
            else
            {
                if (controllerSelectedIndex != playerIndex)
                {
                    return;
                }
            }
            inputAdapter.gamePadIndex = playerIndex;
            inputAdapter.fireButton1 |= gamePadState.Buttons.A == ButtonState.Pressed;
            inputAdapter.fireButton2 |= gamePadState.Buttons.B == ButtonState.Pressed;
            inputAdapter.fireButton3 |= gamePadState.Buttons.X == ButtonState.Pressed;
            inputAdapter.fireButton4 |= gamePadState.Buttons.Y == ButtonState.Pressed;
            inputAdapter.startButton |= gamePadState.Buttons.Start == ButtonState.Pressed;
            inputAdapter.leftButton |= gamePadState.DPad.Left == ButtonState.Pressed;
            inputAdapter.rightButton |= gamePadState.DPad.Right == ButtonState.Pressed;
            inputAdapter.upButton |= gamePadState.DPad.Up == ButtonState.Pressed;
            inputAdapter.downButton |= gamePadState.DPad.Down == ButtonState.Pressed;
            // The left stick also drives the four directions. Any reading past the dead zone
            // GamePad.GetState applies by default counts, and a diagonal sets two directions.
            inputAdapter.leftButton |= gamePadState.ThumbSticks.Left.X < 0;
            inputAdapter.rightButton |= gamePadState.ThumbSticks.Left.X > 0;
            inputAdapter.upButton |= gamePadState.ThumbSticks.Left.Y > 0;
            inputAdapter.downButton |= gamePadState.ThumbSticks.Left.Y < 0;
            // Assigned rather than OR-ed, and only for the selected pad, so the keyboard cannot
            // toggle the aspect.
            backpressed = gamePadState.Buttons.Back == ButtonState.Pressed;
            if (inputAdapter.vibrationStrength >= 0)
            {
                // Only the left motor runs, at the current strength; setting it every frame also
                // stops the motor once the strength has decayed to zero.
                GamePad.SetVibration(playerIndex, inputAdapter.vibrationStrength, 0);
            }
        }

        /// <summary>
        /// Read every frame whichever pad is selected: arrows give directions, Z, X, C and V give
        /// fire 1 to 4, and A gives start. It runs after the pad loop, so a keyboard press never
        /// selects a pad.
        /// </summary>
        private void checkKeyboardInput()
        {
            inputAdapter.leftButton |= Keyboard.GetState().IsKeyDown(Keys.Left);
            inputAdapter.rightButton |= Keyboard.GetState().IsKeyDown(Keys.Right);
            inputAdapter.upButton |= Keyboard.GetState().IsKeyDown(Keys.Up);
            inputAdapter.downButton |= Keyboard.GetState().IsKeyDown(Keys.Down);
            inputAdapter.fireButton1 |= Keyboard.GetState().IsKeyDown(Keys.Z);
            inputAdapter.fireButton2 |= Keyboard.GetState().IsKeyDown(Keys.X);
            inputAdapter.fireButton3 |= Keyboard.GetState().IsKeyDown(Keys.C);
            inputAdapter.fireButton4 |= Keyboard.GetState().IsKeyDown(Keys.V);
            inputAdapter.startButton |= Keyboard.GetState().IsKeyDown(Keys.A);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // First pass: the image adapter holds this same SpriteBatch, so drawing done through
            // it during main.draw lands in this batch and in tempScreen; it must stay between
            // Begin and End.
            GraphicsDevice.SetRenderTarget(tempScreen);
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.AnisotropicClamp, DepthStencilState.None, RasterizerState.CullNone);
            main.draw();
            spriteBatch.End();
            // Second pass: back on the back buffer, the whole target is stretched into rect, so it
            // fits whichever aspect mode is active.
            GraphicsDevice.SetRenderTarget(null);
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            spriteBatch.Draw(tempScreen, rect, Color.White);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
