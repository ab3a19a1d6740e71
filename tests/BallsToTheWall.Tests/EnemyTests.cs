/*
 * Runs enemy code against the game's own GameObjectManager. Covered are a spread bullet pattern,
 * the lake boss's arms, the antagonist's hit handling and the construct boss's movement script.
 * Bullets are found by scanning the manager's enemyBullets pool for live entries whose mother is a
 * fresh GameObjectVariables made by the test, so bullets left over from earlier tests don't count.
 */
using System.Collections.Generic;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.objecthandling.bulletpatterns;
using com.welsavio.engine.game.objecthandling.enemies.lake;
using com.welsavio.engine.game.objecthandling.movement;
using com.welsavio.engine.game.objecthandling.movement.scripts;
using Xunit;

namespace BallsToTheWall.Tests
{
    /// <summary>Enemies, their scripts and bullet patterns, fired through the game's own GameObjectManager.</summary>
    [Collection("game")]
    public class EnemyTests
    {
        private GameFixture g;

        public EnemyTests(GameFixture g)
        {
            this.g = g;
            // xUnit runs the constructor before every test, and each run clears the static
            // paralyzedEnemies flag.
            GameDifficultyParameters.paralyzedEnemies = false;
        }

        /// <summary>The bullets fired by mother, in the order they were added.</summary>
        private List<GameObjectVariables> BulletsOf(GameObjectVariables mother)
        {
            List<GameObjectVariables> bullets = new List<GameObjectVariables>();
            foreach (GameObjectVariables bullet in GameFixture.Field<GameObjectVariables[]>(g.Objects, "enemyBullets"))
            {
                // A slot with no gameObject is free, and mother is compared by reference, so only
                // the test's own object matches.
                if (bullet.gameObject != null && bullet.mother == mother)
                {
                    bullets.Add(bullet);
                }
            }
            return bullets;
        }

        [Fact]
        public void ASpreadFanIsCentredOnItsDirection()
        {
            GameObjectCollection collection = g.Objects.getObjectCollection();
            GameObjectVariables mother = new GameObjectVariables();
            BulletPatternVariables pattern = new BulletPatternVariables();
            // Five bullets over a ring of 40 around -180 fan out from -160 to -200, 10 apart, with
            // the middle one on -180.
            pattern.x = 900;
            pattern.y = 360;
            pattern.numBullets = 5;
            pattern.ringSize = 40;
            pattern.ringStartDirection = -180;
            pattern.endTime = 100;
            // time and endTime are set so that this single update fires the volley that the test
            // counts.
            pattern.time = 19;
            collection.bulletPatternSpread.update(pattern, g.Objects, collection, mother);

            List<GameObjectVariables> bullets = BulletsOf(mother);
            Assert.Equal(5, bullets.Count);
            Assert.Equal(-160, bullets[0].direction);
            Assert.Equal(-200, bullets[4].direction);
        }

        [Fact]
        public void LakeBossPinShotsLeaveTheArmTips()
        {
            BoardAndCardTests.RecordingImage pinBall = new BoardAndCardTests.RecordingImage();
            LakeBoss boss = new LakeBoss(new BoardAndCardTests.RecordingImage(), new BoardAndCardTests.RecordingImage(), pinBall, g.Objects.getObjectCollection());
            GameObjectVariables variables = new GameObjectVariables();
            variables.x = 900;
            variables.y = 360;
            variables.facing = 40;
            variables.tmp3 = 20;
            variables.tmp1 = -1;
            // The shots come from update and the ball positions from draw, both made from the same
            // variables.
            boss.update(g.Objects, variables);
            boss.draw(variables);

            List<GameObjectVariables> bullets = BulletsOf(variables);
            Assert.Equal(2, bullets.Count);
            // Each arm draws its shoulder, elbow and tip balls in turn: the upper arm first.
            int[][] tips = { pinBall.Drawn[2], pinBall.Drawn[5] };
            // Positions may differ by one pixel either way, to allow for rounding to whole-pixel
            // draw coordinates.
            for (int arm = 0; arm < 2; arm++)
            {
                Assert.InRange(bullets[arm].x - tips[arm][0], -1, 1);
                Assert.InRange(bullets[arm].y - tips[arm][1], -1, 1);
            }
        }

        [Fact]
        public void TheAntagonistRecordsTheButtonJustBeaten()
        {
            GameObjectCollection collection = g.Objects.getObjectCollection();
            GameObjectVariables variables = new GameObjectVariables();
            variables.gameObject = collection.antagonist;
            // init chooses the button letter that the antagonist shows, and the test reads it
            // before the hit.
            collection.antagonist.init(variables, g.Objects);
            int beaten = variables.button.letter;
            // With hitsLeft at 0, this hit beats the current button. The manager must store that
            // letter in lastButtonToGetHit and give the antagonist a different one.
            variables.hitsLeft = 0;
            g.Objects.hit(variables);
            Assert.NotEqual(beaten, variables.button.letter);
            Assert.Equal(beaten, GameFixture.Field<int>(g.Objects, "lastButtonToGetHit"));
        }

        [Fact]
        public void TheConstructBossBrakesHoldsAndSlidesAway()
        {
            ConstructBossScript script = new ConstructBossScript();
            GameObjectVariables variables = new GameObjectVariables();
            ScriptVariables scriptVariables = new ScriptVariables();
            script.init(variables, scriptVariables);
            // Calls next 400 times with no object update in between, so only the script's own
            // changes to direction and speed are checked.
            for (int frame = 0; frame < 400; frame++)
            {
                script.next(g.Objects, variables, scriptVariables);
            }
            Assert.Equal(5, scriptVariables.pos);
            Assert.Equal(-90, variables.direction);
            Assert.Equal(0, variables.speed);
        }
    }
}
