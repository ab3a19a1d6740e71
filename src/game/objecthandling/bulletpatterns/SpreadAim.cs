/*
 * Fires fans of enemy bullets from the pattern's position, angled using the main player's
 * position. init rescales endTime and numBullets by difficulty. update then counts ticks and
 * shoots every 20 ticks strictly between startTime and endTime. One GameObjectVariables is reused
 * as the template for every bullet and is changed between addEnemyBullet calls.
 */
namespace com.welsavio.engine.game.objecthandling.bulletpatterns {
	public class SpreadAim : BulletPattern
	{
		private GameObjectVariables bulletVariables;
		private GameObjectVariables mainPlayerVariables;

		public SpreadAim() 
		{
			bulletVariables = new GameObjectVariables();
		}

		public void init(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection)
		{
			// These fields are multiplied in place, so each further init on the same variables
			// compounds the difficulty factors.
			patternVariables.time = 0;
			patternVariables.endTime = (int)(patternVariables.endTime * GameDifficultyParameters.bulletPatternEnd);
			patternVariables.numBullets = (int)(patternVariables.numBullets * GameDifficultyParameters.numBullets);
		}

		private void shoot(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator, GameObjectCollection gameObjectCollection,GameObjectVariables motherVariables)
		{
			gameObjectCreator.getSounds().enemyFire1.play(0, 0, 50);

			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables ();
			// The start direction comes from the offset between pattern and player, pushed half
			// the ring forward so the loop can step back across the whole ringSize. For example,
			// ringSize 60 with 4 bullets starts 30 past the aim line and steps 20 each time.
			bulletVariables.direction = -Main.math.atan2(patternVariables.x - mainPlayerVariables.x,
					patternVariables.y - mainPlayerVariables.y) - 90 + patternVariables.ringSize / 2f;

			bulletVariables.x = patternVariables.x;
			bulletVariables.y = patternVariables.y;
			bulletVariables.speed = 2f;
			bulletVariables.tmp2 = 2;

			for (int a = 0; a < patternVariables.numBullets; a++) 
			{
				gameObjectCreator.addEnemyBullet(motherVariables, gameObjectCollection.enemyBulletDoubleDark, bulletVariables);
				bulletVariables.direction -= patternVariables.ringSize / (patternVariables.numBullets - 1);
			}
		}

		public void update(BulletPatternVariables patternVariables, GameObjectCreator gameObjectCreator,
					GameObjectCollection gameObjectCollection,GameObjectVariables motherVariables)
		{
			patternVariables.time++;

			if ((patternVariables.time > patternVariables.startTime) && (patternVariables.time < patternVariables.endTime))
			{
				// Shoots on ticks divisible by 20 inside the window. For example, startTime 0 and
				// endTime 100 fire at 20, 40, 60 and 80.
				if (patternVariables.time % 20 == 0) 
				{
					shoot(patternVariables, gameObjectCreator, gameObjectCollection, motherVariables);
				}
			}
		}
	}
}
