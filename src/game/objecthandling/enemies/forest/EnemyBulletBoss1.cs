/*
 * Drives an indestructible chained projectile attached to a mother object. Its x and y are offsets
 * from the mother, and it is drawn and fires from their sum. Each frame, update swings the offset
 * by rotating a fixed vector through an angle that grows by tmp5, feeds the absolute position to
 * the shared ring-aim bullet pattern, and restarts that pattern every 800 frames. hit always
 * returns false and hitsLeft is refilled every frame, so only the mother's gameObject becoming
 * null ends it.
 */
using System;
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.audio;

namespace com.welsavio.engine.game.objecthandling.enemies.forest
{
    public class EnemyBulletBoss1 : GameObject
    {
        private ImageAdapter bulletImage0;
        private ImageAdapter bulletImage1;
        private ImageAdapter chain;
        private GameObjectCollection gameObjectCollection;

        public EnemyBulletBoss1(ImageAdapter bulletImage0, ImageAdapter bulletImage1, ImageAdapter chain, GameObjectCollection gameObjectCollection)
        {
            this.bulletImage0 = bulletImage0;
            this.bulletImage1 = bulletImage1;
            this.chain = chain;
            this.gameObjectCollection = gameObjectCollection;
        }

        public Boolean hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            return false;
        }

        public void draw(GameObjectVariables gameObjectVariables)
        {
            float x;
            float y;
            int numLinks = 8;
            for (int linkCounter = 0; linkCounter < numLinks; linkCounter++)
            {
                // Links run from the ball at k = 0 toward the point (tmp1, tmp2) relative to the
                // mother, which k = 8 would reach. Only k = 0 to 7 are drawn, so the chain stops
                // one link short of that point.
                x = gameObjectVariables.x + gameObjectVariables.mother.x - ((gameObjectVariables.x - gameObjectVariables.tmp1) * linkCounter) / numLinks;
                y = gameObjectVariables.y + gameObjectVariables.mother.y - ((gameObjectVariables.y - gameObjectVariables.tmp2) * linkCounter) / numLinks;
                chain.draw((int)x, (int)y, 0, 255, 10, 10);
            }
            // tmp3 counts frames, so the sprite alternates every 2 frames (0,1 → bulletImage0;
            // 2,3 → bulletImage1).
            if ((gameObjectVariables.tmp3 % 4) < 2)
            {
                this.bulletImage0.draw((int)gameObjectVariables.x + (int)gameObjectVariables.mother.x, (int)gameObjectVariables.y + (int)gameObjectVariables.mother.y, 0, 255, 44, 44);
            }
            else
            {
                this.bulletImage1.draw((int)gameObjectVariables.x + (int)gameObjectVariables.mother.x, (int)gameObjectVariables.y + (int)gameObjectVariables.mother.y, 0, 255, 44, 44);
            }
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

        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            // 9999 keeps it alive against hits; update also refills it every frame.
            gameObjectVariables.hitsLeft = 9999f;
            this.initBulletPatterns(gameObjectVariables, gameObjectCreator);
        }

        private void initBulletPatterns(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            // This origin is the offset alone; update replaces it with the absolute position
            // before the pattern fires.
            gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
            gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
            gameObjectVariables.bulletPatternVariables.numBullets = 16;
            gameObjectVariables.bulletPatternVariables.ringSize = 70;
            gameObjectVariables.bulletPatternVariables.startTime = 100;
            gameObjectVariables.bulletPatternVariables.endTime = 300;
            // The pattern object comes from the shared collection, while the timing and shape
            // values it is given live in this object's bulletPatternVariables.
            this.gameObjectCollection.bulletPatternRingAim.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, this.gameObjectCollection);
        }

        public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
            // Once the mother's gameObject is null, this object nulls its own the same way and
            // stops, so it ends together with its mother.
            if (gameObjectVariables.mother.gameObject == null)
            {
                gameObjectVariables.gameObject = null;
                return;
            }
            gameObjectVariables.hitsLeft = 9999f;
            gameObjectVariables.tmp3 = gameObjectVariables.tmp3 + 1f;
            // The pattern gets this frame's origin from last frame's offset, because x and y are
            // only recomputed below.
            gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x + gameObjectVariables.mother.x;
            gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y + gameObjectVariables.mother.y;
            this.gameObjectCollection.bulletPatternRingAim.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, this.gameObjectCollection, gameObjectVariables);
            // tmp5 is both the angle step per frame and a vertical shift of tmp5 * 20. For
            // example, tmp5 = 2 turns the vector by 2 each frame and lowers the path by 40. The
            // rotated (180, 0) vector is then shifted 260 to the left.
            gameObjectVariables.tmp4 = gameObjectVariables.tmp4 + gameObjectVariables.tmp5;
            gameObjectVariables.vectorUtil.rotate(180, 0, gameObjectVariables.tmp4);
            gameObjectVariables.x = gameObjectVariables.vectorUtil.tmpVectorX - 260;
            gameObjectVariables.y = gameObjectVariables.vectorUtil.tmpVectorY + gameObjectVariables.tmp5 * 20;
            // tmp3 counts frames, so the pattern is set up again every 800 frames by re-running
            // the same init that started it at creation.
            if ((gameObjectVariables.tmp3 % 800) == 0)
            {
                this.initBulletPatterns(gameObjectVariables, gameObjectCreator);
            }
        }

        public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
        {
        }
    }

}
