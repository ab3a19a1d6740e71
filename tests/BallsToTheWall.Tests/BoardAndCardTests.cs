/*
 * Drives the title, pause, board and card screens with the fixture's pressed buttons, and also
 * calls CardManager, the board's tile generation and Explosion1 directly. Screen tests begin with
 * ToTitle or ToBoard, which reset the game from wherever the last test left it, and then read
 * private fields such as mode or currentBoardState by reflection. Card tests build their own
 * CardManager so that the board's cards play no part. Several tests set GameDifficultyParameters
 * statics, which stay set for the tests that follow.
 */
using System.Collections.Generic;
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.audio;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.board.cards;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.objecthandling.other;
using com.welsavio.engine.game.title;
using Xunit;

namespace BallsToTheWall.Tests
{
    /// <summary>
    /// Every class in the "game" collection shares one GameFixture, and xUnit runs those classes
    /// one after another, so all of them act on the same Game1.
    /// </summary>
    [Collection("game")]
    public class BoardAndCardTests
    {
        private GameFixture g;

        public BoardAndCardTests(GameFixture g)
        {
            this.g = g;
        }

        /// <summary>
        /// Builds a new CardManager on the game's loaded resources and the board's sound
        /// collection.
        /// </summary>
        private CardManager NewCardManager()
        {
            return new CardManager(g.Resources, GameFixture.Field<SoundEffectsCollection>(g.Board, "soundEffectsCollection"));
        }

        [Fact]
        public void TheTitleMenuShowsTheCreditsAndExits()
        {
            g.ToTitle();
            Title title = GameFixture.Field<Title>(g.Main, "title");
            // With the items 0 start, 1 exit and 2 about, left from 0 wraps round to 2, so fire1
            // opens the credits as mode 1.
            g.TitleMenuItem = 0;
            g.Press("left");
            g.Press("fire1");
            Assert.Equal(1, GameFixture.Field<int>(title, "mode"));
            g.Press("fire2");
            Assert.Equal(0, GameFixture.Field<int>(title, "mode"));
            // The menu is still on 2, so left now lands on 1, exit, and fire1 stops the main loop.
            g.Press("left");
            g.Press("fire1");
            Assert.False(g.Main.isRunning());
            // Running is switched back on so that later tests can keep using the shared game.
            g.Main.setRunning(true);
        }

        [Fact]
        public void PauseContinuesOrExitsToTheTitle()
        {
            g.ToBoard();
            g.Press("start");
            Assert.True(g.Paused);
            // fire1 on the pause menu's first entry continues, while down and then fire1 picks the
            // entry that returns to the title.
            g.Press("fire1");
            Assert.False(g.Paused);
            Assert.Equal("Board", g.State);
            g.Press("start");
            g.Press("down");
            g.Press("fire1");
            Assert.Equal("Title", g.State);
        }

        [Fact]
        public void EveryNewGameGetsItsStopTiles()
        {
            Board board = g.Board;
            HexagonTile stop = GameFixture.Field<HexagonTile>(board, "stopTile");
            // Restarts six times and checks each new layout, not just the first one.
            for (int game = 0; game < 6; game++)
            {
                board.restartAll();
                int stops = 0;
                foreach (HexagonTile[] column in GameFixture.Field<HexagonTile[][]>(board, "generatedTiles"))
                {
                    foreach (HexagonTile tile in column)
                    {
                        // Tiles are compared by reference, so a cell counts only if it holds the
                        // board's own stopTile.
                        stops += tile == stop ? 1 : 0;
                    }
                }
                // Twenty is a floor, and when it isn't reached the message names the game and its
                // count.
                Assert.True(stops >= 20, "game " + game + " has " + stops + " stop tiles");
            }
        }

        [Fact]
        public void ANewGameStartsOnTheBoardAfterAnExitFromTheCardsOrAMarkerMove()
        {
            g.ToBoard();
            // fire4 opens the card screen, and the first case exits to the title from there.
            g.Press("fire4");
            Assert.Same(g.Board.cardState, g.Board.currentBoardState);
            g.Press("start");
            g.Press("down");
            g.Press("fire1");

            // The second case exits right after PickTile has moved the marker onto a stage.
            g.ToBoard();
            Assert.Same(g.Board.normalBoardState, g.Board.currentBoardState);
            g.PickTile("greenTile");
            g.Press("start");
            g.Press("down");
            g.Press("fire1");

            g.ToBoard();
            // Waiting 300 steps without input checks that the new game stays on the board, not
            // only that it reached it.
            g.Step(300);
            Assert.Equal("Board", g.State);
        }

        [Fact]
        public void TheCardScreenBrowsesAndUsesCards()
        {
            g.ToBoard();
            // Right and then left come back to the first card, so browsing is covered both ways.
            // Starting from energy 0, using that card must leave exactly 3.
            GameDifficultyParameters.energy = 0;
            g.Press("fire4");
            g.Press("right");
            g.Press("left");
            g.Press("fire1");
            Assert.Equal(3, GameDifficultyParameters.energy);
            // fire2 leaves the card screen and goes back to the normal board state.
            g.Press("fire2");
            Assert.Same(g.Board.normalBoardState, g.Board.currentBoardState);
        }

