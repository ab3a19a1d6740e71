/*
 * Exercises Game1's own input code by setting MonoGame's keyboard state and running whole Game1
 * frames. Covered are choosing the keyboard on the title, menu input held back while a chosen pad
 * is missing, and Back switching between 640 by 480 and 1280 by 720.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BallsToTheWall.Tests
{
    /// <summary>Game1's own input code, fed through MonoGame's Keyboard; no pad is plugged in.</summary>
    [Collection("game")]
    public class InputTests
    {
        private GameFixture g;

        public InputTests(GameFixture g)
        {
            this.g = g;
        }

        /// <summary>
        /// Holds the key down for one frame and releases it for one, so code that acts on a fresh
        /// press sees exactly one press.
        /// </summary>
        private void Tap(Keys key)
        {
            g.Keys(key);
            g.Frame();
            g.Keys();
            g.Frame();
        }

        [Fact]
        public void TheKeyboardAlonePassesStartAndPlays()
        {
            g.ToTitle();
            // Clears the control choice made by earlier tests, so the next key must choose the
            // keyboard again.
            GameFixture.SetField(g.Main, "controllSelected", false);

            // Any key, A here, chooses the keyboard, and Right then moves the menu on one item,
            // wrapping over its three items.
            Tap(Keys.A);
            Assert.True(GameFixture.Field<bool>(g.Main, "controllSelected"));
            int before = g.TitleMenuItem;
            Tap(Keys.Right);
            Assert.Equal((before + 1) % 3, g.TitleMenuItem);
        }

        [Fact]
        public void UnpluggingTheChosenPadPausesUntilItIsBack()
        {
            g.ToTitle();
            // Marks pad one as the chosen controller, after which Right must leave the menu item
            // where it was.
            GameFixture.SetField(g.Game, "controllerSelected", true);
            GameFixture.SetField(g.Game, "controllerSelectedIndex", PlayerIndex.One);
            try
            {
                int before = g.TitleMenuItem;
                Tap(Keys.Right);
                Assert.Equal(before, g.TitleMenuItem);
            }
            finally
            {
                // The finally puts keyboard control back even when the assertion fails, because
                // the Game1 is shared.
                GameFixture.SetField(g.Game, "controllerSelected", false);
            }
        }

        [Fact]
        public void BackTogglesTheAspectOncePerPress()
        {
            GraphicsDeviceManager graphics = GameFixture.Field<GraphicsDeviceManager>(g.Game, "graphics");
            // backpressed stays set for two frames, yet the toggle must happen only once, to 640
            // by 480.
            GameFixture.SetField(g.Game, "backpressed", true);
            g.Frame(2);
            Assert.Equal(640, graphics.PreferredBackBufferWidth);
            Assert.Equal(480, graphics.PreferredBackBufferHeight);

            // A frame with the button released has to come before the next press counts, and that
            // second press returns to 1280 by 720.
            GameFixture.SetField(g.Game, "backpressed", false);
            g.Frame();
            GameFixture.SetField(g.Game, "backpressed", true);
            g.Frame(2);
            GameFixture.SetField(g.Game, "backpressed", false);
            g.Frame();
            Assert.Equal(1280, graphics.PreferredBackBufferWidth);
            Assert.Equal(720, graphics.PreferredBackBufferHeight);
        }
    }
}
