/*
 * A tank boss made of two feet, a stack of 8 cylinders and a laser head on top. The stack's
 * spacing tmp1 sets how high the head sits, and init attaches two small cannon children to the
 * tank. Each update counts down the delay in tmp2. When the delay is 0, the stack moves up or down
 * one step per frame until the laser eye is within 10 of the main player's y. It then fires a fat
 * laser attached to the tank and restarts the delay at 80. getButtonX/getButtonY, the laser spawn
 * and the explosions in hit all use the head's horizontal position of x plus 1.5 foot widths.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.hiway
{
    public class TankLaser : GameObject
    {
        private ImageAdapter foot;
        private ImageAdapter cylinder;
        private ImageAdapter laser;
        private GameObjectCollection gameObjectCollection;
        private GameObjectVariables initVariables = new GameObjectVariables();
        private GameObjectVariables explosionInit = new GameObjectVariables();
        /// <summary>
        /// Scratch instances reused on every call: one for both cannons, one for the two death
        /// explosions and one for each laser shot.
        /// </summary>
        private GameObjectVariables laserVariables = new GameObjectVariables();

        /// <summary>
        /// Multiplies tmp1 to give how far the head sits above the feet. For example, tmp1 = 5
        /// raises it 40 pixels.
        /// </summary>
        private int numberOfCylinders = 8;

        public TankLaser(ImageAdapter foot, ImageAdapter cylinder, ImageAdapter laser, GameObjectCollection gameObjectCollection)
        {
            this.gameObjectCollection = gameObjectCollection;
            this.foot = foot;
            this.cylinder = cylinder;
            this.laser = laser;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
            // Nothing
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            drawCylinders(gameObjectVariables);
            // Both feet get a small random vertical jitter each frame. The second foot is drawn
            // one foot width to the right of the first.
            foot.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y - (int)(Main.math.random() * 2), 0, 255, 0, foot.getHeight());
            foot.draw((int)gameObjectVariables.x + foot.getWidth(), (int)gameObjectVariables.y - (int)(Main.math.random() * 2), 0, 255, 0, foot.getHeight());
        }

        private void drawCylinders(GameObjectVariables gameObjectVariables)
        {
            // The head is drawn above the top cylinder, which is numberOfCylinders * tmp1 above
            // the top of the feet.
            laser.draw((int)gameObjectVariables.x + (int)(foot.getWidth() * 1.5f), (int)gameObjectVariables.y - (int)(numberOfCylinders * gameObjectVariables.tmp1) - foot.getHeight(), 0, 255, laser.getWidth() >> 1, laser.getHeight());

            float alpha;
            // Draws from the top cylinder (i = 7) down to i = 0, so lower cylinders are drawn over
            // upper ones. The value passed as alpha goes from 0.65 at the top to 1 at the bottom.
            for (int i = numberOfCylinders - 1; i >= 0; i--)
            {
                alpha = 1 - (i * 0.05f);
                cylinder.draw((int)gameObjectVariables.x + (int)(foot.getWidth() * 1.5f) - 16, (int)gameObjectVariables.y - (int)(i * gameObjectVariables.tmp1) - foot.getHeight(), 0, 255, cylinder.getWidth() >> 1, cylinder.getHeight(), 255, 255, 255, alpha, 1);
            }
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.x + foot.getWidth() * 1.5f + 70;
        }

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            // Tracks the head, staying 102 above the top of the stack, the same offset the laser
            // is fired from.
            return gameObjectVariables.y - (int)(numberOfCylinders * gameObjectVariables.tmp1) - foot.getHeight() - 102;
        }

        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            if (gameObjectVariables.hitsLeft <= 0)
            {
                // Two moving explosions: one at the feet's mid-height with direction 0, then one
                // at the head's x on top of the feet with direction -90. Both share speed 80 and
                // the same tmp2 and tmp4.
                explosionInit.speed = 80;
                explosionInit.direction = 0;
                explosionInit.tmp2 = 0;
                explosionInit.tmp4 = 20;
                explosionInit.x = gameObjectVariables.x;
                explosionInit.y = gameObjectVariables.y - (foot.getHeight() >> 1);
                gameObjectCreator.addExplosion(gameObjectCollection.movingExplosionFactory, explosionInit);
                explosionInit.x = getButtonX(gameObjectVariables);
                explosionInit.y = gameObjectVariables.y - foot.getHeight();
                explosionInit.direction = -90;
                gameObjectCreator.addExplosion(gameObjectCollection.movingExplosionFactory, explosionInit);
                return true;
            }
            return false;
        }

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.tmp1 = 0; // Height of laser
            // The first aim waits 160 frames; after each shot the wait is 80.
            gameObjectVariables.tmp2 = 160; // Laser delay

            initVariables.x = gameObjectVariables.x;
            initVariables.y = gameObjectVariables.y - foot.getHeight();
            // Both cannons share initVariables. The second call changes only motherOffsetX and
            // button, so it keeps the position, mother and motherOffsetY of the first. The cannons
            // sit on top of the feet, at x and half a foot to the right.
            initVariables.button = gameObjectCollection.buttonA;
            initVariables.mother = gameObjectVariables;
            initVariables.motherOffsetX = 0;
            initVariables.motherOffsetY = -foot.getHeight();
            gameObjectCreator.addEnemy(gameObjectCollection.tankSmallCannon, initVariables);

            initVariables.motherOffsetX = foot.getWidth() >> 1;
            initVariables.button = gameObjectCollection.buttonB;
            gameObjectCreator.addEnemy(gameObjectCollection.tankSmallCannon, initVariables);

            gameObjectVariables.hitsLeft = 1500;
        }

        private float getLaserEyeHeight(GameObjectVariables gameObjectVariables)
        {
            // The eye used for aiming is 122 above the stack top, which is 20 above the 102 offset
            // that the laser is fired from.
            return gameObjectVariables.y - numberOfCylinders * gameObjectVariables.tmp1 - foot.getHeight() - 122;
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // Example: if the eye is at y 300 and the player at 315, the player is more than 10
            // further down, so tmp1 drops by 1 and the eye moves 8 down that frame. If tmp1 is
            // already 0 in that case, nothing happens and no laser fires. There is no upper limit
            // on raising the stack.
            if (gameObjectVariables.tmp2 == 0)
            {
                if (gameObjectCreator.getMainPlayerVariables().y > getLaserEyeHeight(gameObjectVariables) + 10)
                {
                    if (gameObjectVariables.tmp1 > 0)
                    {
                        gameObjectVariables.tmp1--;
                        return;
                    }
                }
                else if (gameObjectCreator.getMainPlayerVariables().y < getLaserEyeHeight(gameObjectVariables) - 10)
                {
                    gameObjectVariables.tmp1++;
                    return;
                }
                else
                {
                    gameObjectVariables.tmp2 = 80;
                    laserVariables.x = gameObjectVariables.x + foot.getWidth() * 1.5f - 78;
                    laserVariables.y = getLaserEyeHeight(gameObjectVariables);
                    laserVariables.speed = 19;
                    laserVariables.direction = 0;

                    // The laser is attached to the tank through mother and offsets. Its offsets
                    // match the ones in getButtonY, and tmp1 cannot change during the 80-frame
                    // delay that follows, so it stays aligned with the head.
                    laserVariables.mother = gameObjectVariables;
                    laserVariables.motherOffsetX = (int)(foot.getWidth() * 1.5f) - 78;
                    laserVariables.motherOffsetY = -(int)(numberOfCylinders * gameObjectVariables.tmp1) - foot.getHeight() - 102;

                    laserVariables.x = gameObjectVariables.x + laserVariables.motherOffsetX;
                    laserVariables.y = gameObjectVariables.y + laserVariables.motherOffsetY;

                    gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, laserVariables);
                }
            }
            else
            {
                gameObjectVariables.tmp2--;
            }
        }
    }
}
