/*
 * Runs the game objects of one shoot-'em-up stage: the player ship, its drones, enemies, bullets
 * from both sides, explosions, smoke and pickups. Each kind lives in a fixed, preallocated pool,
 * and a slot is free when its gameObject is null. Each frame, update advances the stage-end and
 * death timers, moves the player, clears bullets in batches and updates every pool.
 * checkCollisions resolves player bullets against enemies and enemy bullets against the player,
 * and draw paints the pools in layers. Objects call back through the add, hit and report methods
 * to spawn things, drop stars and cards and raise experience, which is kept in the static
 * GameDifficultyParameters.
 */
namespace com.welsavio.engine.game.objecthandling
{
    using com.welsavio.engine.util;
    using com.welsavio.engine.game.audio;
    using com.welsavio.engine.game.hud;
    using com.welsavio.engine.game.shmup;
    using com.welsavio.engine.adapters;
    using com.welsavio.engine.game.board.cards;

    public class GameObjectManager : GameObjectCreator
    {
        /// <summary>
        /// Pools of object slots, filled once in the constructor and never reallocated. The add
        /// methods take the first slot whose gameObject is null, and the remove and clear code
        /// frees a slot by setting its gameObject back to null.
        /// </summary>
        private GameObjectVariables[] smoke;
        private GameObjectVariables[] pickups;
        private GameObjectVariables[] explosions;
        private GameObjectVariables[] enemies;
        private GameObjectVariables[] enemyBullets;
        /// <summary>
        /// Variables of the player ship itself. getMainPlayerVariables may return a drone in its
        /// place, so code that needs the real ship reads this field or passes noDecoy = true.
        /// </summary>
        private GameObjectVariables main;
        private GameObjectVariables[] mainBullets;
        private GameObjectVariables[] mainDrones;
        private GameObjectCollection gameObjectCollection;
        /// <summary>
        /// Set by fadeFailIn once the explosion pause has run out. While it is true, update no
        /// longer moves the player, and it counts playerDeadCounter up toward the point where it
        /// returns true.
        /// </summary>
        public bool playerDead;
        /// <summary>
        /// Set when the player is destroyed. Together with playerDead it hides the ship and
        /// cockpit, blocks new main bullets and skips the enemy-bullet collision checks.
        /// </summary>
        public bool playerExploded;
        private int playerDeadCounter;
        private int playerExplodedCounter;
        private ScreenTexts screenTexts;
        /// <summary>
        /// closestDistance, distance and shortest are scratch state shared by getClosestEnemy and
        /// getClosestDrone. Each search resets them before use, so their values mean nothing
        /// between calls.
        /// </summary>
        private float closestDistance;
        private float distance;
        private int shortest;
        private bool stageFinished;
        private int stageFinishedCounter;
        public SoundEffectsCollection sounds;
        /// <summary>
        /// A reused scratch object that deleteAllBullets fills with each cleared bullet's position
        /// before spawning a small explosion, so no new variables object is needed per bullet.
        /// </summary>
        private GameObjectVariables explosionInit;
        /// <summary>
        /// Index of the next block of enemy bullets to clear. A value above Length - 16 means no
        /// clearing is running, and startDeleteAllBullets sets it to 0 to start a sweep.
        /// </summary>
        private int deleteBulletsIndex;
        private CardManager cardManager;
        private Shmup shmup;
        private ImageAdapter emptyImage;
        /// <summary>
        /// Button letter of the last object passed to hit(), or -1 if it had no button. It tags the
        /// stars dropped by the next standard explosion and can be overwritten by
        /// setLastDeadButton.
        /// </summary>
        private int lastButtonToGetHit;
        /// <summary>
        /// Advanced by one each time an undead enemy bullet is placed in a slot. It indexes
        /// undeadTab cyclically to choose that bullet's variant.
        /// </summary>
        private int undeadRingCounter;
        /// <summary>
        /// Button of the previous star report and the length of the current run of reports with
        /// that same button, as used by checkStarChains.
        /// </summary>
        private int comboButton;
        private int combos;

        /// <summary>
        /// Read only by addEnemyBullet at undeadRingCounter modulo its length. An entry of 1 turns
        /// an undead bullet into the moon variant, 2 turns it into the oval variant, and any other
        /// value leaves it unchanged.
        /// </summary>
        private int[] undeadTab =
        {
            0,
            0,
            0,
            1,
            2,
            0,
            2,
            1,
            0,
            0,
            0,
            0,
            1,
            1,
            2,
            2,
            2,
            0,
            1,
            0,
            1,
            1,
            1,
            1,
            0,
            0,
            0,
            2,
            2,
            1,
            0,
            0,
            1,
            0,
            1,
            0,
            2,
            0,
            2,
            1,
            2,
            1,
            2,
            1,
            0,
        };
        /// <summary>
        /// Half the side of the square shield box around the player's hit point, used while energy
        /// is above 0.
        /// </summary>
        private int shieldSize = 50;
        private int starsHitCounter;
        /// <summary>
        /// Rules for the star pickup sound: it plays on every Nth report, N starts at 4, grows by 2
        /// after each play and goes back to 4 when it would reach 10.
        /// </summary>
        private int starsHitCounterModulo = 4;
        private int starsHitCounterModuloAdd = 2;
        private int starsHitCounterModuloStart = 4;
        private int starsHitCounterModuloMax = 10;
        /// <summary>
        /// Frame counts. pauseTimeBeforeFail is the wait between the player exploding and the fail
        /// text; pauseTimeFail is passed to the fail text and also sets when update returns true
        /// after death.
        /// </summary>
        private int pauseTimeFail = 180;
        private int pauseTimeBeforeFail = 180;
        /// <summary>
        /// Horizontal offset from main.x to the point tested for enemy-bullet hits; the vertical
        /// test uses main.y unchanged.
        /// </summary>
        private int mainHitOffsetX = -12;
        /// <summary>
        /// Set by reset and read by reportCardCollected to decide which card a collected card
        /// pickup gives.
        /// </summary>
        private bool bossLevel;
        private bool firstLevel;

