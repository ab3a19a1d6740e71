using com.welsavio.engine.adapters;

namespace com.welsavio.engine.util
{
    /// <summary>
    /// Helper class for handling input.
    /// </summary>
    public class InputHelper
    {
        /// <summary>
        /// Button index for up.
        /// </summary>
        public const int UP = 0;

        /// <summary>
        /// Button index for down.
        /// </summary>
        public const int DOWN = 1;

        /// <summary>
        /// Button index for left.
        /// </summary>
        public const int LEFT = 2;

        /// <summary>
        /// Button index for right.
        /// </summary>
        public const int RIGHT = 3;

        /// <summary>
        /// Button index for fire 1 (weak bullet).
        /// </summary>
        public const int FIREBUTTON1 = 4;

        /// <summary>
        /// Button index for fire 2 (strong bullet).
        /// </summary>
        public const int FIREBUTTON2 = 5;

        /// <summary>
        /// Button index for fire 3 (bonus stage bullet).
        /// </summary>
        public const int FIREBUTTON3 = 6;

        /// <summary>
        /// Button index for fire 4 (nuke).
        /// </summary>
        public const int FIREBUTTON4 = 7;

        /// <summary>
        /// Button index for start.
        /// </summary>
        public const int STARTBUTTON = 8;

        /// <summary>
        /// Array with boolean values for all buttons.
        /// </summary>
        public bool[] button;

        private int numberOfButtons = 9;

        /// <summary>
        /// Array with boolean values for all the unrepeatable buttons.
        /// </summary>
        public bool[] buttonUnrepeat;

        /// <summary>
        /// If we should do vibration this cycle.
        /// </summary>
        public bool shouldVibrate;

        /// <summary>
        /// Strength of vibration.
        /// </summary>
        public float vibrationStrength;

        /// <summary>
        /// Cons.
        /// </summary>
        public InputHelper()
        {
            // Both arrays are indexed by the constants above and must hold numberOfButtons
            // entries, which covers indices 0..8.
            button = new bool[numberOfButtons];
            buttonUnrepeat = new bool[numberOfButtons];
        }

        /// <summary>
        /// Queries the input and fills buttons.
        /// </summary>
        /// <param name="input">
        /// The input adapter to query.
        /// </param>
        public void update(InputAdapter input)
        {
            // A vibrate request lasts for exactly one update. The flag is cleared straight after
            // it is sent.
            if (this.shouldVibrate)
            {
                input.vibrate(this.vibrationStrength);
            }
            this.shouldVibrate = false;
            // buttonUnrepeat is true only on the first frame of a press. button stays true while
            // the input is held. Sequence: held for 3 frames gives unrepeat true, false, false.
            if (input.getLeftButton())
            {
                buttonUnrepeat[InputHelper.LEFT] = false;
                if (button[InputHelper.LEFT] == false)
                {
                    buttonUnrepeat[InputHelper.LEFT] = true;
                    button[InputHelper.LEFT] = true;
                }
            }
            else
            {
                button[InputHelper.LEFT] = false;
                buttonUnrepeat[InputHelper.LEFT] = false;
            }
            if (input.getRightButton())
            {
                buttonUnrepeat[InputHelper.RIGHT] = false;
                if (button[InputHelper.RIGHT] == false)
                {
                    buttonUnrepeat[InputHelper.RIGHT] = true;
                    button[InputHelper.RIGHT] = true;
                }
            }
            else
            {
                button[InputHelper.RIGHT] = false;
                buttonUnrepeat[InputHelper.RIGHT] = false;
            }
            if (input.getUpButton())
            {
                buttonUnrepeat[InputHelper.UP] = false;
                if (button[InputHelper.UP] == false)
                {
                    buttonUnrepeat[InputHelper.UP] = true;
                    button[InputHelper.UP] = true;
                }
            }
            else
            {
                button[InputHelper.UP] = false;
                buttonUnrepeat[InputHelper.UP] = false;
            }
            if (input.getDownButton())
            {
                buttonUnrepeat[InputHelper.DOWN] = false;
                if (button[InputHelper.DOWN] == false)
                {
                    buttonUnrepeat[InputHelper.DOWN] = true;
                    button[InputHelper.DOWN] = true;
                }
            }
            else
            {
                button[InputHelper.DOWN] = false;
                buttonUnrepeat[InputHelper.DOWN] = false;
            }

            if (input.getFireButton1())
            {
                buttonUnrepeat[InputHelper.FIREBUTTON1] = false;
                if (button[InputHelper.FIREBUTTON1] == false)
                {
                    buttonUnrepeat[InputHelper.FIREBUTTON1] = true;
                    button[InputHelper.FIREBUTTON1] = true;
                }
            }
            else
            {
                buttonUnrepeat[InputHelper.FIREBUTTON1] = false;
                button[InputHelper.FIREBUTTON1] = false;
            }
            if (input.getFireButton2())
            {
                buttonUnrepeat[InputHelper.FIREBUTTON2] = false;
                if (button[InputHelper.FIREBUTTON2] == false)
                {
                    buttonUnrepeat[InputHelper.FIREBUTTON2] = true;
                    button[InputHelper.FIREBUTTON2] = true;
                }
            }
            else
            {
                buttonUnrepeat[InputHelper.FIREBUTTON2] = false;
                button[InputHelper.FIREBUTTON2] = false;
            }
            if (input.getFireButton3())
            {
                buttonUnrepeat[InputHelper.FIREBUTTON3] = false;
                if (button[InputHelper.FIREBUTTON3] == false)
                {
                    buttonUnrepeat[InputHelper.FIREBUTTON3] = true;
                    button[InputHelper.FIREBUTTON3] = true;
                }
            }
            else
            {
                buttonUnrepeat[InputHelper.FIREBUTTON3] = false;
                button[InputHelper.FIREBUTTON3] = false;
            }
            if (input.getFireButton4())
            {
                buttonUnrepeat[InputHelper.FIREBUTTON4] = false;
                if (button[InputHelper.FIREBUTTON4] == false)
                {
                    buttonUnrepeat[InputHelper.FIREBUTTON4] = true;
                    button[InputHelper.FIREBUTTON4] = true;
                }
            }
            else
            {
                buttonUnrepeat[InputHelper.FIREBUTTON4] = false;
                button[InputHelper.FIREBUTTON4] = false;
            }
            if (input.getStartButton())
            {
                buttonUnrepeat[InputHelper.STARTBUTTON] = false;
                if (button[InputHelper.STARTBUTTON] == false)
                {
                    buttonUnrepeat[InputHelper.STARTBUTTON] = true;
                    button[InputHelper.STARTBUTTON] = true;
                }
            }
            else
            {
                buttonUnrepeat[InputHelper.STARTBUTTON] = false;
                button[InputHelper.STARTBUTTON] = false;
            }
        }

        /// <summary>
        /// Vibrates the control for the next cycle.
        /// </summary>
        /// <param name="f">
        /// The strength of the vibration.
        /// </param>
        public void vibrate(float f)
        {
            this.vibrationStrength = f;
            this.shouldVibrate = true;
        }

        /// <summary>
        /// Clears all buttons.
        /// </summary>
        public void clear()
        {
            for (int index = 0; index < button.Length; index++)
            {
                button[index] = false;
                buttonUnrepeat[index] = false;
            }
        }
    }

}
