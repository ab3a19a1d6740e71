// Stand-in for a game controller, which these machines lack. It takes the place of XNA's GamePad
// for Game1 (same namespace, so Game1's calls reach it) and is compiled in only when the build is
// asked for it: dotnet build -p:PadStandIn=true.
// Pad One is a plain game pad driven from keys that the keyboard map leaves free: Enter is Start,
// Backspace is Back, 1 2 3 4 are A B X Y, I K J L the D-pad (up, down, left, right), T G F H the
// left stick (the same), and U unplugs the pad and plugs it back. Vibration is printed when it
// changes.
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BallsToTheWall
{
    static class GamePad
    {
        private static bool plugged = true;
        private static bool plugKeyWasDown;
        private static float lastVibration;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            KeyboardState keyboard = Keyboard.GetState();
            bool plugKeyDown = keyboard.IsKeyDown(Keys.U);
            if (plugKeyDown && !plugKeyWasDown)
            {
                plugged = !plugged;
            }
            plugKeyWasDown = plugKeyDown;
            if (playerIndex != PlayerIndex.One || !plugged)
            {
                return default(GamePadState);
            }
            Buttons buttons = 0;
            if (keyboard.IsKeyDown(Keys.Enter))
            {
                buttons |= Buttons.Start;
            }
            if (keyboard.IsKeyDown(Keys.Back))
            {
                buttons |= Buttons.Back;
            }
            buttons |= keyboard.IsKeyDown(Keys.D1) ? Buttons.A : 0;
            buttons |= keyboard.IsKeyDown(Keys.D2) ? Buttons.B : 0;
            buttons |= keyboard.IsKeyDown(Keys.D3) ? Buttons.X : 0;
            buttons |= keyboard.IsKeyDown(Keys.D4) ? Buttons.Y : 0;
            GamePadDPad dPad = new GamePadDPad(Pressed(keyboard, Keys.I), Pressed(keyboard, Keys.K), Pressed(keyboard, Keys.J), Pressed(keyboard, Keys.L));
            Vector2 leftStick = new Vector2((keyboard.IsKeyDown(Keys.H) ? 1 : 0) - (keyboard.IsKeyDown(Keys.F) ? 1 : 0), (keyboard.IsKeyDown(Keys.T) ? 1 : 0) - (keyboard.IsKeyDown(Keys.G) ? 1 : 0));
            return new GamePadState(new GamePadThumbSticks(leftStick, Vector2.Zero), new GamePadTriggers(), new GamePadButtons(buttons), dPad);
        }

        private static ButtonState Pressed(KeyboardState keyboard, Keys key)
        {
            return keyboard.IsKeyDown(key) ? ButtonState.Pressed : ButtonState.Released;
        }

        /// <summary>
        /// A type of Unknown: not one of the guitars that Game1 skips.
        /// </summary>
        public static GamePadCapabilities GetCapabilities(PlayerIndex playerIndex)
        {
            return default(GamePadCapabilities);
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            if (leftMotor != lastVibration)
            {
                Console.WriteLine("vibration " + playerIndex + ": " + leftMotor.ToString("0.00"));
                lastVibration = leftMotor;
            }
            return true;
        }
    }
}