        /// <summary>
        /// Stores the shared services and fills every pool slot with an empty GameObjectVariables
        /// once, so the add methods only search for a null gameObject and never allocate.
        /// </summary>
        public GameObjectManager(
            Shmup shmup,
            SoundEffectsCollection sounds,
            GameObjectCollection gameObjectCollection,
            ScreenTexts screenTexts,
            CardManager cardManager,
            ImageAdapter emptyImage
        )
        {
            this.emptyImage = emptyImage;
            this.shmup = shmup;
            this.screenTexts = screenTexts;
            this.gameObjectCollection = gameObjectCollection;
            this.sounds = sounds;
            this.cardManager = cardManager;
            this.explosionInit = new GameObjectVariables();
            this.pickups = new GameObjectVariables[700];
            this.smoke = new GameObjectVariables[100];
            this.explosions = new GameObjectVariables[150];
            this.enemies = new GameObjectVariables[130];
            this.enemyBullets = new GameObjectVariables[800];
            this.mainBullets = new GameObjectVariables[300];
            this.mainDrones = new GameObjectVariables[5];
            for (int i = 0; i < this.pickups.Length; i++)
            {
                this.pickups[i] = new GameObjectVariables();
            }
            for (int i = 0; i < this.smoke.Length; i++)
            {
                this.smoke[i] = new GameObjectVariables();
            }
            for (int i = 0; i < this.explosions.Length; i++)
            {
                this.explosions[i] = new GameObjectVariables();
            }
            for (int i = 0; i < this.enemies.Length; i++)
            {
                this.enemies[i] = new GameObjectVariables();
            }
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                this.enemyBullets[i] = new GameObjectVariables();
            }
            for (int i = 0; i < this.mainBullets.Length; i++)
            {
                this.mainBullets[i] = new GameObjectVariables();
            }
            for (int i = 0; i < this.mainDrones.Length; i++)
            {
                this.mainDrones[i] = new GameObjectVariables();
            }
            this.main = new GameObjectVariables();
            // The player starts at (100, 300).
            this.main.gameObject = gameObjectCollection.getMainPlayer();
            this.main.x = 100F;
            this.main.y = 300F;
            // Starting at the pool length means deleteAllBullets finds nothing to do until
            // startDeleteAllBullets is called.
            this.deleteBulletsIndex = this.enemyBullets.Length;
        }

