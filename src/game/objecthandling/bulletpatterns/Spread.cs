/*
 * Fires fans of enemy bullets on a timer. init scales a pattern's end time and bullet count by
 * difficulty. Each update advances the pattern's clock and, every 20 ticks inside its active
 * window, emits one fan centred on ringStartDirection. All timing and shape state lives in the
 * BulletPatternVariables passed in, so one Spread can drive many patterns; its own bulletVariables
 * is scratch reused for every bullet.
 */
using com.welsavio.engine.game.objecthandling;

namespace com.welsavio.engine.game.objecthandling.bulletpatterns
{
    public class Spread : BulletPattern
    {
        private GameObjectVariables bulletVariables;

        public Spread()
        {
            bulletVariables = new GameObjectVariables();
        }

        public void init(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection)
        {
            // init changes the variables in place, so calling it twice on the same object scales
            // endTime and numBullets twice. The casts truncate; for example, 16 bullets at a
            // factor of 0.7 give 11.
            patternVariables.time = 0;
            patternVariables.endTime = (int)(patternVariables.endTime * GameDifficultyParameters.bulletPatternEnd);
            patternVariables.numBullets = (int)(patternVariables.numBullets * GameDifficultyParameters.numBullets);
        }

        private void shoot(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection, GameObjectVariables motherVariables)
        {
            gameObjectCreator.getSounds().enemyFire2.play(0, 0, 50);
            // The fan starts half a ring above ringStartDirection and steps down by ringSize/(n-1),
            // so it is centred on it. With numBullets = 1 the step divides by zero; the integer
            // division leaves a float result, so an infinite or NaN step follows.
            bulletVariables.direction = patternVariables.ringStartDirection + patternVariables.ringSize / 2;
            bulletVariables.x = patternVariables.x;
            bulletVariables.y = patternVariables.y;
            // Speed and tmp2 are the same for every bullet in the fan; only direction changes
            // between adds.
            bulletVariables.speed = 2;
            bulletVariables.tmp2 = 2;
            for ( int bulletCounter = 0; bulletCounter < patternVariables.numBullets; bulletCounter++)
            {
                gameObjectCreator.addEnemyBullet(motherVariables, gameObjectCollection.enemyBulletDoubleDark, bulletVariables);
                // With ringSize 70 and 8 bullets, the fan runs 35, 25, 15, 5, -5, -15, -25, -35
                // relative to ringStartDirection.
                bulletVariables.direction -= patternVariables.ringSize / (patternVariables.numBullets - 1);
            }
        }

        public void update(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection, GameObjectVariables motherVariables)
        {
            // The clock advances before the test, so fans fire where time is a multiple of 20
            // strictly between startTime and endTime. With 100 and 300 that is 120, 140, up to
            // 280: nine fans.
            patternVariables.time++;
            if ((patternVariables.time <= patternVariables.startTime) || (patternVariables.time >= patternVariables.endTime))
                return;
            if (patternVariables.time % 20 == 0)
                shoot(patternVariables, gameObjectCreator, gameObjectCollection, motherVariables);
        }
    }

}
