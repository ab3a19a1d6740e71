/*
 * A stationary turret that keeps its barrel aimed at the main player and fires on a tick counter.
 * Each tick, update recomputes the aim and advances the counter in tmp1. Every 10th tick it shoots
 * a fast arrow, and every 20th tick, while Popcorn.popcornShouldFire is set, it also fires a pair
 * of slower bullets 5 degrees either side. draw uses the facing that update stores, and hit spawns
 * an explosion once the hit points run out.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.forest
{
    using com.welsavio.engine.adapters;
    using com.welsavio.engine.game.objecthandling;

    public class CannonTop : GameObject
    {
        GameObjectVariables mainPlayerVariables;
        ImageAdapter cbase;
        ImageAdapter pipe;
        int buttonYOffset;
        GameObjectCollection gameObjectCollection;
        GameObjectVariables bulletVariables;

        /// <summary>
        /// Reused scratch values for spawned explosions, filled just before each create call.
        /// </summary>
        GameObjectVariables explosionInit = new GameObjectVariables();
        public CannonTop(int buttonYOffset, ImageAdapter cbase, ImageAdapter pipe, GameObjectCollection gameObjectCollection)
        {
            this.gameObjectCollection = gameObjectCollection;
            this.cbase = cbase;
            this.pipe = pipe;
            this.buttonYOffset = buttonYOffset;
            bulletVariables = new GameObjectVariables();
        }
        public void draw(GameObjectVariables gameObjectVariables)
        {

            // The barrel is drawn first, so the base is painted over it. The barrel turns about
            // the middle of its top edge, 8 pixels above the base's bottom, and the base is
            // centred on x.
            pipe.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y + cbase.getHeight() - 8, gameObjectVariables.facing, 255, pipe.getWidth() / 2, 0);
            cbase.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0.0f, 255, cbase.getWidth() / 2, 0);

        }
        public void drawButton(GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }
        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            float x = gameObjectVariables.x;
            float y = gameObjectVariables.y + cbase.getHeight() - 8;
            mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
            // Angle from the turret's pivot towards the player, stored in facing, which draw
            // treats as degrees.
            gameObjectVariables.facing = (int)(-Main.math.atan2(x - mainPlayerVariables.x, y - mainPlayerVariables.y)) - 180;
            // Muzzle point: the barrel's length less 8, rotated to the facing and added to the
            // pivot.
            gameObjectVariables.vectorUtil.rotate(0, pipe.getHeight() - 8, gameObjectVariables.facing);
            x = gameObjectVariables.vectorUtil.tmpVectorX + x;
            y = gameObjectVariables.vectorUtil.tmpVectorY + y;
            gameObjectVariables.tmp1++;
            if (gameObjectVariables.tmp1 % 10 != 0)
            {
                return;
            }
            // Every field a shot reads is set again here, because the double shot below changes
            // speed and tmp2 on the same scratch object.
            bulletVariables.x = x;
            bulletVariables.y = y;
            bulletVariables.speed = 9.0f;
            bulletVariables.direction = gameObjectVariables.facing + 90;
            bulletVariables.facing = (int)bulletVariables.direction;
            bulletVariables.tmp2 = 0;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletArrow, bulletVariables);
            // Ticks 20, 40, 60 and so on also get the pair, on top of that tick's arrow.
            if (gameObjectVariables.tmp1 % (20) != 0)
            {
                return;
            }
            if (!Popcorn.popcornShouldFire)
            {
                return;
            }
            gameObjectCreator.getSounds().enemyFire2.play(0, 0, 50);
            bulletVariables.tmp2 = -5;
            bulletVariables.speed = 6.0f;
            bulletVariables.direction = gameObjectVariables.facing + 90 - 5;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
            bulletVariables.direction = gameObjectVariables.facing + 90 + 5;
            gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
        }
        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.x;

        }
        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.y + buttonYOffset;
        }
        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // Returns true once hitsLeft is zero or below, after an explosion at the turret's
            // position; false leaves it alive.
            if (gameObjectVariables.hitsLeft <= 0.0f)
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
            // Starts with 80 hit points.
            gameObjectVariables.hitsLeft = 80.0f;
        }
        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }
}
