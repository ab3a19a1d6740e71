/*
 * Rotating enemy with a centre piece and two arms. For the first 49 updates it does nothing. At 50
 * it plays its fire sound, and from then on it spins 2 degrees per update while tmp2, the gap
 * between the centre and each arm, grows by 4. Once the gap is capped at half the centre width,
 * every fourth update fires one player-aimed arrow from each arm tip. When hit finds no hits left,
 * it spawns three silent explosions, one at the centre and one half an arm width to each side, and
 * then plays one large explosion sound.
 */
using com.welsavio.engine.adapters;
namespace com.welsavio.engine.game.objecthandling.enemies.forest
{
	public class Pole : GameObject
	{
		private ImageAdapter center;
		private ImageAdapter left;

		private ImageAdapter right;

		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectVariables bulletVariables;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables mainPlayerVariables;

		public Pole(ImageAdapter center, ImageAdapter left, ImageAdapter right, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.center = center;
			this.left = left;
			this.right = right;
			this.bulletVariables = new GameObjectVariables();
		}
		public void draw(GameObjectVariables gameObjectVariables)
		{
			center.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, center.getWidth() / 2, center.getHeight() / 2);
			// The left arm's origin is its full width plus tmp2, which puts its right edge tmp2
			// left of the centre; the right arm's origin of -tmp2 shifts it tmp2 to the right.
			// Both turn with facing around the same point.
			left.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, left.getWidth() + (int)gameObjectVariables.tmp2, left.getHeight() / 2);
			right.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, -(int)gameObjectVariables.tmp2, right.getHeight() / 2);

			// The button is drawn here because drawButton is empty.
			gameObjectVariables.button.draw(gameObjectVariables, (int)gameObjectVariables.x, (int)gameObjectVariables.y);
		}
		public void drawButton(GameObjectVariables gameObjectVariables)
		{
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.tmp1++;
			if (gameObjectVariables.tmp1 >= 50)
			{
				// The sound plays only on the update where tmp1 first reaches 50.
				if (gameObjectVariables.tmp1 == 50) gameObjectCreator.getSounds().enemyFire3.play(0, 0, 50);
				gameObjectVariables.tmp2 += 4;
				// Starting from 0 with a centre width of 100, tmp2 runs 4, 8, ..., 52 and is then
				// capped at 50; after that every update exceeds the cap again, so the fire check
				// runs on each later update.
				if (gameObjectVariables.tmp2 > center.getWidth() / 2)
				{
					gameObjectVariables.tmp2 = center.getWidth() / 2;
					if (gameObjectVariables.tmp1 % 4 == 0)
					{

						bulletVariables.speed = 5;
						float bulletX = gameObjectVariables.x;
						float bulletY = gameObjectVariables.y;
						// Left tip: the arm width plus the gap, measured along the negative axis
						// and rotated by facing, then added to the enemy's position.
						gameObjectVariables.vectorUtil.rotate(-left.getWidth() - gameObjectVariables.tmp2, 0, gameObjectVariables.facing);
						bulletX += gameObjectVariables.vectorUtil.tmpVectorX;
						bulletY += gameObjectVariables.vectorUtil.tmpVectorY;

						this.mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
						bulletVariables.direction = (int)-Main.math.atan2(bulletX - mainPlayerVariables.x, bulletY - mainPlayerVariables.y) - 90;
						bulletVariables.x = bulletX;
						bulletVariables.y = bulletY;
						bulletVariables.facing = (int)bulletVariables.direction;
						gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletArrow, bulletVariables);

						bulletX = gameObjectVariables.x;
						bulletY = gameObjectVariables.y;
						// Right tip: the same distance along the positive axis.
						gameObjectVariables.vectorUtil.rotate(left.getWidth() + gameObjectVariables.tmp2, 0, gameObjectVariables.facing);
						bulletX += gameObjectVariables.vectorUtil.tmpVectorX;
						bulletY += gameObjectVariables.vectorUtil.tmpVectorY;
						this.mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
						bulletVariables.direction = (int)-Main.math.atan2(bulletX - mainPlayerVariables.x, bulletY - mainPlayerVariables.y) - 90;
						bulletVariables.x = bulletX;
						bulletVariables.y = bulletY;
						bulletVariables.facing = (int)bulletVariables.direction;
						gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletArrow, bulletVariables);

					}
				}
				// The spin starts at tmp1 50, before the arms are fully out.
				gameObjectVariables.facing += 2;
			}
		}
		public float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.x;
		}
		public float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.y;
		}
		/// <summary>
		/// Reports destruction only when hitsLeft is already zero or less.
		/// </summary>
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			if (gameObjectVariables.hitsLeft <= 0)
			{
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				// The side explosions use half the left arm's width and ignore the current gap.
				gameObjectVariables.vectorUtil.rotate(-left.getWidth() / 2, 0, gameObjectVariables.facing);
				explosionInit.x += gameObjectVariables.vectorUtil.tmpVectorX;
				explosionInit.y += gameObjectVariables.vectorUtil.tmpVectorY;
				gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectVariables.vectorUtil.rotate(left.getWidth() / 2, 0, gameObjectVariables.facing);
				explosionInit.x += gameObjectVariables.vectorUtil.tmpVectorX;
				explosionInit.y += gameObjectVariables.vectorUtil.tmpVectorY;
				gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);
				return true;
			}
			return false;
		}
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			gameObjectVariables.hitsLeft = 200;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
	}
}
