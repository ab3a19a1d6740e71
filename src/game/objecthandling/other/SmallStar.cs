/*
 * A small collectible worth 1 star that homes in on the main player. While the player is alive,
 * each update re-aims it at the player and adds 1 to its speed, up to 20. It spins 2 per tick the
 * other way, moves, and is collected within 64 pixels of the player, reporting 1 with the button
 * that created it. It has no button and cannot be hit.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.other
{
    public class SmallStar : GameObject
    {

        private ImageAdapter star;

        public SmallStar(ImageAdapter star)
        {
            this.star = star;
        }

        public void draw(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            star.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, star.getWidth() >> 1, star.getHeight() >> 1);
        }

        public void drawButton(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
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
            return false;
        }

        public void init(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables, com.welsavio.engine.game.objecthandling.GameObjectCreator gameObjectCreator)
        {
            // Speed starts at 0, so the star reaches its cap of 20 after 20 live-player ticks.
            gameObjectVariables.speed = 0;
            gameObjectVariables.direction = 0;
            gameObjectVariables.facing = 0;
        }

        public void update(com.welsavio.engine.game.objecthandling.GameObjectCreator gameObjectCreator, com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            // While the player is dead, direction and speed are left as they were, so the star
            // keeps drifting along its last heading.
            if (!gameObjectCreator.isPlayerDead())
            {
                // The angle from atan2 is cast to int before negating, so direction is always a
                // whole number.
                gameObjectVariables.direction = -(int)Main.math.atan2(gameObjectVariables.x - gameObjectCreator.getMainPlayerVariables(true).x, gameObjectVariables.y - gameObjectCreator.getMainPlayerVariables(true).y) - 90;
                gameObjectVariables.speed++;
                if (gameObjectVariables.speed > 20)
                {
                    gameObjectVariables.speed = 20;
                }
            }
            gameObjectVariables.facing -= 2;

            gameObjectVariables.moveWithSpeedAndDirection();


            // The test runs after moving, so collection uses the new position.
            if (gameObjectVariables.distanceTo(gameObjectCreator.getMainPlayerVariables(true).x, gameObjectCreator.getMainPlayerVariables(true).y) <= 64 && !gameObjectCreator.isPlayerDead())
            {
                gameObjectVariables.gameObject = null;
                gameObjectCreator.reportStarsCollected(1, gameObjectVariables.createdByButton);
            }
        }

        public void childUpdate(com.welsavio.engine.game.objecthandling.GameObjectCreator gameObjectCreator, com.welsavio.engine.game.objecthandling.GameObjectVariables childVariables, com.welsavio.engine.game.objecthandling.GameObjectVariables motherVariables)
        {
        }
    }
}
