/*
 * A drone that trails the main player and has no collision or button. When it is more than 250
 * away, as measured by vectorUtil.vectorLen, it points at the player and gains 0.15 speed per
 * frame until speed reaches 10. Within 250 it loses 0.15 per frame, and a speed that dips below 0
 * is set back to 0 on the next frame. It moves every frame with whatever speed and direction it
 * has. For example, slowing from 10 to a stop takes about 67 frames, so it keeps gliding well
 * inside the 250 radius.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.main
{
    public class DroneBulletMagnet : GameObject
    {
        private ImageAdapter image;
        /// <summary>
        /// The player's x and y are read straight from this reference on every update.
        /// </summary>
        private MainPlayer mainPlayer;
        private GameObjectVariables bulletVariables;

        public DroneBulletMagnet(ImageAdapter image, MainPlayer mainPlayer)
        {
            this.image = image;
            this.mainPlayer = mainPlayer;
            bulletVariables = new GameObjectVariables();
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            image.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, image.getWidth() >> 1, image.getHeight() >> 1);
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
        }

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            return 0;
        }

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            return 0;
        }

        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            return false;
        }

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.speed = 0;
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            if (gameObjectVariables.vectorUtil.vectorLen(mainPlayer.x, mainPlayer.y, gameObjectVariables.x, gameObjectVariables.y) > 250)
            {
                // Same aiming formula as SerialAim; the result is cut to a whole number before the
                // offset is applied.
                gameObjectVariables.direction = -(int)Main.math.atan2(gameObjectVariables.x - mainPlayer.x, gameObjectVariables.y - mainPlayer.y) - 90;
                if (gameObjectVariables.speed < 10)
                {
                    gameObjectVariables.speed += 0.15f;
                }
            }
            else if (gameObjectVariables.speed > 0)
            {
                gameObjectVariables.speed -= 0.15f;
            }
            else if (gameObjectVariables.speed < 0)
            {
                gameObjectVariables.speed = 0;
            }

            gameObjectVariables.moveWithSpeedAndDirection();
        }
    }
}
