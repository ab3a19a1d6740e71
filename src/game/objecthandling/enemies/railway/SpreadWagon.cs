/*
 * A train wagon enemy built from a left end, a right end and a centre body, with four spinning
 * sprites drawn along its bottom. update raises okToAddnextEnemy once the wagon has moved far
 * enough left, and RailWayObjectAdder.timeToUpdate reads that flag to release the next slot. While
 * the wagon still has its button, it fires a seven-bullet ring every 20 ticks inside a time
 * window. hit destroys the button rather than the wagon: it sets off two explosions, clears the
 * button, neutralizes the wagon's bullets and so ends further firing.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.railway
{
    using com.welsavio.engine.adapters;
    using com.welsavio.engine.game.objecthandling;
    using com.welsavio.engine.game.shmup;

    public class SpreadWagon : GameObject
    {
        ImageAdapter image;
        ImageAdapter left;
        ImageAdapter right;
        GameObjectCollection gameObjectCollection;
        GameObjectVariables bulletVariables;
        GameObjectVariables mainPlayerVariables;
        /// <summary>
        /// Horizontal extent used for spawn pacing and, with the right end added, as the object's
        /// width.
        /// </summary>
        int wagonWidth;

        ImageAdapter nav;
        /// <summary>
        /// Shared rotation for all four spinning sprites, advanced 16 degrees on each draw.
        /// </summary>
        int navRot;

        GameObjectVariables explosionInit = new GameObjectVariables();
        public SpreadWagon(ImageAdapter nav, ImageAdapter left, ImageAdapter right, ImageAdapter image, GameObjectCollection gameObjectCollection)
        {
            this.nav = nav;
            this.gameObjectCollection = gameObjectCollection;
            this.image = image;
            this.left = left;
            this.right = right;
            this.bulletVariables = new GameObjectVariables();
            // With a 200-pixel end and a 300-pixel body this gives 400 + 300 - 184 = 516.
            wagonWidth = (left.getWidth() * 2) + image.getWidth() - 144 - 40;
        }
        public void draw(GameObjectVariables gameObjectVariables)
        {
            // The ends use their bottom edge as origin, so y is the wagon's bottom line. The body
            // is drawn 162 pixels above y, and each end overlaps it by 16 pixels on its side.
            left.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 0, left.getHeight());
            right.draw((int)gameObjectVariables.x + image.getWidth() + left.getWidth() - 32, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 0, right.getHeight());
            image.draw((int)gameObjectVariables.x + left.getWidth() - 16, (int)gameObjectVariables.y - 162, gameObjectVariables.facing, 255, 0, 0);
            drawleftNavs((int)gameObjectVariables.x, (int)gameObjectVariables.y);
            drawRightNavs((int)gameObjectVariables.x + image.getWidth() + left.getWidth() - 32, (int)gameObjectVariables.y);
        }
        public void drawleftNavs(int x, int y)
        {
            // Advanced only here, so drawRightNavs must run after drawleftNavs in the same frame
            // to use the same angle.
            navRot += 16;
            nav.draw(x + 65, y - 44, navRot, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
            nav.draw(x + 169, y - 44, navRot - 30, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
        }
        public void drawRightNavs(int x, int y)
        {
            nav.draw(x + 70, y - 44, navRot - 30, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
            nav.draw(x + 173, y - 44, navRot, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
        }
        public void drawButton(GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }
        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // With wagonWidth 516, the next slot is released once x drops below 764.
            if (gameObjectVariables.x < 1280 - wagonWidth)
            {
                gameObjectVariables.okToAddnextEnemy = true;
            }
            else
            {
                gameObjectVariables.okToAddnextEnemy = false;
            }
            // A destroyed button ends firing, but the pacing flag above keeps updating.
            if (gameObjectVariables.button == null)
            {
                return;
            }
            gameObjectVariables.tmp1++;
            // Fires only on ticks 60 to 250, and only on every 20th of those: ticks 60, 80 up to
            // 240, which makes ten volleys.
            if (gameObjectVariables.tmp1 < (60) || gameObjectVariables.tmp1 > (250))
            {
                return;
            }
            if (gameObjectVariables.tmp1 % 20 != 0)
            {
                return;
            }
            //shoot!
            bulletVariables.x = getButtonX(gameObjectVariables);
            bulletVariables.y = getButtonY(gameObjectVariables);
            // All seven bullets leave from the button with the same speed and tmp2; only the
            // direction changes: -90, -180, 90, then ±135 and ±155.
            bulletVariables.speed = 7.0f;
            bulletVariables.direction = -90.0f;
            bulletVariables.tmp2 = 1;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
            bulletVariables.direction = -180.0f;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
            bulletVariables.direction = 90;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
            bulletVariables.direction = -135;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
            bulletVariables.direction = 135;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
            bulletVariables.direction = -155;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
            bulletVariables.direction = 155;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
        }
        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            // The button sits 98 pixels right of and 83 pixels below the body's top-left corner.
            return 98.0f + gameObjectVariables.x + left.getWidth() - 16;

        }
        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            return 83.0f + gameObjectVariables.y - 162;
        }
        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // Destroys only the button. Returns false in every case, so hit never reports the
            // wagon itself as finished.
            if (gameObjectVariables.hitsLeft <= 0.0f)
            {
                explosionInit.x = getButtonX(gameObjectVariables);
                explosionInit.y = getButtonY(gameObjectVariables);
                gameObjectCreator.createStandardExplosion(explosionInit);
                explosionInit.x = getButtonX(gameObjectVariables) - 24;
                explosionInit.y = getButtonY(gameObjectVariables) + 32;
                gameObjectCreator.createStandardExplosion(explosionInit);
                gameObjectVariables.button = null;
                gameObjectCreator.neutralizeBullets(gameObjectVariables);

            }
            return false;
        }
        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            // 250 hit points; resetting tmp1 restarts the firing window.
            gameObjectVariables.hitsLeft = 250.0f;
            gameObjectVariables.tmp1 = 0;
            gameObjectVariables.width = wagonWidth + right.getWidth();
        }
        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }
}
