/*
 * Draws bitmap text and numbers from per-character images that the constructor loads once.
 * getTextLen measures text and drawText draws it, handling lowercase letters, digits, spaces,
 * newlines, and the uppercase codes A to E as button icons; other characters are skipped. The
 * drawCenteredText and drawText overloads fill in default alpha and lightness, then pass the call
 * on to the r, g, b versions. drawText and drawNumber paint each glyph twice: first a black copy
 * offset down and right, then the coloured one, which gives a drop shadow. drawNumber and
 * drawComboNumber split the number into digits in the shared tmpCharacters buffer.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.hud
{
    public class Font
    {
        /// <summary>
        /// Indexed by character code minus 'a', so letters[0] is the 'a' image; its height also
        /// sets the line height.
        /// </summary>
        private ImageAdapter[] letters;
        private ImageAdapter[] numbers;
        private ImageAdapter[] buttons;
        private ImageAdapter[] comboNumbers;
        /// <summary>
        /// Scratch digit buffer shared by drawNumber and drawComboNumber and overwritten on each
        /// call; 12 slots hold the ten digits of any non-negative int.
        /// </summary>
        private int[] tmpCharacters;

        /// <summary>
        /// Line spacing multiplier: a newline moves down by letter height times scale times this
        /// value.
        /// </summary>
        private float yPadding = 1.2f;

        public Font(ResourceAdapter resourceAdapter)
        {
            letters = new ImageAdapter[26];
            // j walks the character codes 'a' to 'z', so each image file is named after its
            // letter.
            for (int i = 0, j = 'a'; i < 26; ++i, ++j)
            {
                letters[i] = resourceAdapter.loadImage(Main.resdir + "/hudandtext/" + (char)j + ".png", false);
            }
            numbers = new ImageAdapter[10];
            for (int i = 0; i < 10; ++i)
            {
                numbers[i] = resourceAdapter.loadImage(Main.resdir + "/hudandtext/l" + i + ".png", false);
            }
            comboNumbers = new ImageAdapter[10];
            for (int i = 0; i < 10; ++i)
            {
                comboNumbers[i] = resourceAdapter.loadImage(Main.resdir + "/hudandtext/c" + i + ".png", false);
            }
            // Five button icons, reached through the uppercase codes 'A' to 'E' in drawn text.
            buttons = new ImageAdapter[5];
            for (int i = 0; i < 5; ++i)
            {
                buttons[i] = resourceAdapter.loadImage(Main.resdir + "/hudandtext/button" + i + ".png", false);
            }
            tmpCharacters = new int[12];
        }

        public void drawCenteredText(float x, float y, string txt, float scale, int alpha)
        {
            drawCenteredText( x, y, txt, scale, alpha, 0xff);
        }

        public void drawCenteredText(float x, float y, string txt, float scale, int alpha, int lightness)
        {
            drawCenteredText( x, y, txt, scale, alpha, lightness, lightness, lightness);
        }

        /// <summary>
        /// Each width helper takes a character code and subtracts the base code of its set to index
        /// the image. It then adds fixed spacing, 5 px for letters and 3 for digits and buttons,
        /// before scaling: a 20 px wide letter at scale 0.5 advances 12.5.
        /// </summary>
        private float getLetterWidth(int index, float scale)
        {
            return (letters[index - 97].getWidth() + 5) * scale;
        }

        private float getNumberWidth(int index, float scale)
        {
            return (numbers[index - 48].getWidth() + 3) * scale;
        }

        private float getButtonWidth(int index, float scale)
        {
            return (buttons[index - 65].getWidth() + 3) * scale;
        }

        /// <summary>
        /// Sums the same advances drawText uses, so centred text lines up with what is drawn;
        /// newlines and unknown characters add nothing, so multi-line text is measured as one line.
        /// </summary>
        public float getTextLen(string txt, float scale)
        {
            float len = 0;
            for (int i = 0; i < txt.Length; ++i)
            {
                int c = txt[i];
                if (c == ' ')
                {
                    // A space advances by the width of 'h' and draws nothing.
                    len += getLetterWidth('h', scale);
                }
                else if (c >= 97 && c <= 122)
                {
                    len += getLetterWidth(txt[i], scale);
                }
                else if (c >= 48 && c <= 57)
                {
                    len += getNumberWidth(txt[i], scale);
                }
                else if (c >= 65 && c <= 69)
                {
                    len += getButtonWidth(txt[i], scale);
                }
            }
            return len;
        }

        /// <summary>
        /// Moves the start left by half the measured length so the text is centred horizontally on
        /// x; y is unchanged.
        /// </summary>
        public void drawCenteredText(float x, float y, string txt, float scale, int alpha, int r, int g, int b)
        {
            float textLen = getTextLen(txt,  scale);
            drawText(x - textLen / 2, y, txt,  scale, alpha, r, g, b);
        }

        public void drawCenteredText(float x, float y, string txt, float scale)
        {
            drawCenteredText( x, y, txt, scale, 0xff);
        }

        public void drawText(float x, float y, string txt, float scale, int alpha)
        {
            drawText( x, y, txt, scale, alpha, 0xff);
        }

        /// <summary>
        /// x is the left edge and y the vertical centre of the first line, because each glyph is
        /// drawn with its pivot at half its height.
        /// </summary>
        public void drawText(float x, float y, string txt, float scale, int alpha, int r, int g, int b)
        {
            float origX = x;
            float origY = y;

            int inR = r;
            int inG = g;
            int inB = b;

            // The first pass draws the shadow in black (r, g and b set to zero), 6 scaled pixels
            // down and right. The end of the loop restores the caller's colour and origin for the
            // second pass.
            x += 6 * scale;
            y += 6 * scale;

            r = g = b = 0;
            for (int k = 0; k < 2; ++k)
            {
                for (int i = 0; i < txt.Length; ++i)
                {
                    int c = txt[i];
                    if (c == ' ')
                    {
                        x += getLetterWidth('h', scale);
                    }
                    else if (c >= 97 && c <= 122)
                    {
                        letters[txt[i] - 97].draw((int)x, (int)y, 0, alpha, 0, letters[txt[i] - 97].getHeight() >> 1, r, g, b, scale);
                        x += getLetterWidth(txt[i], scale);
                    }
                    else if (c >= 48 && c <= 57)
                    {
                        numbers[txt[i] - 48].draw((int)x, (int)y, 0, alpha, 0, numbers[txt[i] - 48].getHeight() >> 1, r, g, b, scale);
                        x += getNumberWidth(txt[i], scale);
                    }
                    else if (c >= 65 && c <= 69)
                    {
                        buttons[txt[i] - 65].draw((int)x, (int)y, 0, alpha, 0, buttons[txt[i] - 65].getHeight() >> 1, r, g, b, scale);
                        x += getButtonWidth(txt[i], scale);
                    }
                    else if (c == 10)
                    {
                        // A newline returns to the starting x and moves down one line.
                        x = origX;
                        y += scale * letters[0].getHeight() * yPadding;
                    }
                }

                r = inR;
                g = inG;
                b = inB;
                x = origX;
                y = origY;
            }
        }

        public void drawText(float x, float y, string txt, float scale)
        {
            drawText( x, y, txt, scale, 0xff, 0xff);
        }

        public void drawText(float x, float y, string txt, float scale, int alpha, int lightness)
        {
            drawText(x, y, txt, scale, alpha, lightness, lightness, lightness);
        }

        public int drawNumber(int number, float x, float y, float scale, int alpha)
        {
            return drawNumber(number, x, y, scale, alpha, 0xff);
        }

        /// <summary>
        /// Pads single-digit values with a leading '0' drawn through drawText, then draws the digit
        /// one '0' width to the right, so 7 becomes 07.
        /// </summary>
        public void drawTwoDigitNumber(int number, int x, int y, float scale, int alpha)
        {
            if (number < 10)
            {
                drawText(x, y, "0", scale, alpha);
                drawNumber(number, x + getNumberWidth('0', scale), y, scale, alpha);
            }
            else
            {
                drawNumber(number, x, y, scale, alpha);
            }
        }

        public void drawComboNumber(int number, float x, float y, float scale, int alpha)
        {
            // Splits the number into digits, least significant first: 407 stores 7, 0, 4 and
            // nextIndex ends at 3, while 0 stores a single 0.
            int nextIndex = 0;
            int tmpVal = number;
            while (true)
            {
                int nextTmpVal = tmpVal / 10;
                if (nextTmpVal < 0)
                {
                    break;
                }
                int subs = (tmpVal - nextTmpVal * 10) % 10;
                tmpCharacters[nextIndex] = subs;
                ++nextIndex;

                tmpVal = nextTmpVal;
                if (tmpVal == 0)
                {
                    break;
                }
            }

            // Draws the stored digits in reverse, most significant first, in fixed white and
            // without a shadow.
            for (int i = 0; i < nextIndex; ++i)
            {
                int tmp = tmpCharacters[nextIndex - i - 1];
                // The combo digit image is drawn, but its vertical pivot and its advance come from
                // the regular digit images.
                comboNumbers[tmp].draw((int)x, (int)y, 0, alpha, 0, numbers[tmp].getHeight() >> 1, 0xff, 0xff, 0xff, scale);
                x += getNumberWidth( tmp + 48, scale);
            }
        }

        public int drawNumber(int number, float x, float y, float scale, int alpha, int lightness)
        {
            int nextIndex = 0;
            int tmpVal = number;
            while (true)
            {
                int nextTmpVal = tmpVal / 10;
                if (nextTmpVal < 0)
                {
                    break;
                }
                int subs = (tmpVal - nextTmpVal * 10) % 10;
                tmpCharacters[nextIndex] = subs;
                ++nextIndex;

                tmpVal = nextTmpVal;
                if (tmpVal == 0)
                {
                    break;
                }
            }

            var origX = x;
            var origY = y;
            var inLightness = lightness;

            // Same two-pass shadow as drawText: the first pass is at lightness 0 and offset by 6
            // scaled pixels, the second is at the given lightness and origin.
            x += 6 * scale;
            y += 6 * scale;

            lightness = 0;
            for (int j = 0; j < 2; ++j)
            {
                for (int i = 0; i < nextIndex; ++i)
                {
                    int tmp = tmpCharacters[nextIndex - i - 1];
                    numbers[tmp].draw((int)x, (int)y, 0, alpha, 0, numbers[tmp].getHeight() >> 1, lightness, lightness, lightness, scale);
                    x += getNumberWidth(tmp + 48, scale);
                }

                lightness = inLightness;
                x = origX;
                y = origY;
            }

            // Returns the digit count, for example 3 for 407.
            return nextIndex;
        }

        /// <summary>
        /// Unscaled line height including yPadding; multiply by scale to match the newline step in
        /// drawText.
        /// </summary>
        public float getLetterHeight()
        {
            return letters[0].getHeight() * yPadding;
        }
    }
}
