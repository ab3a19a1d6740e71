/*
 * Checks drawing code against the content that Game1 loaded. One test walks through every screen
 * in Game1's own frames. Another splits sheets from a 100 by 70 texture, and a third lays out text
 * through a Font whose first two letter images are recording images.
 */
using BallsToTheWall.AdapterImpl;
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.hud;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace BallsToTheWall.Tests
{
    /// <summary>Every screen draws through Game1 with the content that Game1 loaded.</summary>
    [Collection("game")]
    public class ContentTests
    {
        private GameFixture g;

        public ContentTests(GameFixture g)
        {
            this.g = g;
        }

        [Fact]
        public void EveryScreenDraws()
        {
            g.ToTitle();
            // Frame runs Game1 itself, so unlike Step with Drawing off, these frames draw the
            // current screen.
            g.Frame(3);
            // Item 2 is about: fire1 opens it and fire2 closes it again.
            g.TitleMenuItem = 2;
            g.Press("fire1");
            g.Frame(3);
            g.Press("fire2");
            g.ToTutorial();
            g.Frame(120);
            g.Press("start");
            Assert.True(g.StepUntil("Board"));
            g.Frame(3);
            // Opens the card screen with fire4, draws it, and leaves it with fire2 before pausing.
            g.Press("fire4");
            g.Frame(3);
            g.Press("fire2");
            g.Press("start");
            g.Frame(3);
            Assert.True(g.Paused);
            g.Press("fire1");
            g.PickTile("railTile");
            Assert.True(g.StepUntil("Shmup"));
            g.Step(400);
            g.Frame(3);
        }

        [Fact]
        public void SheetsSplitIntoTheirWholeTiles()
        {
            // At a tile size of 32, widths of 100 and 70 leave remainders of 4 and 6. Every tile
            // that comes back must still be a full 32 pixels.
            ImageAdapterImpl sheet = new ImageAdapterImpl(new Texture2D(g.Game.GraphicsDevice, 100, 70));
            Assert.All(sheet.split(32, 32, false), tile => Assert.Equal(32, tile.getWidth()));
            Assert.All(sheet.rowSplit(32, false), tile => Assert.Equal(32, tile.getHeight()));
        }

        [Fact]
        public void PunctuationKeepsTextOnItsLine()
        {
            Font font = new Font(g.Resources);
            BoardAndCardTests.RecordingImage a = new BoardAndCardTests.RecordingImage(), b = new BoardAndCardTests.RecordingImage();
            ImageAdapter[] letters = GameFixture.Field<ImageAdapter[]>(font, "letters");
            // Replaces the first two letter images so that their draws are recorded.
            letters[0] = a;
            letters[1] = b;
            font.drawText(100, 200, "a.Zb", 1, 255, 255, 255, 255);
            // b's second draw must land at x 100 + 128 + 5 = 233 with y still 200, so the
            // characters drawn before it kept the text on its line.
            Assert.Equal(new[] { 100 + a.getWidth() + 5, 200 }, b.Drawn[1]);
        }
    }
}
