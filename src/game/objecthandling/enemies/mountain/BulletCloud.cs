/*
 * Enemy that stays idle while x is above 1000, then sways and fires. init chooses its starting
 * tilt and sway direction from the screen half it spawns in. Each active update moves facing by
 * tmp3, and tmp3 flips sign every 25 updates. Every fifth update it fires two ring bullets from
 * the points (46, 28) and (-46, 28), rotated by facing, both heading facing + 90. tmp4 counts
 * active updates so the fire sound plays only once; tmp1 sets the firing rate.
 */
using com.welsavio.engine.adapters;
namespace com.welsavio.engine.game.objecthandling.enemies.mountain
{
	public class BulletCloud : GameObject
	{
		private ImageAdapter image;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectVariables bulletVariables;
		private GameObjectCollection gameObjectCollection;

		public BulletCloud(ImageAdapter image, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.bulletVariables = new GameObjectVariables();
		}
		public void draw(GameObjectVariables gameObjectVariables)
		{
			// The origin is half the image width and a fixed 63 pixels down.
			image.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, image.getWidth() >> 1, 63);
		}
		public void drawButton(GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// No counter advances while x is above 1000, so the sound, the sway and the firing all
			// start when it first reaches 1000.
			if (gameObjectVariables.x > 1000)
			{
				return;
			}
			gameObjectVariables.tmp4++;
			if (gameObjectVariables.tmp4 == 1) gameObjectCreator.getSounds().enemyFire3.play(0, 0, 50);
			gameObjectVariables.tmp2++;
			if (gameObjectVariables.tmp2 == 25)
			{
				gameObjectVariables.tmp2 = 0;
				// From facing 45 with tmp3 = 1, facing climbs to 69, the flip on the 25th update
				// takes it to 68, and from then on it swings between 44 and 69.
				gameObjectVariables.tmp3 *= -1;
			}
			gameObjectVariables.facing += gameObjectVariables.tmp3;
			gameObjectVariables.tmp1++;
			if (gameObjectVariables.tmp1 % 5 == 0)
			{
				bulletVariables.speed = 5;
				// Both bullets fly at right angles to the line joining the two muzzles.
				bulletVariables.direction = gameObjectVariables.facing + 90;
				bulletVariables.x = 46;
				bulletVariables.y = 28;
				gameObjectVariables.vectorUtil.rotate(bulletVariables.x, bulletVariables.y, gameObjectVariables.facing);
				bulletVariables.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
				bulletVariables.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
				bulletVariables.x = -46;
				bulletVariables.y = 28;
				gameObjectVariables.vectorUtil.rotate(bulletVariables.x, bulletVariables.y, gameObjectVariables.facing);
				bulletVariables.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
				bulletVariables.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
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
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			if (gameObjectVariables.hitsLeft <= 0)
			{
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				// Unlike the silent explosions elsewhere, this explosion plays its own sound.
				gameObjectCreator.createStandardExplosion(explosionInit);
				return true;
			}
			return false;
		}
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			gameObjectVariables.tmp4 = 0;
			gameObjectVariables.hitsLeft = 200;
			// 720 / 2 is the screen midline; upper spawns start at 45 and turn +1, lower spawns
			// start at 135 and turn -1.
			if (gameObjectVariables.y < 720 / 2)
			{
				gameObjectVariables.facing = 45;
				gameObjectVariables.tmp3 = 1;
			}
			else
			{
				gameObjectVariables.facing = 135;
				gameObjectVariables.tmp3 = -1;
			}
			gameObjectVariables.tmp2 = 0;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
	}
}
