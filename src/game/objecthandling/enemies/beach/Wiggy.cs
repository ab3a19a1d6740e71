/*
 * An enemy that draws one image and fires a spread bullet pattern from its own position. init
 * stores the pattern settings in the object's bulletPatternVariables and starts
 * bulletPatternSpread, so it must run before update. Each update then moves the emitter onto Wiggy
 * and lets the pattern advance. The ring opens toward one side or the other depending on where
 * Wiggy is placed, and hit turns a spent object into a standard explosion.
 */
using com.welsavio.engine.adapters;
namespace com.welsavio.engine.game.objecthandling.enemies.beach
{
    public class Wiggy : GameObject
    {
        private ImageAdapter image;
        private GameObjectCollection gameObjectCollection;
        private GameObjectVariables explosionInit = new GameObjectVariables();


        public Wiggy(ImageAdapter image, GameObjectCollection gameObjectCollection)
        {
            this.gameObjectCollection = gameObjectCollection;
            this.image = image;
        }


        public void draw(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            image.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 177, 56);
        }

        public void drawButton(com.welsavio.engine.game.objecthandling.GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // The emitter is re-centred every tick so the pattern follows Wiggy if something else
            // moves it.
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
            // True only once hitsLeft is zero or below; the 150 hits come from init.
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
            gameObjectVariables.hitsLeft = 150;

            gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
            gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
            gameObjectVariables.bulletPatternVariables.numBullets = 9;
            gameObjectVariables.bulletPatternVariables.ringSize = 180;
            // Choice of side: a Wiggy placed at y 500 gets ringStartDirection -90 and keeps its
            // facing, while one at y 200 gets 90 and facing 180, turning its image around.
            if (gameObjectVariables.y > 360)
            {
                gameObjectVariables.bulletPatternVariables.ringStartDirection = -90;
                
            }
            else
            {
                gameObjectVariables.bulletPatternVariables.ringStartDirection = 90;
                gameObjectVariables.facing = 180;
            }
            // The pattern runs from time 20 to time 140.
            gameObjectVariables.bulletPatternVariables.startTime = 20;
            gameObjectVariables.bulletPatternVariables.endTime = 140 ;
            // Called after every pattern field is set, since init receives the whole
            // bulletPatternVariables.
            gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);

        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }
}
