/*
 * Behaviour of a turret on a top or a bottom rail, fixed at construction. After 60 ticks it fires
 * every 10 ticks a pair of bullets 180 apart, turning the pair by 5 each volley. The angle
 * accumulates in tmp1, which decreases for the top variant and increases for the bottom one. hit
 * reports destruction, with one explosion, once hitsLeft is zero or below. init sets 130 hits.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.construct {
	using com.welsavio.engine.adapters;

	public class RailSpread : GameObject
	{
		private ImageAdapter image;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private bool isAtTop;
		
		public RailSpread(bool top, ImageAdapter image, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.isAtTop = top;
			this.bulletVariables = new GameObjectVariables();
		}
		
        public void draw(GameObjectVariables gameObjectVariables)
        {
			// The bottom variant is anchored at its bottom centre, so the image extends upward
			// from y. The top variant is anchored at its top centre, so it extends downward.
			if (!isAtTop)
			{
		        image.draw((int)gameObjectVariables.x, (int) gameObjectVariables.y,
		                gameObjectVariables.facing, 255, image.getWidth() / 2, image.getHeight());
			}
		    else 
		    {
		        image.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y,
			            gameObjectVariables.facing, 255, image.getWidth() / 2, 0);
		    }

		}

        public void drawButton(GameObjectVariables gameObjectVariables)
        {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}

        public void update(GameObjectCreator gameObjectCreator,
				GameObjectVariables gameObjectVariables)
		{
			// On the turret, tmp2 is the tick counter. On bulletVariables, tmp2 is the bullets'
			// spin.
			gameObjectVariables.tmp2++;
			if (gameObjectVariables.tmp2 < 60) {
				return;
			}
			
			if (gameObjectVariables.tmp2 % 10 != 0)
			{
				return;
			}

			// Take a top turret with tmp1 at 0: the volleys at ticks 60, 70 and 80 fire at -5 and
			// 175, -10 and 170, then -15 and 165. Bullets start one image height toward the
			// image's far end.
			if (isAtTop)
			{
				gameObjectVariables.tmp1 -= 5;
				bulletVariables.y = gameObjectVariables.y + image.getHeight();
				bulletVariables.tmp2 = 5;
			}
			else 
			{
				gameObjectVariables.tmp1 += 5;
				bulletVariables.y = gameObjectVariables.y - image.getHeight();
				bulletVariables.tmp2 = -5;
			}
			
			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.speed = 5;
			bulletVariables.direction = gameObjectVariables.tmp1;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDoubleDark, bulletVariables);
			
			bulletVariables.direction = gameObjectVariables.tmp1 + 180;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDoubleDark, bulletVariables);

		}

        public float getButtonX(GameObjectVariables gameObjectVariables)
        {
			return gameObjectVariables.x;
		}

        public float getButtonY(GameObjectVariables gameObjectVariables)
        {
			if (!isAtTop)
			{
				// The button sits 20 from the anchor, over the image: above it for the bottom
				// variant and below it for the top one.
				return gameObjectVariables.y - 20;
			}

			return gameObjectVariables.y + 20;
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
            gameObjectVariables.hitsLeft = 130;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator,
				GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
