/*
 * A collectible worth VALUE stars that drifts at speed 3 in direction 180 while spinning 3 per
 * tick. It is collected when within 2.25 star widths of the main player while the player is alive,
 * which reports VALUE together with the button that created it. It is also removed once outside
 * the screen by a margin of four star widths. It has no button, and hit always returns false.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.other
{
    public class BonusStar : GameObject
    {
        public const int VALUE = 15;
        private ImageAdapter star;

        public BonusStar(ImageAdapter star)
        {
            this.star = star;
        }

        public void draw(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            int alpha = 31;
            // Eight copies are drawn 5 apart in rotation with alpha 31, 63, up to 255 (31 + 7 ×
            // 32), so the last and most opaque copy is turned furthest.
            for(int i = 0;i<8;i++)
            {
                star.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing + i * 5, alpha, star.getWidth() >> 1, star.getHeight() >> 1, 255, 255, 255, 3.5f);
                alpha += 32;
            }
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
            gameObjectVariables.speed = 3;
            gameObjectVariables.facing = 0;
            gameObjectVariables.direction = 180;
            gameObjectVariables.button = null;
        }

        public void update(com.welsavio.engine.game.objecthandling.GameObjectCreator gameObjectCreator, com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.facing += 3;

            if (gameObjectVariables.distanceTo(gameObjectCreator.getMainPlayerVariables(true).x, gameObjectCreator.getMainPlayerVariables(true).y) <= star.getWidth()*2.25f && !gameObjectCreator.isPlayerDead())
            {
                // Clearing gameObject removes the star; the rest of this update still runs.
                gameObjectVariables.gameObject = null;
                gameObjectCreator.reportStarsCollected(VALUE,gameObjectVariables.createdByButton);
            }

            gameObjectVariables.moveWithSpeedAndDirection();

            if (gameObjectVariables.outSideScreen(star.getWidth() * 4))
            {
                gameObjectVariables.gameObject = null;
            }
        }

        public void childUpdate(com.welsavio.engine.game.objecthandling.GameObjectCreator gameObjectCreator, com.welsavio.engine.game.objecthandling.GameObjectVariables childVariables, com.welsavio.engine.game.objecthandling.GameObjectVariables motherVariables)
        {
        }
    }
}
