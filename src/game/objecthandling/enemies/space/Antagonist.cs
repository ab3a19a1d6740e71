/*
 * A multi-phase boss whose phase is the instance field state. Phase 0 fires paired fat lasers from
 * its laser domes, 1 runs two mirrored spread patterns, 2 a ring aimed pattern, and 3 adds aimed
 * undead bullets to that ring. update bobs the boss vertically, plays a sideways knock-back after
 * each lost phase and runs the current phase's attack. hit advances the phase when hitsLeft runs
 * out, removing a body part, refilling hits, swapping the gamepad button and starting the next
 * pattern. Phase data lives on the instance, not in GameObjectVariables, so init must reset it
 * before each fight.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.space
{
    public class Antagonist : GameObject
    {
        private ImageAdapter main;
        private ImageAdapter tail;
        private ImageAdapter top;
        private ImageAdapter bottom;
        private ImageAdapter laserdome;
        private ImageAdapter pin;
        private GameObjectCollection gameObjectCollection;
        private GameObjectVariables bulletVariables;
        private GameObjectVariables explosionInit = new GameObjectVariables();
        /// <summary>
        /// Scratch results of setLaserPositions; valid only right after that call, since both draw
        /// and update overwrite them.
        /// </summary>
        private float xx;
        private float yy;
        /// <summary>
        /// Phase index 0 to 3; it becomes 4 after the last phase is beaten.
        /// </summary>
        private int state;
        private float laserDomeRotation;
        private bool lasersDead;
        private bool topAndBottomDead;
        private GamepadButton buttonX;
        private GamepadButton buttonB;
        private GamepadButton buttonY;
        private GamepadButton buttonA;
        private bool tailDead;
        /// <summary>
        /// Phase of the vertical bob, advanced by 0.5 per update.
        /// </summary>
        private float sinIndex;
        /// <summary>
        /// While true, update swings x around originalX using deadAnimSinIndex.
        /// </summary>
        private bool deadAnim;
        private float originalX;
        private float deadAnimSinIndex;
        private GameObjectVariables mainPlayerVariables;


        /// <summary>
        /// buttonA belongs to the first phase; B, X and Y are swapped in by hit as phases fall, in
        /// that order.
        /// </summary>
        public Antagonist(ImageAdapter main, ImageAdapter tail, ImageAdapter top, ImageAdapter bottom, ImageAdapter laserdome, ImageAdapter pin, GamepadButton buttonB, GamepadButton buttonX, GamepadButton buttonY, GamepadButton buttonA, GameObjectCollection gameObjectCollection)
        {
            this.buttonB = buttonB;
            this.buttonX = buttonX;
            this.buttonY = buttonY;
            this.buttonA = buttonA;
            this.gameObjectCollection = gameObjectCollection;
            this.main = main;
            this.tail = tail;
            this.top = top;
            this.bottom = bottom;
            this.laserdome = laserdome;
            this.pin = pin;
            this.bulletVariables = new GameObjectVariables();
        }


        public void draw(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            // Each part is drawn only while its phase is still alive, and main is drawn last.
            if (!tailDead)
            {
                tail.draw((int)gameObjectVariables.x + 15, (int)gameObjectVariables.y, 0, 255, 0, tail.getHeight() >> 1);
            }
            if (!lasersDead)
            {
                drawLaserDomes(gameObjectVariables);
            }
            if (!topAndBottomDead)
            {
                drawTopAndBottom(gameObjectVariables);
            }
            main.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 114, main.getHeight() >> 1);
        }

        public void drawTopAndBottom(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            top.draw((int)gameObjectVariables.x - 22, (int)gameObjectVariables.y - 28, 0, 255, 68, top.getHeight());
            bottom.draw((int)gameObjectVariables.x - 22, (int)gameObjectVariables.y + 28, 0, 255, 68, 0);
        }

        public void drawLaserDomes(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            // The two pins sit 80 pixels above and below the boss and turn in opposite directions
            // by laserDomeRotation.
            pin.draw((int)gameObjectVariables.x - 22, (int)gameObjectVariables.y - 48 - 32, (int)-laserDomeRotation, 255, 0, pin.getHeight() >> 1);
            pin.draw((int)gameObjectVariables.x - 22, (int)gameObjectVariables.y + 48 + 32, (int)laserDomeRotation, 255, 0, pin.getHeight() >> 1);


            // Each dome is placed at its pin's pivot plus the pin-width vector rotated by the
            // matching signed angle, so the dome follows the pin's rotation.
            setLaserPositions(-1, gameObjectVariables);
            laserdome.draw((int)gameObjectVariables.x - 22 + (int)xx, (int)gameObjectVariables.y - 48 - 32 + (int)yy, 0, 255, laserdome.getWidth() >> 1, laserdome.getHeight() >> 1);

            setLaserPositions(1, gameObjectVariables);
            laserdome.draw((int)gameObjectVariables.x - 22 + (int)xx, (int)gameObjectVariables.y + 48 + 32 + (int)yy, 0, 255, laserdome.getWidth() >> 1, laserdome.getHeight() >> 1);
        }

        private void setLaserPositions(float rotationSign, GameObjectVariables gameObjectVariables)
        {
            // Starts from the unrotated vector (pin width, 0) and rotates it by rotationSign times
            // laserDomeRotation; the result is read back from vectorUtil's temporary fields.
            xx = pin.getWidth();
            yy = 0;

            gameObjectVariables.vectorUtil.rotate(xx, yy, rotationSign * laserDomeRotation);

            xx = gameObjectVariables.vectorUtil.tmpVectorX;
            yy = gameObjectVariables.vectorUtil.tmpVectorY;
        }

        public void drawButton(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // The tutorial text follows state on every tick.
            drawText(gameObjectCreator);
            // y stays between 260 and 460 whatever sinIndex is, since it is 360 plus 100 times a
            // sine.
            gameObjectVariables.y = 360 + 100 * Main.math.sin(sinIndex);
            sinIndex += .5f;
            if (deadAnim)
            {
                // originalX is recorded only when phase 0 ends, so every later swing is around
                // that x.
                gameObjectVariables.x = originalX + 100 * Main.math.sin(deadAnimSinIndex);
                // The swing steps by 9 up to 90 (10 ticks) and then by 1 up to 180 (90 more
                // ticks); both are whole steps from 0, so the equality test below is reached
                // exactly.
                if (deadAnimSinIndex < 90)
                {
                    deadAnimSinIndex += 9;
                }
                else
                {
                    deadAnimSinIndex += 1;
                }
                if (deadAnimSinIndex == 180)
                {
                    deadAnim = false;
                }
            }

            if (state == 0)
            {
                // tmp1 counts phase-0 ticks, and a pair of lasers fires every 120.
                gameObjectVariables.tmp1 += 1;
                if (gameObjectVariables.tmp1 % 120 == 0)
                {
                    // setLaserPositions fills xx and yy for the upper dome before the offsets are
                    // built from them.
                    setLaserPositions(-1, gameObjectVariables);
                    bulletVariables.speed = 5;
                    bulletVariables.direction = 0;
                    bulletVariables.mother = gameObjectVariables;
                    // The offset is kept relative to the mother, and the start position below is
                    // computed from the same offset so the laser begins at the dome.
                    bulletVariables.motherOffsetX = -70 + (int)xx;
                    bulletVariables.motherOffsetY = -80 + (int)yy;

                    bulletVariables.x = gameObjectVariables.x + bulletVariables.motherOffsetX;
                    bulletVariables.y = gameObjectVariables.y + bulletVariables.motherOffsetY;
                    // The same bulletVariables object is refilled for the lower laser right after
                    // this call.
                    gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);

                    setLaserPositions(1, gameObjectVariables);
                    bulletVariables.speed = 5;
                    bulletVariables.direction = 0;
                    bulletVariables.mother = gameObjectVariables;
                    bulletVariables.motherOffsetX = -70 + (int)xx;
                    bulletVariables.motherOffsetY = 80 + (int)yy;

                    bulletVariables.x = gameObjectVariables.x + bulletVariables.motherOffsetX;
                    bulletVariables.y = gameObjectVariables.y + bulletVariables.motherOffsetY;
                    gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);
                }

            }
            else if (state == 1)
            {
                // Both emitters sit 32 to the right and 52 (24 + 28) above or below the centre;
                // the second update uses the lower one.
                gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x + 32;
                gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y - 24 - 28;
                gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
                gameObjectVariables.bulletPatternVariables.time--; // same time for upper and lower

                gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x + 32;
                gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y + 24 + 28;
                gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
            }
            else if (state == 2)
            {
                gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x + 17;
                gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
                // This continues the ring aimed pattern that hit started when phase 1 ended.
                gameObjectCollection.bulletPatternRingAim.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
            }
            else if (state == 3)
            {
                gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
                gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
                // Phase 3 starts no new pattern, so the same ring aimed pattern keeps running from
                // the boss centre.
                gameObjectCollection.bulletPatternRingAim.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);

                // tmp2 is reset only in init and advanced only here, so the first undead bullet
                // flies 13 ticks into phase 3, then every 13 ticks.
                gameObjectVariables.tmp2 ++;
                if (gameObjectVariables.tmp2 % 13 == 0)
                {
                    bulletVariables.x = gameObjectVariables.x;
                    bulletVariables.y = gameObjectVariables.y;
                    bulletVariables.tmp2 = 5; //HitTime
                    mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
                    // Aimed from the boss centre using the main player's current position.
                    bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;
                    bulletVariables.speed = 5;
                    gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
                }
            }
        }

        private void drawText(GameObjectCreator gameObjectCreator)
        {
            // Passes the raw state, including 4 after the final phase.
            gameObjectCreator.getScreenTexts().setTutorialText(state);
        }

        public float getButtonX(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.x;
        }

        public float getButtonY(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.y;
        }

        public bool hit(com.welsavio.engine.game.objecthandling.GameObjectCreator gameObjectCreator, com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {

            // A phase ends only once hitsLeft is zero or below; until then hit returns false and
            // nothing changes.
            if (gameObjectVariables.hitsLeft <= 0)
            {
                deadAnim = true;
                deadAnimSinIndex = 0;
                // The stage's button is kept before the branches below set the next stage's.
                int beatenLetter = gameObjectVariables.button.letter;
                if (state == 0) //FATLASER
                {
                    originalX = gameObjectVariables.x;

                    lasersDead = true;

                    gameObjectVariables.hitsLeft = 400;
                    gameObjectVariables.hitsMax = gameObjectVariables.hitsLeft;
                    gameObjectVariables.button = buttonB;

                    //start new bullet pattern
                    gameObjectVariables.buttonIntroScale = GameObjectVariables.InitialbuttonIntroScale ;
                    // Phase 1 pattern: 8 bullets over a ring of 354.2, starting at -180 and
                    // beginning at time 60; the emitter is set to the lower position, and update
                    // resets it each tick anyway.
                    gameObjectVariables.bulletPatternVariables.numBullets = 8;
                    gameObjectVariables.bulletPatternVariables.ringSize = 354.2f;
                    gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
                    gameObjectVariables.bulletPatternVariables.startTime = 60;
                    gameObjectVariables.bulletPatternVariables.endTime = 10000 * 6;
                    gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x + 32;
                    gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y + 24 + 28;
                    // The spread pattern is initialized once here and then driven by update for
                    // the rest of phase 1.
                    gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
                }
                else if (state == 1) //TOPANDBOTTOM
                {
                    topAndBottomDead = true;

                    gameObjectVariables.hitsLeft = 600;
                    gameObjectVariables.hitsMax = gameObjectVariables.hitsLeft;

                    gameObjectVariables.buttonIntroScale = GameObjectVariables.InitialbuttonIntroScale;
                    //start new bullet pattern
                    gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x + 17;
                    gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
                    // Phase 2 pattern: 23 bullets over a ring of 90 from time 10; phase 3 keeps it
                    // running without a new init.
                    gameObjectVariables.bulletPatternVariables.numBullets = 23;
                    gameObjectVariables.bulletPatternVariables.ringSize = 90;
                    gameObjectVariables.bulletPatternVariables.startTime = 10;
                    gameObjectVariables.bulletPatternVariables.endTime = 60050;
                    gameObjectCollection.bulletPatternRingAim.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);

                    // Bullets already on screen are neutralized when phase 1 ends and again when
                    // phase 2 ends.
                    gameObjectCreator.neutralizeBullets(gameObjectVariables);
                    gameObjectVariables.button = buttonX;
                    
                }
                else if (state == 2) //TAIL
                {
                    tailDead = true;
                    gameObjectVariables.hitsLeft = 600;
                    gameObjectVariables.hitsMax = gameObjectVariables.hitsLeft;
                    gameObjectVariables.buttonIntroScale = GameObjectVariables.InitialbuttonIntroScale;
                    
                    gameObjectCreator.neutralizeBullets(gameObjectVariables);
                    gameObjectVariables.button = buttonY;
                }

                    // For phases 0 to 2, this ring of explosions and the large explosion sound
                    // mark the lost part; the method then falls through to advance state and
                    // report the beaten button.
                    if (state != 3)
                    {
                        for (int i = 0; i < 24; i++)
                        {
                            // Explosion i sits at radius twice the pin height plus 8i, at angle
                            // facing + 45i: the 24 explosions cycle through 8 directions three
                            // times while moving outward, with i = 23 at 184 pixels beyond the
                            // first radius.
                            gameObjectVariables.vectorUtil.rotate(0, (pin.getHeight() << 1) + i * 8, gameObjectVariables.facing + (i * 45));
                            explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
                            explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
                            gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
                        }
                        gameObjectCreator.getSounds().largeExplosion.play(0, 0, 90);
                    }
                else if (state == 3) //DIRECTIONAL
                    {
                        // The final phase uses the same explosion ring with the mega explosion
                        // sound, drops a card pickup at the centre and returns true, skipping
                        // setLastDeadButton.
                        for (int i = 0; i < 24; i++)
                        {
                            gameObjectVariables.vectorUtil.rotate(0, (pin.getHeight() << 1) + i * 8, gameObjectVariables.facing + (i * 45));
                            explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
                            explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
                            gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
                        }
                        gameObjectCreator.getSounds().megaBossExplosion.play(0, 0, 90);
                        explosionInit.x = gameObjectVariables.x;
                        explosionInit.y = gameObjectVariables.y;

                        gameObjectCreator.addExplosion(gameObjectCollection.cardPickUp, explosionInit);
                        state++;
                       
                    // Refreshes the tutorial text for state 4 before returning.
                    drawText(gameObjectCreator);
                    return true;
                }
                state++;
                // Records the letter of the button that was active for the phase just beaten.
                gameObjectCreator.setLastDeadButton(beatenLetter);
            }
            return false;
        }

        public void init(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables, com.welsavio.engine.game.objecthandling.GameObjectCreator gameObjectCreator)
        {
            // Resets all instance phase state, since fields like state and tailDead are not stored
            // per object; phase 0 begins with 400 hits and buttonA.
            gameObjectVariables.tmp2 = 0;
            gameObjectVariables.facing = 0;

            gameObjectVariables.hitsLeft = 400;

            gameObjectVariables.button = buttonA;
            sinIndex = 0f;
            state = 0;
            // Fixed laser-dome angle of 135, read by draw and update.
            laserDomeRotation = 90f + 45f;
            lasersDead = false;
            topAndBottomDead = false;
            tailDead = false;
            deadAnim = false;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }
}
