/*
 * Drives an enemy made of a fixed top piece and a centre piece swinging below it on a chain, which
 * fires a fat laser from the swinging end on a timer. update moves the end along two sine waves
 * and stores its offset from the anchor in tmp1 and tmp2. Drawing, the button position, the laser
 * offset and the death explosions all read those two values. The laser is added as a child bullet
 * of this object, and childUpdate keeps its offset pinned to the moving end.
 */
using System;
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.audio;

namespace com.welsavio.engine.game.objecthandling.enemies.construct
{
    public class ChainedSatelite : GameObject
    {
        private ImageAdapter center;
        private ImageAdapter chain;
        private ImageAdapter top;
        private GameObjectCollection gameObjectCollection;
        private GameObjectVariables bulletVariables;
        private GameObjectVariables laserBulletVariable;
        /// <summary>
        /// Scratch values reused for both death explosions.
        /// </summary>
        private GameObjectVariables explosionInit = new GameObjectVariables();

        public ChainedSatelite(ImageAdapter center, ImageAdapter chain, ImageAdapter top, GameObjectCollection gameObjectCollection)
        {
            this.gameObjectCollection = gameObjectCollection;
            this.center = center;
            this.chain = chain;
            this.top = top;
            bulletVariables = new GameObjectVariables();
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            float x;
            float y;
            int numLinks = 24;
            for (int linkCounter = 0; linkCounter < numLinks; linkCounter++)
            {
                // Links sit at k/24 of the way from the anchor to the end, for k from 0 to 23, so
                // the chain starts at the anchor and stops one link short of the centre piece.
                x = gameObjectVariables.x + (gameObjectVariables.tmp1 * linkCounter) / numLinks;
                y = gameObjectVariables.y + (gameObjectVariables.tmp2 * linkCounter) / numLinks;
                chain.draw((int)x, (int)y, 0, 255, 10, 10);
            }
            // The centre piece is drawn at the end point, turned by facing about its own middle;
            // the top piece hangs from its top-centre on (x, y).
            center.draw((int)gameObjectVariables.x + (int)gameObjectVariables.tmp1, (int)gameObjectVariables.y + (int)gameObjectVariables.tmp2, gameObjectVariables.facing, 255, center.getWidth() >> 1, center.getHeight() >> 1);
            top.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, top.getWidth() / 2, 0);
        }

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
            gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // sin takes degrees through the math adapter. With tmp3 climbing 1 per frame, the end
            // swings ±50 horizontally over 360 frames; with tmp4 climbing 1.5, it moves between
            // 200 and 400 below the anchor every 240 frames. The offsets are computed before the
            // angles advance, so the first frame puts the end at (0, 300).
            gameObjectVariables.tmp1 = Main.math.sin(gameObjectVariables.tmp3) * 50f;
            gameObjectVariables.tmp2 = 300f + Main.math.sin(gameObjectVariables.tmp4) * 100f;
            gameObjectVariables.tmp3 = gameObjectVariables.tmp3 + 1f;
            gameObjectVariables.tmp4 = gameObjectVariables.tmp4 + 1.5f;
            gameObjectVariables.tmp5 = gameObjectVariables.tmp5 + 1f;
            // tmp5 counts frames to the next shot. init does not set it, so the first shot depends
            // on its starting value. Each shot resets it to -50, giving one laser every 120
            // frames.
            if (gameObjectVariables.tmp5 == 70)
            {
                bulletVariables.speed = 5;
                bulletVariables.direction = 0;
                bulletVariables.mother = gameObjectVariables;
                // The laser starts 80 left of the swinging end; childUpdate recomputes the same
                // offsets every frame so the laser follows the end.
                bulletVariables.motherOffsetX = (int)gameObjectVariables.tmp1 - 80;
                bulletVariables.motherOffsetY = (int)gameObjectVariables.tmp2;
                bulletVariables.x = gameObjectVariables.x + bulletVariables.motherOffsetX;
                bulletVariables.y = gameObjectVariables.y + bulletVariables.motherOffsetY;
                gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);
                gameObjectVariables.tmp5 = -50f;
            }
        }

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
            // The button sits 56 right of the swinging end, with tmp1 truncated before adding.
            return gameObjectVariables.x + ((int)gameObjectVariables.tmp1 + 56);
        }

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
            return gameObjectVariables.y + gameObjectVariables.tmp2;
        }

        public Boolean hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // Only checks whether the counter has run out. Once hitsLeft is at or below zero, it
            // places explosions at the anchor and at the swinging end and returns true.
            if (gameObjectVariables.hitsLeft <= 0)
            {
                explosionInit.x = gameObjectVariables.x;
                explosionInit.y = gameObjectVariables.y;
                gameObjectCreator.createStandardExplosion(explosionInit);
                explosionInit.x = gameObjectVariables.x + gameObjectVariables.tmp1;
                explosionInit.y = gameObjectVariables.y + gameObjectVariables.tmp2;
                gameObjectCreator.createStandardExplosion(explosionInit);
                return true;
            }
            return false;
        }

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.tmp3 = 0f;
            gameObjectVariables.tmp4 = 0f;
            // Starting counter of 210; tmp3 and tmp4 restart at 0 so the swing begins from phase
            // 0.
            gameObjectVariables.hitsLeft = 210f;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
            childVariables.motherOffsetX = (int)motherVariables.tmp1 - 80;
            childVariables.motherOffsetY = (int)motherVariables.tmp2;
        }
    }

}
