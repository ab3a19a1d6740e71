/*
 * A homing bullet: each update it asks the creator for the closest enemy to its position, matched
 * by its letter, and turns 8 degrees toward that enemy's button point. It then moves by speed and
 * direction, and removes itself once more than 32 outside the screen. draw reads the tmp1 counter
 * that update increments to make the bullet blink. When hit finds no hits left, it spawns an
 * explosion at the bullet's position.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.main
{
    public class MainBulletSmall : GameObject
    {

        private ImageAdapter bullet;
        private ImageAdapter bulletBlink;
        private GameObjectVariables closestEnemyVariables;
        /// <summary>
        /// One instance is reused for every explosion this object spawns; only x and y are set
        /// before each addExplosion call.
        /// </summary>
        private GameObjectVariables explosionInit = new GameObjectVariables();

        public MainBulletSmall(ImageAdapter bullet, ImageAdapter bulletBlink)
        {
            this.bullet = bullet;
            this.bulletBlink = bulletBlink;
            this.closestEnemyVariables = new GameObjectVariables();
        }


        public void draw(GameObjectVariables gameObjectVariables)
        {

            // tmp1 counts updates, so every third frame (0, 3, 6, …) is drawn at 0.55 opacity and
            // the rest at 0.85, which makes the bullet blink.
            if (gameObjectVariables.tmp1 % 3 == 0)
            {
                bulletBlink.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255,
                    bulletBlink.getWidth() >> 1, bulletBlink.getHeight() >> 1, 255, 255, 255, 0.55f);
            }
            else
            {
                bulletBlink.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255,
                    bulletBlink.getWidth() >> 1, bulletBlink.getHeight() >> 1, 255, 255, 255, 0.85f);
            }
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {

        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {

            closestEnemyVariables = gameObjectCreator.getClosestEnemy(gameObjectVariables.x, gameObjectVariables.y, gameObjectVariables.letter);
            if (closestEnemyVariables != null)
            {
                // The target angle toward the enemy, put into the same angle scale that facing
                // uses; the int cast drops the fraction.
                int a = -(int)Main.math.atan2(gameObjectVariables.x - closestEnemyVariables.gameObject.getButtonX(closestEnemyVariables), gameObjectVariables.y - closestEnemyVariables.gameObject.getButtonY(closestEnemyVariables)) - 90;
                // Turns at most 8 degrees per update, or not at all when already aligned; facing
                // then takes the truncated direction.
                gameObjectVariables.direction += 8 * this.calculateRotationDirection(gameObjectVariables.facing, a);
                gameObjectVariables.facing = (int)gameObjectVariables.direction;
            }
            gameObjectVariables.moveWithSpeedAndDirection();

            if (gameObjectVariables.outSideScreen(32))
            {
                gameObjectCreator.removeMainBullet(gameObjectVariables.arrayIndex);
            }

            gameObjectVariables.tmp1++;
        }

        /// <summary>
        /// Returns the sign of the shortest turn: from 350 to 10, cwRot is 340, wrapped to -20, so
        /// it returns 1; from 10 to 350, -340 wraps to 20, so it returns -1.
        /// </summary>
        private float calculateRotationDirection(float fromRot, float toRot)
        {
            float cwRot = fromRot - toRot;
            if (cwRot >= 180) { cwRot -= 360; }
            if (cwRot < -180) { cwRot += 360; }
            if (cwRot > 0) 
            {
                return -1;
            } else if (cwRot < 0)
            {
                return 1;
            } else
            {
                return 0;
            }
        }

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.x;
        }

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.y;
        }
        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // Returns true only when hitsLeft is zero or below, after spawning explosion2 at the
            // bullet's position.
            if (gameObjectVariables.hitsLeft <= 0)
            {
                explosionInit.x = gameObjectVariables.x;
                explosionInit.y = gameObjectVariables.y;
                gameObjectCreator.addExplosion(gameObjectCreator.getObjectCollection().explosion2, explosionInit);
                return true;
            }
            return false;
        }

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.collisionSize.width = 12;
            gameObjectVariables.collisionSize.height = 12;
        }


        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {

        }

    }
}