        [Fact]
        public void AUsedLastCardTurnsFaceDown()
        {
            // Collects two cards, a shield and then a drone, so the drone at index 1 is the last
            // card.
            CardManager cards = NewCardManager();
            cards.cardCollected(Card.TYPE_SHIELD);
            cards.cardCollected(Card.TYPE_DRONE);
            cards.prepareForView();
            // droneType is a static shared by all tests, so it is set before the drone card is
            // used.
            GameDifficultyParameters.droneType = GameDifficultyParameters.DRONE_NONE;
            cards.cardUsed(1);
            // Forty-five updates give the used card time to turn; a rotation of -1 is then read as
            // face down.
            for (int frame = 0; frame < 45; frame++)
            {
                cards.updateAllForType(640, 360, 1);
            }
            CollectedCard last = GameFixture.Field<CollectedCard[]>(cards, "collectedCards")[1];
            Assert.Equal(-1, GameFixture.Field<int>(last, "rotation"));
        }

        [Fact]
        public void TipCardsStayWhenPressed()
        {
            CardManager cards = NewCardManager();
            // The loop takes TYPE_TIP_1 through TYPE_TIP_7 as consecutive values, which gives
            // seven tips at indexes 0 to 6.
            for (int tip = Card.TYPE_TIP_1; tip <= Card.TYPE_TIP_7; tip++)
            {
                cards.cardCollected(tip);
            }
            cards.prepareForView();
            for (int index = 0; index < 7; index++)
            {
                // A tip used at an index must keep a non-empty title at that same index
                // afterwards.
                cards.cardUsed(index);
                Assert.NotEqual("", cards.getTitle(index));
            }
        }

        [Fact]
        public void SeventyCardsWithOneUsedCloseTheirGap()
        {
            CardManager cards = NewCardManager();
            cards.cardCollected(Card.TYPE_SHIELD);
            // Fills all MAX_CARDS slots, with the shield at index 0 and drones after it.
            for (int i = 1; i < CardManager.MAX_CARDS; i++)
            {
                cards.cardCollected(Card.TYPE_DRONE);
            }
            GameDifficultyParameters.energy = 0;
            // The shield is used before prepareForView, which is then expected to close the gap it
            // left.
            cards.cardUsed(0);
            cards.prepareForView();
            // With 70 slots, 69 cards remain after one is used, so getMaxFor must be 68 and slot
            // 69 must be empty.
            Assert.Equal(CardManager.MAX_CARDS - 2, cards.getMaxFor());
            Assert.True(GameFixture.Field<CollectedCard[]>(cards, "collectedCards")[CardManager.MAX_CARDS - 1].isEmptySlot());
        }

        [Fact]
        public void TheExplosionHaloIsPivotedAtItsMiddle()
        {
            RecordingImage core = new RecordingImage(), halo = new RecordingImage(), outer = new RecordingImage();
            GameObjectVariables variables = new GameObjectVariables();
            variables.tmp1 = 2;
            new Explosion1(core, halo, outer).draw(variables);
            // The recording image is 128 by 96, so the halo's pivot must be 64 by 48.
            Assert.Equal(halo.getWidth() / 2, halo.OffsetX);
            Assert.Equal(halo.getHeight() / 2, halo.OffsetY);
        }

        /// <summary>An image that remembers the pivot of its last draw and where it was drawn.</summary>
        internal class RecordingImage : ImageAdapter
        {
            /// <summary>
            /// OffsetX and OffsetY keep only the pivot of the last ten-argument draw. Drawn records
            /// positions from both the six- and ten-argument overloads, in call order.
            /// </summary>
            public int OffsetX, OffsetY;
            public List<int[]> Drawn = new List<int[]>();

            public void draw(int x, int y) { }
            public void draw(int x, int y, float angle) { }
            public void draw(int x, int y, float angle, int alpha) { }
            /// <summary>
            /// This overload records its position too, so draws made through it also show up in
            /// Drawn.
            /// </summary>
            public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY) { Drawn.Add(new[] { x, y }); }
            public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b) { }
            public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b, float scale)
            {
                OffsetX = offsetX;
                OffsetY = offsetY;
                Drawn.Add(new[] { x, y });
            }
            public void draw(int x, int y, float angle, int alpha, int offsetX, int offsetY, int r, int g, int b, float scaleX, float scaleY) { }
            public ImageAdapter[] split(int width, int height, bool deleteOriginal) { return null; }
            public ImageAdapter[] rowSplit(int height, bool deleteOriginal) { return null; }
            /// <summary>
            /// A fixed size of 128 by 96 gives the pivot and spacing checks known numbers.
            /// </summary>
            public int getHeight() { return 96; }
            public int getWidth() { return 128; }
            public void setAdditativeBlend(bool on) { }
        }
    }
}
