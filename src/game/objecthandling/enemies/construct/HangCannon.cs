/*
 * Behaviour of a cannon drawn hanging from its top centre. After a 60 tick delay it fires one
 * bullet every 10 ticks, from 40 left of and one image height below its anchor. While
 * Popcorn.popcornShouldFire is set it fires two more at nearby angles. hit reports destruction,
 * with one explosion at the anchor, once hitsLeft is zero or below. init sets 180 hits.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.construct {
	using com.welsavio.engine.adapters;

	public class HangCannon : GameObject
	{
		private ImageAdapter image;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		
		public HangCannon(ImageAdapter image, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.bulletVariables = new GameObjectVariables();
		}
		
        public void draw(GameObjectVariables gameObjectVariables)
        {
			image.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y,
				gameObjectVariables.facing, 255, image.getWidth () / 2, 0);
		}

        public void drawButton(GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}
		
        public void update(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables)
		{
			// tmp4 counts ticks, so shots go out at ticks 60, 70, 80 and so on.
			gameObjectVariables.tmp4++;
			if (gameObjectVariables.tmp4 < 60) {
				return;
			}
			
			if (gameObjectVariables.tmp4 % 10 != 0)
			{
				return;
			}
			
			// bulletVariables is one template rewritten before each addEnemyBullet. The extra
			// shots keep the x and y set here and change only tmp2 and direction.
			bulletVariables.speed = 6;
			bulletVariables.x = gameObjectVariables.x - 40;
			bulletVariables.y = gameObjectVariables.y + image.getHeight();
			bulletVariables.direction = 125;
			bulletVariables.tmp2 = 10;
			// The cannon's own variables are passed as the mother of each bullet.
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);


			// A static flag owned by Popcorn adds shots at 120 and 115 with opposite tmp2 spins of
			// -5 and 5.
			if (Popcorn.popcornShouldFire)
			{
				bulletVariables.tmp2 = -5;
				bulletVariables.speed = 6;
				bulletVariables.direction = 120;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);

				bulletVariables.tmp2 = 5;
				bulletVariables.direction = 115;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			
			}
		}

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
			return gameObjectVariables.x + 48;
		}

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
			return gameObjectVariables.y + 22;
		}

        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
        {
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
            gameObjectVariables.hitsLeft = 180;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator,
				GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
