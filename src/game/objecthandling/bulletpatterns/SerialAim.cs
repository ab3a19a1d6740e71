/*
 * Fires a stream of enemy arrow bullets from the pattern's position toward the main player. A
 * bullet goes out every second frame while the frame counter is between startTime and endTime, and
 * each one is a little faster and turned a little further off the aim line than the one before, so
 * the stream sweeps. init must run first: it resets the counter and scales endTime by
 * GameDifficultyParameters.bulletPatternEnd. After that, update is called once per frame. Each
 * shot overwrites the same bulletVariables instance.
 */
namespace com.welsavio.engine.game.objecthandling.bulletpatterns
{
    public class SerialAim : BulletPattern
    {
        private GameObjectVariables bulletVariables;
        private GameObjectVariables mainPlayerVariables;

        public SerialAim()
        {
            bulletVariables = new GameObjectVariables();
        }

        public void init(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection)
        {
            patternVariables.time = 0;
            // Scales endTime in place, so calling init twice on the same variables scales it
            // twice.
            patternVariables.endTime = (int)(patternVariables.endTime * GameDifficultyParameters.bulletPatternEnd);
        }

        private void shoot(float spdAndDir, BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection, GameObjectVariables motherVariables)
        {
            bulletVariables.x = patternVariables.x;
            bulletVariables.y = patternVariables.y;
            // spdAndDir is the number of frames since startTime divided by 6. For example, 12
            // frames in gives 2, so that bullet has speed 8 and turns 2 further from the aim line.
            bulletVariables.speed = 6 + spdAndDir;
            mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
            // The atan2 term with the -90 offset points from the pattern toward the main player,
            // the same formula DroneBulletMagnet uses to chase the player.
            bulletVariables.direction =
                -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x,
                bulletVariables.y - mainPlayerVariables.y) - 90 - spdAndDir;
            bulletVariables.facing = (int)bulletVariables.direction;
            gameObjectCreator.addEnemyBullet(motherVariables, gameObjectCollection.enemyBulletArrow, bulletVariables);
        }

        public void update(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection, GameObjectVariables motherVariables)
        {
            patternVariables.time++;
            // The counter goes up before the check, so the first update sees time 1. Frames
            // outside [startTime, endTime] do nothing.
            if (patternVariables.time < patternVariables.startTime || patternVariables.time > patternVariables.endTime)
            {
                return;
            }
            if (patternVariables.time == patternVariables.startTime)
            {
                gameObjectCreator.getSounds().enemyFire3.play(0, 0, 50);
            }
            // Fires only on even frames, so the startTime frame itself fires only when startTime
            // is even.
            if (patternVariables.time % 2 == 0)
            {
                shoot(((float)(patternVariables.time - patternVariables.startTime) / 6), patternVariables, gameObjectCreator, gameObjectCollection, motherVariables);
            }
        }
    }
}
