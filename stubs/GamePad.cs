// Stand-in for a game controller, which these machines lack. It takes the place of XNA's GamePad
// for Game1 (same namespace, so Game1's calls reach it) and is compiled in only when the build is
// asked for it: dotnet build -p:PadStandIn=true.
// Pad One is a plain game pad driven from keys that the keyboard map leaves free: Enter is Start,
// Backspace is Back, and U unplugs the pad and plugs it back. Vibration is printed when it changes.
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
            return new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(buttons), new GamePadDPad());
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