        /// <summary>
        /// Advances one frame and returns true when the stage should end: either the stage-finished
        /// fade has just run out or the death pause has passed. Otherwise it updates the player and
        /// every pool and returns false. Stage-end and death timers run before any object moves, so
        /// a frame that ends the stage updates nothing.
        /// </summary>
        public bool update(InputHelper inputHelper, bool tutorial)
        {
            // updateStageFinished returns true only on the one frame where the fade counter drops
            // from 1 to 0.
            if (updateStageFinished())
            {
                return true;
            }
            // Start ends a tutorial stage early. The flag is cleared so the same press is not
            // seen again, and the counter check stops a second start while the fade is running.
            if (tutorial && inputHelper.buttonUnrepeat[InputHelper.STARTBUTTON] && stageFinishedCounter == 0)
            {
                inputHelper.buttonUnrepeat[InputHelper.STARTBUTTON] = false;
                initiateStageFinsihed();
            }
            // Counts down the pause that createPlayerExplosion's caller set in checkCollisions.
            // When it reaches 0, fadeFailIn shows the fail text and sets playerDead, so this
            // branch starts the death phase exactly once.
            if (this.playerExplodedCounter > 0)
            {
                this.playerExplodedCounter--;
                if (this.playerExplodedCounter == 0)
                {
                    fadeFailIn();
                }
            }
            // After death the counter runs up until it reaches pauseTimeFail minus
            // ScreenTexts.FADE1_TIME, and then update returns true. Player input and movement are
            // skipped for the whole death phase.
            if (this.playerDead)
            {
                this.playerDeadCounter++;
                if (this.playerDeadCounter >= -ScreenTexts.FADE1_TIME + this.pauseTimeFail)
                {
                    return true;
                }
            }
            else
            {
                this.gameObjectCollection.updatePlayerAction(inputHelper);
                this.main.update(this);
            }
            // Runs one 16-slot block of any pending bullet sweep before the pools update, so
            // bullets cleared this frame are not moved again.
            deleteAllBullets();
            // Pools update in this fixed order: pickups, smoke, explosions, enemies, enemy
            // bullets, player bullets and then drones. Each slot gets update(this) whatever its
            // state, so an object can call back into the manager to spawn or remove objects.
            for (int i = 0; i < this.pickups.Length; i++)
            {
                this.pickups[i].update(this);
            }
            for (int i = 0; i < this.smoke.Length; i++)
            {
                this.smoke[i].update(this);
            }
            for (int i = 0; i < this.explosions.Length; i++)
            {
                this.explosions[i].update(this);
            }
            for (int i = 0; i < this.enemies.Length; i++)
            {
                this.enemies[i].update(this);
            }
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                this.enemyBullets[i].update(this);
            }
            for (int i = 0; i < this.mainBullets.Length; i++)
            {
                this.mainBullets[i].update(this);
            }
            for (int j = 0; j < this.mainDrones.Length; j++)
            {
                this.mainDrones[j].update(this);
            }
            return false;
        }

        /// <summary>
        /// Paints in layers: enemies, player bullets, drones and the ship first, then screen texts
        /// meant to sit behind objects, smoke, pickups, additive explosions, enemy bullets, enemy
        /// buttons and finally the cockpit. Enemies are drawn twice so their buttons end up above
        /// the bullets.
        /// </summary>
        public void draw()
        {
            for (int i = 0; i < this.enemies.Length; i++)
            {
                this.enemies[i].draw(this);
            }
            for (int i = 0; i < this.mainBullets.Length; i++)
            {
                this.mainBullets[i].draw(this);
            }
            for (int i = 0; i < this.mainDrones.Length; i++)
            {
                this.mainDrones[i].draw(this);
            }
            // The ship blinks while undeadCounter is positive. It is drawn when undeadCounter % 4
            // is 0 or 1 and hidden at 2 or 3, so for 5, 6, 7 and 8 it shows, hides, hides and
            // shows.
            if (!this.playerDead && !this.playerExploded && (GameDifficultyParameters.undeadCounter % 4) < 2)
            {
                this.main.draw(this);
            }
            this.screenTexts.drawBehindObjects();
            for (int i = 0; i < this.smoke.Length; i++)
            {
                this.smoke[i].draw(this);
            }
            for (int i = 0; i < this.pickups.Length; i++)
            {
                this.pickups[i].draw(this);
            }
            // The additive blend is a setting on the shared emptyImage. It is switched on only
            // around the explosion pass and turned off again before enemy bullets are drawn.
            emptyImage.setAdditativeBlend(true);
            for (int i = 0; i < this.explosions.Length; i++)
            {
                this.explosions[i].draw(this);
            }
            emptyImage.setAdditativeBlend(false);
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                this.enemyBullets[i].draw(this);
            }
            // Buttons are drawn only for enemies that have one, after every body and bullet, so
            // they stay readable.
            for (int i = 0; i < this.enemies.Length; i++)
            {
                if (this.enemies[i].button != null)
                {
                    this.enemies[i].drawButton(this);
                }
            }
            if (!this.playerDead && !this.playerExploded)
            {
                this.gameObjectCollection.playerObject.drawCockPit();
            }
        }

        /// <summary>
        /// Runs after update each frame. It first tests every live player bullet against every live
        /// enemy, then tests enemy bullets against the player unless the player is dead, exploding
        /// or invulnerable. Only the first enemy bullet that hits is handled in a call, so the
        /// player loses at most one energy point per frame.
        /// </summary>
        public void checkCollisions(InputHelper inputHelper, bool tutorial)
        {
            bool doubleStrike = false;
            for (int i = 0; i < this.enemies.Length; i++)
            {
                if (this.enemies[i].gameObject != null)
                {
                    for (int j = 0; j < this.mainBullets.Length; j++)
                    {
                        if (this.mainBullets[j].gameObject != null)
                        {
                            // The four small bullet types count as a double strike, and that flag
                            // is passed on to the bullet's own collision code.
                            doubleStrike = this.mainBullets[j].gameObject == this.gameObjectCollection.mainBulletSmallBlue || this.mainBullets[j].gameObject == this.gameObjectCollection.mainBulletSmallGreen || this.mainBullets[j].gameObject == this.gameObjectCollection.mainBulletSmallRed || this.mainBullets[j].gameObject == this.gameObjectCollection.mainBulletSmallYellow;
                            this.mainBullets[j].checkMainbulletVsEnemyCollision(doubleStrike, this.enemies[i], this);
                            // Once an enemy's slot has been cleared, the inner loop ends so no
                            // further bullet is tested against an empty slot.
                            if (this.enemies[i].gameObject == null)
                            {
                                j = this.mainBullets.Length;
                            }
                        }
                    }
                }
            }
            // Each call made while the player is dead, exploded or invulnerable lowers
            // undeadCounter by one and skips damage. That gives the counter-driven invulnerability
            // after a hit, and during death the counter keeps dropping below 0.
            if (playerDead || GameDifficultyParameters.undeadCounter > 0 || playerExploded)
            {
                GameDifficultyParameters.undeadCounter--;
                return;
            }
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                // The bullet is removed whether it hit the shield or the ship.
                if (this.enemyBullets[i].gameObject != null && this.isPlayerOrShieldHit(i))
                {
                    this.enemyBullets[i].gameObject = null;
                    GameDifficultyParameters.energy--;
                    // Death needs energy to fall below 0. With energy 1, one hit leaves 0 and only
                    // plays the shield sound; the next hit takes it to -1 and comes in here.
                    if (GameDifficultyParameters.energy < 0)
                    {
                        inputHelper.vibrate(0.8f);
                        // In the tutorial, running out of energy blows up the ship without stars
                        // and starts a bullet sweep, but sets neither playerExploded nor a life
                        // loss. The player goes on with energy 0.
                        if (tutorial)
                        {
                            this.startDeleteAllBullets();
                            createPlayerExplosion(this.main, false);
                            GameDifficultyParameters.energy = 0;
                            return;
                        }
                        // A held bomb is spent in place of a life: every live enemy loses 500 hit
                        // points, all bullets are swept, the bomb flag is cleared and energy is
                        // set to 0, so the next hit takes the player down.
                        if (GameDifficultyParameters.bombAtDeath)
                        {
                            for (int j = 0; j < this.enemies.Length; j++)
                            {
                                if (this.enemies[j].gameObject != null)
                                {
                                    // Reducing hitsLeft before calling hit(j) lets the enemy's
                                    // own hit logic decide whether it dies; the slot is cleared
                                    // only when hit() returns true.
                                    this.enemies[j].hitsLeft -= 500F;
                                    if (hit(j))
                                    {
                                        this.enemies[j].gameObject = null;
                                    }
                                }
                            }
                            this.startDeleteAllBullets();
                            GameDifficultyParameters.bombAtDeath = false;
                            GameDifficultyParameters.energy = 0;
                        }
                        else
                        {
                            this.sounds.megaBossExplosion.play(0, 0, 99);
                            // playerExplodedCounter counts down in update() and calls fadeFailIn()
                            // when it reaches 0, which leaves a pause of pauseTimeBeforeFail
                            // frames (180) between the explosion and the fail text.
                            this.playerExplodedCounter = this.pauseTimeBeforeFail;
                            this.playerExploded = true;
                            // Losing a life rolls experience, power, the next-level threshold and
                            // energy back to the values saved at the start of the stage.
                            GameDifficultyParameters.lives--;
                            this.shmup.currentMusic.stop();
                            GameDifficultyParameters.energy = 0;
                            createPlayerExplosion(this.main, true);
                            GameDifficultyParameters.experience = GameDifficultyParameters.experienceAtStartOfStage;
                            GameDifficultyParameters.mainPower = GameDifficultyParameters.mainPowerAtStartOfStage;
                            GameDifficultyParameters.mainPowerScale = GameDifficultyParameters.mainPowerScaleAtStartOfStage;
                            GameDifficultyParameters.next = GameDifficultyParameters.nextAtStartOfStage;
                            GameDifficultyParameters.energy = GameDifficultyParameters.energyAtStartOfStage;
                            GameDifficultyParameters.energyMax = GameDifficultyParameters.energyMaxAtStartOfStage;
                        }
                    }
                    else
                    {
                        inputHelper.vibrate(0.4f);
                        this.sounds.shieldHit.play(0, 0, 50);
                    }
                    // Ends the loop after the first bullet that hits.
                    i = this.enemyBullets.Length;
                }
            }
        }

        /// <summary>
        /// Plays the fail sound, marks the player dead and starts the fail text. update calls it
        /// when playerExplodedCounter reaches 0.
        /// </summary>
        public void fadeFailIn()
        {
            this.sounds.fail.play(0, 0, 100);
            this.playerDead = true;
            this.screenTexts.initStageEndText(true, ScreenTexts.FADE1_TIME, this.pauseTimeFail);
        }

        /// <summary>
        /// Remembers the button letter of the object being hit (-1 if it has none) so that the
        /// stars from its explosion can be tagged with it, then leaves the outcome to the object's
        /// own GameObject.hit. A true result is treated by callers here as the object being
        /// destroyed.
        /// </summary>
        public bool hit(GameObjectVariables opp)
        {
            if (opp.button != null)
            {
                this.lastButtonToGetHit = opp.button.letter;
            }
            else
            {
                this.lastButtonToGetHit = -1;
            }
            return opp.gameObject.hit(this, opp);
        }

        public bool hit(int enemyIndex)
        {
            return hit(this.enemies[enemyIndex]);
        }

        /// <summary>
        /// While energy is above 0 the player has a shield, and a bullet hits when its centre lies
        /// in a square of ±50 around (main.x - 12, main.y). With the ship at (100, 300) that is x
        /// 38 to 138 and y 250 to 350. The fat laser always skips the shield test.
        /// </summary>
        public bool isPlayerOrShieldHit(int i)
        {
            if (GameDifficultyParameters.energy > 0 && this.enemyBullets[i].gameObject != this.gameObjectCollection.fatLaser)
            {
                if (this.main.x + this.mainHitOffsetX - shieldSize <= this.enemyBullets[i].x && this.main.x + this.mainHitOffsetX + shieldSize >= this.enemyBullets[i].x && this.main.y - shieldSize <= this.enemyBullets[i].y && this.main.y + shieldSize >= this.enemyBullets[i].y)
                {
                    return true;
                }
            }
            else
            {
                // Without the shield the test is reversed: the player's hit point must lie inside
                // the bullet's collision box. A bullet 20 wide and 10 high at (88, 300) hits a
                // ship whose hit point is at x 78 to 98 and y 295 to 305. Halving with >> 1 rounds
                // odd sizes down.
                if (this.main.x + this.mainHitOffsetX >= this.enemyBullets[i].x - (this.enemyBullets[i].collisionSize.width >> 1) && this.main.x + this.mainHitOffsetX <= this.enemyBullets[i].x + (this.enemyBullets[i].collisionSize.width >> 1) && this.main.y >= this.enemyBullets[i].y - (this.enemyBullets[i].collisionSize.height >> 1) && this.main.y <= this.enemyBullets[i].y + (this.enemyBullets[i].collisionSize.height >> 1))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Puts a drone in the first free slot of the five and returns its index, or -1 when all
        /// five are taken.
        /// </summary>
        public int addMainDrone(GameObject gameObject, GameObjectVariables initVariables)
        {
            for (int i = 0; i < this.mainDrones.Length; i++)
            {
                if (this.mainDrones[i].gameObject == null)
                {
                    this.mainDrones[i].init(i, gameObject, initVariables, this);
                    return i;
                }
            }
            return -1;
        }

        public int addExplosion(GameObject gameObject, GameObjectVariables initVariables)
        {
            return addExplosion(gameObject, initVariables, -1);
        }

        /// <summary>
        /// Routes by type: the star kinds and the card pickup go to the pickup pool, explosion
        /// smoke goes to the smoke pool, and only the rest take an explosion slot. The index
        /// returned belongs to whichever pool was used, and -1 means that pool was full. button is
        /// kept only on pickups.
        /// </summary>
        public int addExplosion(GameObject gameObject, GameObjectVariables initVariables, int button)
        {
            if (gameObject == gameObjectCollection.smallStar || gameObject == gameObjectCollection.star || gameObject == gameObjectCollection.cardPickUp || gameObject == gameObjectCollection.bonusStar || gameObject == gameObjectCollection.energyStar)
            {
                return addPickup(gameObject, initVariables, button);
            }
            if (gameObject == gameObjectCollection.explosionSmoke)
            {
                return addSmoke(gameObject, initVariables);
            }
            // Every explosion1 asks the card manager whether a card is due and, if so, also drops
            // a card pickup at the same spot, with no button.
            if (gameObject == gameObjectCollection.explosion1 && cardManager.isTimeToDropCard())
            {
                addPickup(getObjectCollection().cardPickUp, initVariables, -1);
            }
            for (int i = 0; i < this.explosions.Length; i++)
            {
                if (this.explosions[i].gameObject == null)
                {
                    this.explosions[i].init(i, gameObject, initVariables, this);
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Apart from taking a free slot, it records the button that created the pickup in
        /// createdByButton, overwriting whatever init left there.
        /// </summary>
        private int addPickup(GameObject gameObject, GameObjectVariables initVariables, int button)
        {
            for (int i = 0; i < this.pickups.Length; i++)
            {
                if (this.pickups[i].gameObject == null)
                {
                    this.pickups[i].init(i, gameObject, initVariables, this);
                    this.pickups[i].createdByButton = button;
                    return i;
                }
            }
            return -1;
        }

        private int addSmoke(GameObject gameObject, GameObjectVariables initVariables)
        {
            for (int i = 0; i < this.smoke.Length; i++)
            {
                if (this.smoke[i].gameObject == null)
                {
                    this.smoke[i].init(i, gameObject, initVariables, this);
                    return i;
                }
            }
            return -1;
        }

        public int addEnemy(GameObject gameObject, GameObjectVariables initVariables)
        {
            for (int i = 0; i < this.enemies.Length; i++)
            {
                if (this.enemies[i].gameObject == null)
                {
                    this.enemies[i].init(i, gameObject, initVariables, this);
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Places an enemy bullet and links it to the enemy that fired it, returning the slot or
        /// -1. Apart from the fat laser, shots are dropped when they start left of x 100 or within
        /// 80 of the player, and while paralysis is active every other shot is dropped. For that
        /// last rule the counter is read before it is incremented, so counter values 0, 2, 4 are
        /// dropped and 1, 3, 5 are kept.
        /// </summary>
        public int addEnemyBullet(GameObjectVariables motherVariables, GameObject gameObject, GameObjectVariables initVariables)
        {
            if (gameObject != this.gameObjectCollection.fatLaser)
            {
                if (initVariables.x < 100F)
                {
                    return -1;
                }
                if (initVariables.vectorUtil.vectorLen(initVariables.x, initVariables.y, this.main.x, this.main.y) < 80F)
                {
                    return -1;
                }
                if (GameDifficultyParameters.paralyzedEnemies)
                {
                    if (GameDifficultyParameters.paralyzedEnemiesCounter++ % 2 == 0)
                    {
                        return -1;
                    }
                }
                // In the only-pink mode undead bullets become the plain enemy bullet before the
                // variant choice below, so they never reach undeadTab.
                if (GameDifficultyParameters.onlyPinkBullets)
                {
                    if (gameObject == this.gameObjectCollection.enemyBulletUndead)
                    {
                        gameObject = this.gameObjectCollection.enemyBullet;
                    }
                }
            }
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                if (this.enemyBullets[i].gameObject == null)
                {
                    // The variant is chosen only once a free slot has been found, so a full pool
                    // does not advance undeadRingCounter.
                    if (gameObject == this.gameObjectCollection.enemyBulletUndead)
                    {
                        this.undeadRingCounter++;
                        if (this.undeadTab[this.undeadRingCounter % this.undeadTab.Length] == 1)
                        {
                            gameObject = this.gameObjectCollection.enemyBulletUndeadMoon;
                        }
                        if (this.undeadTab[this.undeadRingCounter % this.undeadTab.Length] == 2)
                        {
                            gameObject = this.gameObjectCollection.enemyBulletUndeadOval;
                        }
                    }
                    this.enemyBullets[i].init(i, gameObject, initVariables, this);
                    // Both the mother reference and its uid are stored. neutralizeBullets matches
                    // bullets to their shooter by uid.
                    this.enemyBullets[i].mother = motherVariables;
                    this.enemyBullets[i].motherUid = motherVariables.uid;
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Player bullets are refused while the player is dead or exploding.
        /// </summary>
        public int addMainBullet(GameObject gameObject, GameObjectVariables initVariables)
        {
            if (playerExploded || playerDead)
            {
                return -1;
            }
            for (int i = 0; i < this.mainBullets.Length; i++)
            {
                if (this.mainBullets[i].gameObject == null)
                {
                    // Adds a random offset of up to 3 in each direction on x and y. The offset is
                    // written into the caller's initVariables, so it stays on that object after
                    // the call.
                    initVariables.x += -3F + (float)Main.math.random() * 6F;
                    initVariables.y += -3F + (float)Main.math.random() * 6F;
                    this.mainBullets[i].init(i, gameObject, initVariables, this);
                    return i;
                }
            }
            return -1;
        }

        public void removeEnemy(int number)
        {
            this.enemies[number].gameObject = null;
        }

        public void removeEnemyBullet(int number)
        {
            this.enemyBullets[number].gameObject = null;
        }

        public void removeMainBullet(int number)
        {
            this.mainBullets[number].gameObject = null;
        }

        /// <summary>
        /// Finds the nearest live enemy whose button matches the given letter and whose button is
        /// strictly inside the 1280 by 720 screen, or returns null. Ties keep the lower slot index
        /// because only a strictly smaller distance replaces the current best.
        /// </summary>
        public GameObjectVariables getClosestEnemy(float x, float y, int button)
        {
            this.shortest = -1;
            this.closestDistance = 99999F;
            for (int i = 0; i < this.enemies.Length; i++)
            {
                if (this.enemies[i].gameObject != null && this.enemies[i].button != null && this.enemies[i].button.isLetter(button) && this.enemies[i].gameObject.getButtonX(this.enemies[i]) > 0F && this.enemies[i].gameObject.getButtonX(this.enemies[i]) < 1280F && this.enemies[i].gameObject.getButtonY(this.enemies[i]) > 0F && this.enemies[i].gameObject.getButtonY(this.enemies[i]) < 720F)
                {
                    this.distance = this.enemies[i].distanceTo(x, y);
                    if (this.distance < this.closestDistance)
                    {
                        this.shortest = i;
                        this.closestDistance = this.distance;
                    }
                }
            }
            if (this.shortest == -1)
            {
                return null;
            }
            return this.enemies[this.shortest];
        }

        public GameObjectCollection getObjectCollection()
        {
            return this.gameObjectCollection;
        }

        public GameObjectVariables getMainPlayerVariables(bool noDecoy)
        {
            if (noDecoy)
            {
                return this.main;
            }
            return getMainPlayerVariables();
        }

        /// <summary>
        /// The drone returned here is slot 0, which initDrone fills first after the pools are
        /// cleared in reset.
        /// </summary>
        public GameObjectVariables getMainPlayerVariables()
        {
            // With the bullet magnet drone the first drone slot acts as a decoy for targeting.
            // Callers that need the real ship pass noDecoy = true.
            if (GameDifficultyParameters.droneType == GameDifficultyParameters.DRONE_BULLET_MAGNET)
            {
                return this.mainDrones[0];
            }
            return this.main;
        }

        /// <summary>
        /// Prepares a new stage. It stores the level kind for card rewards, clears both death flags
        /// and their counters, resets the player, empties every pool and then spawns the drones for
        /// the current drone type.
        /// </summary>
        public void reset(bool bossLevel, bool firstLevel)
        {
            this.stageFinished = false;
            this.bossLevel = bossLevel;
            this.firstLevel = firstLevel;
            this.playerDead = false;
            this.playerExploded = false;
            this.playerDeadCounter = 0;
            this.playerExplodedCounter = 0;
            this.gameObjectCollection.resetPlayer();
            for (int i = 0; i < this.smoke.Length; i++)
            {
                this.smoke[i].gameObject = null;
            }
            for (int i = 0; i < this.pickups.Length; i++)
            {
                this.pickups[i].gameObject = null;
            }
            for (int i = 0; i < this.explosions.Length; i++)
            {
                this.explosions[i].gameObject = null;
            }
            for (int i = 0; i < this.enemies.Length; i++)
            {
                this.enemies[i].gameObject = null;
            }
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                this.enemyBullets[i].gameObject = null;
            }
            for (int i = 0; i < this.mainBullets.Length; i++)
            {
                this.mainBullets[i].gameObject = null;
            }
            for (int i = 0; i < this.mainDrones.Length; i++)
            {
                this.mainDrones[i].gameObject = null;
            }
            if (GameDifficultyParameters.droneType != GameDifficultyParameters.DRONE_NONE)
            {
                initDrone(GameDifficultyParameters.droneType);
            }
        }

        /// <summary>
        /// Places drones by type. Each starts at x 200, y 210 with tmp1 0, and the double type adds
        /// a second one at y 510 with tmp1 50. The same initVariables object is reused, and its
        /// fields are set again before each addMainDrone call.
        /// </summary>
        private void initDrone(int droneType)
        {
            GameObjectVariables initVariables = new GameObjectVariables();
            switch (droneType)
            {
                case GameDifficultyParameters.DRONE_SINGLE_EXTRA:
                    initVariables.tmp1 = 0F;
                    initVariables.x = 200F;
                    initVariables.y = 210F;
                    addMainDrone(this.gameObjectCollection.droneNormal, initVariables);
                    return;
                case GameDifficultyParameters.DRONE_DOUBLE_EXTRA:
                    initVariables.tmp1 = 0F;
                    initVariables.x = 200F;
                    initVariables.y = 210F;
                    addMainDrone(this.gameObjectCollection.droneNormal, initVariables);
                    initVariables.tmp1 = 50F;
                    initVariables.x = 200F;
                    initVariables.y = 510F;
                    addMainDrone(this.gameObjectCollection.droneNormal, initVariables);
                    return;
                case GameDifficultyParameters.DRONE_BULLET_MAGNET:
                    initVariables.tmp1 = 0F;
                    initVariables.x = 200F;
                    initVariables.y = 210F;
                    addMainDrone(this.gameObjectCollection.droneBulletMagnet, initVariables);
                    return;
                case GameDifficultyParameters.DRONE_CARD_SEAKER:
                    initVariables.tmp1 = 0F;
                    initVariables.x = 200F;
                    initVariables.y = 210F;
                    addMainDrone(this.gameObjectCollection.droneCardSeaker, initVariables);
                    return;
            }
        }

        /// <summary>
        /// Only starts the sweep; deleteAllBullets then clears 16 slots a frame from update, so the
        /// whole 800-slot pool takes 50 frames.
        /// </summary>
        private void startDeleteAllBullets()
        {
            this.deleteBulletsIndex = 0;
        }

        private void deleteAllBullets()
        {
            // Clears enemy bullets in blocks of 16 per frame, adding a small explosion for each
            // one. It stops once fewer than 16 slots remain, so with 800 slots the last block (784
            // to 799) is still cleared, and i + 16 stays within the array.
            if (this.deleteBulletsIndex > this.enemyBullets.Length - 16)
            {
                return;
            }
            for (int i = this.deleteBulletsIndex; i < this.deleteBulletsIndex + 16; i++)
            {
                if (this.enemyBullets[i].gameObject != null)
                {
                    this.enemyBullets[i].gameObject = null;
                    this.explosionInit.x = this.enemyBullets[i].x;
                    this.explosionInit.y = this.enemyBullets[i].y;
                    addExplosion(getObjectCollection().explosion2, this.explosionInit);
                }
            }
            this.deleteBulletsIndex += 16;
        }

        /// <summary>
        /// Removes every destroyable enemy bullet fired by the given enemy, matched by uid, and
        /// turns each one into a small star at its position. The star is tagged with the shooter's
        /// button letter, or -1 if the shooter has none.
        /// </summary>
        public void neutralizeBullets(GameObjectVariables gameObjectVariables)
        {
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                if (gameObjectCollection.isDestroyableEnemyBullet(this.enemyBullets[i].gameObject) && this.enemyBullets[i].motherUid == gameObjectVariables.uid)
                {
                    this.enemyBullets[i].gameObject = null;
                    int tmpButtonLetter = -1;
                    if (this.enemyBullets[i].mother.button != null)
                    {
                        tmpButtonLetter = this.enemyBullets[i].mother.button.letter;
                    }
                    createSmallStar(this.enemyBullets[i], tmpButtonLetter);
                }
            }
        }

        /// <summary>
        /// Spawns smoke, one star and an explosion1 at the same spot, where the explosion1 may also
        /// drop a card. The star is a bonus star when the random value times 25, cast to int,
        /// equals 3; that is one bucket of 25 if random() returns values below 1. Either star is
        /// tagged with lastButtonToGetHit.
        /// </summary>
        public void createStandardExplosionWithoutSound(GameObjectVariables explosionInit)
        {
            addExplosion(getObjectCollection().explosionSmoke, explosionInit);
            if ((int)(Main.math.random() * 25.0) == 3)
            {
                addExplosion(getObjectCollection().bonusStar, explosionInit, this.lastButtonToGetHit);
            }
            else
            {
                addExplosion(getObjectCollection().star, explosionInit, this.lastButtonToGetHit);
            }
            addExplosion(getObjectCollection().explosion1, explosionInit);
        }

        public void createStandardExplosion(GameObjectVariables explosionInit)
        {
            createStandardExplosionWithoutSound(explosionInit);
            this.sounds.explosion.play(0, 0, 50);
        }

        /// <summary>
        /// Adds collected stars to experience, doubled when they continue a button chain, and plays
        /// the pickup sound under the modulo rule. One report can raise the level at most once:
        /// with next 100 and a multiplier of 1.5, experience 120 becomes 20, next becomes 150 and
        /// power goes up by one step.
        /// </summary>
        public void reportStarsCollected(int numStars, int button)
        {
            numStars = this.checkStarChains(numStars, button);
            this.starsHitCounter++;
            // The pickup sound plays only on every Nth report, or for an unchained bonus star
            // (BonusStar.VALUE stars).
            // N goes 4, 6, 8 and then back to 4 when it would reach 10.
            if (this.starsHitCounter % this.starsHitCounterModulo == 0 || numStars == other.BonusStar.VALUE)
            {
                this.sounds.starPickup.play(0, 0, 10);
                this.starsHitCounterModulo += this.starsHitCounterModuloAdd;
                if (this.starsHitCounterModulo == this.starsHitCounterModuloMax)
                {
                    this.starsHitCounterModulo = this.starsHitCounterModuloStart;
                }
            }
            GameDifficultyParameters.experience += numStars;
            if (GameDifficultyParameters.experience >= GameDifficultyParameters.next)
            {
                GameDifficultyParameters.experience -= GameDifficultyParameters.next;
                GameDifficultyParameters.next = (int)(GameDifficultyParameters.next * GameDifficultyParameters.nextMultiplier);
                GameDifficultyParameters.mainPowerScale += GameDifficultyParameters.mainPowerScaleIncrese;
                GameDifficultyParameters.mainPower += GameDifficultyParameters.mainPowerIncrese;
                this.sounds.levelup.play(0, 0, 60);
            }
        }

        /// <summary>
        /// Two reports in a row with the same button (not -1) count as a chain and double the
        /// stars. For reports with button 2, 2, 2 of n stars each it returns n, 2n and 2n, with
        /// combos at 0, 1 and 2. Any other button, or -1, starts a new chain with combos 0.
        /// </summary>
        private int checkStarChains(int numStars, int button)
        {
            if (this.comboButton == button && button != -1)
            {
                this.combos++;
                this.screenTexts.setComboNumber(this.combos, this.main.x, this.main.y);
                return numStars * 2;
            }
            this.comboButton = button;
            this.combos = 0;
            return numStars;
        }

        public void createSmallStar(GameObjectVariables starVariables, int button)
        {
            addExplosion(getObjectCollection().smallStar, starVariables, button);
        }

        /// <summary>
        /// Counts the player as dead from the moment of the explosion, before the fail text sets
        /// playerDead.
        /// </summary>
        public bool isPlayerDead()
        {
            return this.playerDead || this.playerExploded;
        }

        /// <summary>
        /// Spawns smoke and an explosion1 and, when withStars is true, a ring of 45 stars and 45
        /// small stars. It relies on addExplosion sending both star kinds to the pickup pool, so
        /// the index it returns can be used on pickups.
        /// </summary>
        public void createPlayerExplosion(GameObjectVariables explosionInit, bool withStars)
        {
            addExplosion(getObjectCollection().explosionSmoke, explosionInit);
            if (withStars)
            {
                int quadrant;
                for (int j = 0; j < 45; j++)
                {
                    quadrant = addExplosion(getObjectCollection().star, explosionInit);
                    if (quadrant >= 0 && quadrant < this.pickups.Length - 1)
                    {
                        // Stars get directions 0, 8, 16 up to 352 with speed 7, and small stars
                        // fill the gaps at 4, 12 up to 356 with speed 8. A slot index of -1, or
                        // the last pickup slot, keeps the default values from init.
                        this.pickups[quadrant].direction = 8 * j;
                        this.pickups[quadrant].speed = 7F;
                    }
                    quadrant = addExplosion(getObjectCollection().smallStar, explosionInit);
                    if (quadrant >= 0 && quadrant < this.pickups.Length - 1)
                    {
                        this.pickups[quadrant].direction = 8 * j + 4;
                        this.pickups[quadrant].speed = 8F;
                    }
                }
            }
            addExplosion(getObjectCollection().explosion1, explosionInit);
        }

        /// <summary>
        /// Returns true only when pickups, explosions, smoke, enemies and enemy bullets are all
        /// empty; player bullets and drones are not checked. The first time that holds it starts
        /// the stage-finished fade, and later calls return true without starting it again.
        /// </summary>
        public bool allEnemiesCleared()
        {
            for (int i = 0; i < this.pickups.Length; i++)
            {
                if (this.pickups[i].gameObject != null)
                {
                    return false;
                }
            }
            for (int i = 0; i < this.explosions.Length; i++)
            {
                if (this.explosions[i].gameObject != null)
                {
                    return false;
                }
            }
            for (int i = 0; i < this.smoke.Length; i++)
            {
                if (this.smoke[i].gameObject != null)
                {
                    return false;
                }
            }
            for (int i = 0; i < this.enemies.Length; i++)
            {
                if (this.enemies[i].gameObject != null)
                {
                    return false;
                }
            }
            for (int i = 0; i < this.enemyBullets.Length; i++)
            {
                if (this.enemyBullets[i].gameObject != null)
                {
                    return false;
                }
            }
            if (!stageFinished)
            {
                initiateStageFinsihed();
            }
            return true;
        }

        /// <summary>
        /// Also true before any finish has started, since the counter is 0 until
        /// initiateStageFinsihed sets it.
        /// </summary>
        public bool stageFinishedFadeDone()
        {
            return this.stageFinishedCounter == 0;
        }

        /// <summary>
        /// Counts the stage-end fade down by one per call and returns true only on the call that
        /// takes it to 0. At 0 it stays idle and returns false.
        /// </summary>
        private bool updateStageFinished()
        {
            if (this.stageFinishedCounter > 0)
            {
                this.stageFinishedCounter--;
                if (this.stageFinishedCounter == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts the stage-clear sequence. The counter is set to the fade length that update
        /// counts down, the success text is shown with a pause of 60, the music stops and the gain
        /// sound plays. update's tutorial shortcut also calls it.
        /// </summary>
        private void initiateStageFinsihed()
        {
            this.stageFinished = true;
            this.stageFinishedCounter = ScreenTexts.FADE1_TIME;
            this.screenTexts.initStageEndText(false, ScreenTexts.FADE1_TIME, 60);
            this.shmup.currentMusic.stop();
            this.sounds.gain.play(0, 0, 100);
        }

        public GameObjectVariables getEnemyBulletVariables(int no)
        {
            return this.enemyBullets[no];
        }

        public GameObjectVariables getEnemyVariables(int no)
        {
            return this.enemies[no];
        }

        public SoundEffectsCollection getSounds()
        {
            return this.sounds;
        }

        public ScreenTexts getScreenTexts()
        {
            return this.screenTexts;
        }

        /// <summary>
        /// Measures how far the real ship, not a decoy, is from hy vertically: both x arguments are
        /// 0, so only the y values differ. The result is capped at 255, so the HUD value rises with
        /// that distance.
        /// </summary>
        public int getAlphaForHud(int hx, int hy)
        {
            float alpha = this.getMainPlayerVariables(true).vectorUtil.vectorLen(0F, this.getMainPlayerVariables(true).y, 0F, hy);
            if (alpha < 256)
            {
                return (int)alpha;
            }
            return 255;
        }

        /// <summary>
        /// A card is only reported here; the card manager decides what to do with it. The type is
        /// fixed only for the key card or the first-level star boost, and -1 otherwise.
        /// </summary>
        public void reportCardCollected()
        {
            this.sounds.cardPickup.play(0, 0, 60);
            // On a boss level the first card collected is always the key card, and only once,
            // because keyCardPresented is set here. The first level always gives star boost, and
            // anything else passes -1.
            if (bossLevel)
            {
                if (!GameDifficultyParameters.keyCardPresented)
                {
                    GameDifficultyParameters.keyCardPresented = true;
                    this.cardManager.cardCollected(Card.TYPE_KEY);
                }
                else
                {
                    this.cardManager.cardCollected(-1);
                }
            }
            else if (this.firstLevel)
            {
                this.cardManager.cardCollected(Card.TYPE_STAR_BOOST_500);
            }
            else
            {
                this.cardManager.cardCollected(-1);
            }
        }

        /// <summary>
        /// Same search as getClosestEnemy but over live drones with no screen or button filter. It
        /// returns null when no drone is active.
        /// </summary>
        public GameObjectVariables getClosestDrone(float x, float y)
        {
            this.shortest = -1;
            this.closestDistance = 99999F;
            for (int i = 0; i < this.mainDrones.Length; i++)
            {
                if (this.mainDrones[i].gameObject != null)
                {
                    this.distance = this.mainDrones[i].distanceTo(x, y);
                    if (this.distance < this.closestDistance)
                    {
                        this.shortest = i;
                        this.closestDistance = this.distance;
                    }
                }
            }
            if (this.shortest == -1)
            {
                return null;
            }
            return this.mainDrones[this.shortest];
        }

        /// <summary>
        /// Lets an object set the button letter that the next standard explosion's star will carry,
        /// in place of the one hit() recorded.
        /// </summary>
        public void setLastDeadButton(int letter)
        {
            lastButtonToGetHit = letter;
        }
    }
}
