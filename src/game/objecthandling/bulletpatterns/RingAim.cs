/*
 * Bullet pattern that fires a ring of arrow bullets around the pattern's centre once every 60
 * updates while time lies strictly between startTime and endTime. Each bullet is aimed at the
 * player from its own ring position, so the ring converges rather than flying outward. init zeroes
 * the clock and scales endTime by the difficulty factor. The same bulletVariables object is
 * refilled for every bullet before each addEnemyBullet call.
 */
namespace com.welsavio.engine.game.objecthandling.bulletpatterns
{
	public class RingAim : BulletPattern
	{
		private GameObjectVariables bulletVariables;
		private GameObjectVariables mainPlayerVariables;
		public RingAim()
		{
			this.bulletVariables = new GameObjectVariables();
		}

		public void init(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection)
		{
			patternVariables.time = 0;
			patternVariables.endTime = (int)(patternVariables.endTime * GameDifficultyParameters.bulletPatternEnd);
		}

		private void shoot(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection, GameObjectVariables motherVariables)
		{
			gameObjectCreator.getSounds().enemyFire2.play(0, 0, 50);
			for (int xx = 0; xx < patternVariables.numBullets; xx++)
			{
				// Angles use integer division; for 8 bullets the angles are 0, 45, ..., 315, each
				// ringSize from the centre, and a count of zero fires nothing.
				patternVariables.vectorUtil.rotate(patternVariables.ringSize, 0, xx * 360 / patternVariables.numBullets);
				bulletVariables.x = patternVariables.x + patternVariables.vectorUtil.tmpVectorX;
				bulletVariables.y = patternVariables.y + patternVariables.vectorUtil.tmpVectorY;
				bulletVariables.speed = 9;
				// The player's position is read for each bullet, and the angle is then taken from
				// that bullet's spawn point.
				this.mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
				bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;
				bulletVariables.facing = (int)bulletVariables.direction;
				gameObjectCreator.addEnemyBullet(motherVariables, gameObjectCollection.enemyBulletArrow, bulletVariables);
			}
		}

		public void update(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection, GameObjectVariables motherVariables)
		{
			patternVariables.time++;
			if (patternVariables.time > patternVariables.startTime && patternVariables.time < patternVariables.endTime)
			{
				// With startTime 0, the first volley fires at time 60, then at 120 and so on, as
				// long as each is below endTime.
				if (patternVariables.time % 60 == 0)
					shoot(patternVariables, gameObjectCreator, gameObjectCollection, motherVariables);
			}
		}
	}
}
