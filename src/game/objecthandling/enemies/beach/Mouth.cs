/*
 * An enemy whose upper and lower images move apart and back over a fixed middle image while it
 * fires the shared spread bullet pattern from its centre. tmp1 is the current opening and tmp2 is
 * the step added to it each frame. init sets 200 hits, gives the pattern 19 bullets over a
 * 180-degree ring starting at -180 with a 30..90 window, and calls the pattern's init. After that,
 * update is called each frame: it moves the opening and advances the pattern. The button is drawn
 * inside draw, and drawButton does nothing.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.beach
{
    public class Mouth : GameObject
    {
        private ImageAdapter upper;
        private ImageAdapter lower;
        private ImageAdapter mid;
        private GameObjectCollection gameObjectCollection;
        /// <summary>
        /// Reused for the single explosion created when hit finds no hits left.
        /// </summary>
        private GameObjectVariables explosionInit = new GameObjectVariables();

        public Mouth(ImageAdapter mid, ImageAdapter upper, ImageAdapter lower, GameObjectCollection gameObjectCollection)
        {
            this.gameObjectCollection = gameObjectCollection;
            this.upper = upper;
            this.lower = lower;
            this.mid = mid;
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            mid.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 34, 30);
            // The upper half's last argument grows with tmp1 and the lower half's shrinks with it,
            // so the two halves get opposite offsets as tmp1 changes.
            upper.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 156, upper.getHeight() + (int)gameObjectVariables.tmp1);
            lower.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 156, (int)(-gameObjectVariables.tmp1));
            // The button is drawn here at the centre, which is why drawButton is empty.
            gameObjectVariables.button.draw(gameObjectVariables, (int)gameObjectVariables.x, (int)gameObjectVariables.y);
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // With tmp2 at 0.5 from init, tmp1 lands exactly on 30 after 60 steps from 0. The sign
            // then flips and tmp1 falls back to 0, so it swings in a 120-frame cycle.
            gameObjectVariables.tmp1 += gameObjectVariables.tmp2;
            if (gameObjectVariables.tmp1 <= 0 || gameObjectVariables.tmp1 >= 30)
            {
                gameObjectVariables.tmp2 *= -1;
            }

            // The pattern origin is copied every frame, so bullets leave from wherever the mouth
            // currently is.
            gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
            gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
            gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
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
            // Only reads hitsLeft and never lowers it. It returns true, after creating one
            // standard explosion at the centre, once the count is at or below 0.
            if(gameObjectVariables.hitsLeft <= 0)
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
            gameObjectVariables.hitsLeft = 200;
            gameObjectVariables.tmp2 = 0.5f;

            gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
            gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
            // The spread pattern's init runs after these are set, so it sees this ring and window.
            gameObjectVariables.bulletPatternVariables.numBullets = 19;
            gameObjectVariables.bulletPatternVariables.ringSize = 180;
            gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
            gameObjectVariables.bulletPatternVariables.startTime = 30;
            gameObjectVariables.bulletPatternVariables.endTime = 90;

            gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }
}
