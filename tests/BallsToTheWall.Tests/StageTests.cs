/*
 * Integration tests for stages and cluster data: they drive the shared GameFixture frame by frame
 * through the Title, Board and Shmup states, pick board tiles and reach into private fields by
 * reflection to check what follows. The tests also write to the static GameDifficultyParameters
 * (lives, energy, mainPower), so each test sets the values it needs before it acts rather than
 * trusting what an earlier test left behind.
 */
using System.IO;
using com.welsavio.engine.game;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.objecthandling;
using Xunit;

namespace BallsToTheWall.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, which matters because they share the
    /// fixture and the static difficulty values.
    /// </summary>
    [Collection("game")]
    public class StageTests
    {
        private GameFixture g;

        public StageTests(GameFixture g)
        {
            this.g = g;
        }

        [Fact]
        public void EveryClusterNamesAKnownEnemyAndScriptInAscendingIds()
        {
            GameObjectCollection objects = g.Objects.getObjectCollection();
            ScriptCollection scripts = new ScriptCollection();
            string[] files = Directory.GetFiles("Content/resources/adder", "clusters*.txt");
            Assert.Equal(31, files.Length);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                // The loaded table is indexed by column and then by line: column 0 holds the id,
                // column 4 the enemy name and column 5 the script name.
                string[][] clusters = g.Resources.loadTextDataFileAsString(Main.resdir + "/adder/" + name);
                int last = 0;
                for (int line = 0; line < clusters[0].Length; line++)
                {
                    int id = int.Parse(clusters[0][line]);
                    // Equal ids pass, so ids only need to be non-decreasing, for example 0, 0, 1,
                    // 3.
                    Assert.True(id >= last, name + ": ids must ascend");
                    last = id;
                    Assert.True(objects.getObjectByName(clusters[4][line]) != null, name + ": " + clusters[4][line]);
                    Assert.True(scripts.getScriptByName(clusters[5][line]) != null, name + ": " + clusters[5][line]);
                    // A script is named by its class name in lower case.
                    Assert.Equal(clusters[5][line], scripts.getScriptByName(clusters[5][line]).GetType().Name.ToLower());
                }
                bool boss = name.EndsWith("boss.txt");
                bool hiway = name.StartsWith("clusters7");
                // A boss file must end on id 0, and since ids never fall that means every id in it
                // is 0. Other files must reach at least 1, except files starting with clusters7,
                // which may stay at 0.
                Assert.True(boss ? last == 0 : hiway || last >= 1, name);
            }
        }

        [Fact]
        public void TheTutorialEndsOnTheBoardOnceTheAntagonistIsBeaten()
        {
            g.ToTutorial();
            Assert.True(g.PlayStage(60000) > 0);
            Assert.Equal("Board", g.State);
        }

        [Fact]
        public void EveryStageStartsSpawnsAndEnds()
        {
            g.ToBoard();
            // This is the tile object the board puts in place of a stage that was lost, so the
            // ground type can be compared against it by identity.
            HexagonTile failed = GameFixture.Field<HexagonTile>(g.Board, "failedTile");
            foreach (string tile in new[] { "greenTile", "cyanTile", "yellowTile", "brownTile", "grayTile", "railTile", "roadTile", "blendTile", "crossingTile", "greenTileBoss", "cyanTileBoss", "yellowTileBoss", "brownTileBoss", "grayTileBoss" })
            {
                // Shields do not stop a fat laser, so a try may end in death: try again.
                bool cleared = false;
                for (int attempt = 0; attempt < 3 && !cleared; attempt++)
                {
                    // Nine lives keep a death from ending the game, so the next attempt can pick
                    // the tile again.
                    GameDifficultyParameters.lives = 9;
                    g.PickTile(tile);
                    Assert.True(g.StepUntil("Shmup"), tile);
                    Assert.True(g.PlayStage(20000) > 0, tile + " spawns no enemies");
                    Assert.True(g.State == "Board", tile + " does not end");
                    // A stage counts as cleared only when the tile it left behind is not the
                    // failed tile.
                    cleared = g.Board.getCurrentGroundType() != failed;
                }
                Assert.True(cleared, tile + " is never cleared");
            }
        }

        [Fact]
        public void TheRailwayGoesOnWhenAWagonIsShotBeforeItLetsTheNextOneIn()
        {
            g.ToBoard();
            g.PickTile("railTile");
            Assert.True(g.StepUntil("Shmup"));
            object levels = GameFixture.Field<object>(g.Shmup, "levels");
            object railway = GameFixture.Field<object>(levels, "currentLevel");
            GameObjectVariables wagon = null;
            // Steps at most 3000 frames until the railway level has added a wagon whose game
            // object is live.
            for (int i = 0; i < 3000 && (wagon == null || wagon.gameObject == null); i++)
            {
                g.Step();
                wagon = GameFixture.Field<GameObjectVariables>(railway, "lastEnemyAdded");
            }
            // The wagon has not yet let the next one in, so removing it here checks that a shot
            // wagon does not stall the cluster.
            Assert.False(wagon.okToAddnextEnemy);
            g.Objects.removeEnemy(wagon.arrayIndex);
            int position = GameFixture.Field<int>(levels, "currentClusterPos");
            g.Step(60);
            // The cluster position must move on within 60 frames of the wagon being removed.
            Assert.True(GameFixture.Field<int>(levels, "currentClusterPos") > position);
        }

        [Fact]
        public void BonusAndMaxUpTilesPayOutOnTheBoard()
        {
            g.ToBoard();
            int experience = GameDifficultyParameters.experience;
            int lives = GameDifficultyParameters.lives;
            g.PickTile("hpMaxUpTile");
            // The life is granted at once on picking the tile, with no stage in between.
            Assert.Equal(lives + 1, GameDifficultyParameters.lives);
            g.PickTile("bonusTile");
            // A bonus pays out either 500 experience or a rise in main power above its initial
            // value, so the test accepts both outcomes.
            Assert.True(GameDifficultyParameters.experience == experience + 500 || GameDifficultyParameters.mainPower > GameDifficultyParameters.initialMainPower);
            g.Step(60);
            Assert.Equal("Board", g.State);
        }

        [Fact]
        public void KeyTilesStayLocked()
        {
            g.ToBoard();
            g.PickTile("keyTile");
            // After 200 frames the state is still Board, so a key tile starts no stage.
            g.Step(200);
            Assert.Equal("Board", g.State);
        }

        [Fact]
        public void TheFinalStageRollsTheCreditsBackToTheTitle()
        {
            g.ToBoard();
            // The loop stops as soon as the state leaves Board, which happens when the credits
            // start.
            for (int attempt = 0; attempt < 3 && g.State == "Board"; attempt++)
            {
                GameDifficultyParameters.lives = 9;
                g.PickTile("endTile");
                Assert.True(g.StepUntil("Shmup"));
                for (int i = 0; i < 2000 && g.Enemies().Count == 0; i++)
                {
                    g.Step();
                }
                Assert.Equal("FinalAntagonist", g.Enemies()[0].gameObject.GetType().Name);
                // Main power 20 raises the player's power so the final antagonist can be beaten
                // within the frame budget.
                GameDifficultyParameters.mainPower = 20;
                g.PlayStage(20000);
            }
            Assert.True(GameFixture.Field<bool>(g.Shmup, "finalCredits"));
            g.Drawing = true;
            g.Step(60);
            // A very large counter skips ahead to the end of the credits, after which the title
            // must come within 10 steps.
            GameFixture.SetField(g.Shmup, "finalCreditsCounter", 100000);
            Assert.True(g.StepUntil("Title", 10));
        }

        [Fact]
        public void DeathFailsTheTileAndTheLastLifeEndsTheGame()
        {
            g.ToBoard();
            // Zero lives makes the coming death the last one.
            GameDifficultyParameters.lives = 0;
            g.PickTile("yellowTile");
            Assert.True(g.StepUntil("Shmup"));
            // Zero energy kills the player, which sends the game back to the board.
            GameDifficultyParameters.energy = 0;
            Assert.True(g.StepUntil("Board", 20000));
            Board board = g.Board;
            int x = GameFixture.Field<int>(board, "currentTileX"), y = GameFixture.Field<int>(board, "currentTileY");
            // The lost tile is replaced by the very same failedTile instance at the board's
            // current coordinates.
            Assert.Same(GameFixture.Field<HexagonTile>(board, "failedTile"), GameFixture.Field<HexagonTile[][]>(board, "tiles")[x][y]);
            Assert.True(board.shouldReturnToTitle());
            Assert.True(g.StepUntil("Title"));
        }
    }
}
