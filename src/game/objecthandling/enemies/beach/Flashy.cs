/*
 * An enemy that draws a single image at its position and shoots half-moon bullets aimed at the
 * main player. Shooting is timed by the per-object counter tmp2, which update advances by one on
 * each call: a shot fires only on ticks divisible by 11 between tick 40 and 80 times
 * GameDifficultyParameters.bulletPatternEnd. init gives it 50 hits, and hit turns a spent object
 * into a standard explosion. The bullet and explosion setup objects are fields of the Flashy
 * instance, so every object it serves reuses them.
 */
using com.welsavio.engine.adapters;
namespace com.welsavio.engine.game.objecthandling.enemies.beach
{
    public class Flashy : GameObject
    {
        private ImageAdapter image;
        private GameObjectCollection gameObjectCollection;
        /// <summary>
        /// Scratch settings refilled before each shot; the same instance is handed to
        /// addEnemyBullet every time.
        /// </summary>
        private GameObjectVariables bulletVariables;
        private GameObjectVariables mainPlayerVariables;
        private GameObjectVariables explosionInit = new GameObjectVariables();


        public Flashy(ImageAdapter image, GameObjectCollection gameObjectCollection)
        {
            this.gameObjectCollection = gameObjectCollection;
            this.image = image;
            this.bulletVariables = new GameObjectVariables();
        }


        public void draw(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            image.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 55, 42);
        }

        public void drawButton(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.tmp2++;
            if (gameObjectVariables.tmp2 < 40 || gameObjectVariables.tmp2 > 80 * GameDifficultyParameters.bulletPatternEnd)
            {
                return;
            }
            // Within the window, shots land on multiples of 11: the first at tick 44, then 55, 66
            // and so on.
            if (gameObjectVariables.tmp2 % 11 != 0)
            {
                return;
            }

            bulletVariables.x = gameObjectVariables.x;
            bulletVariables.y = gameObjectVariables.y;
            bulletVariables.speed = 6;
            mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
            // Direction is recomputed from the offset between Flashy and the main player at the
            // moment of firing, so later shots follow the player's movement.
            bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;
            bulletVariables.tmp2 = -5;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);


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
            // Returns true only once hitsLeft is zero or below, after spawning the explosion at
            // the current position; otherwise it returns false.
            if (gameObjectVariables.hitsLeft <= 0)
            {
                explosionInit.x = gameObjectVariables.x;
                explosionInit.y = gameObjectVariables.y;
                gameObjectCreator.createStandardExplosion(explosionInit);
                return true;
            }
            return false;
        }
        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.hitsLeft = 50;

        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }
}
