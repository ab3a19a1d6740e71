/*
 * Behaviour of a bonus object that spins a star over a fixed image and cycles the button it shows.
 * The star turns 15 per tick. Every 30 ticks tmp2 advances and picks button A, B, X or Y by tmp2
 * mod 4. drawButton places the current button 80 to the left. hit only reads hitsLeft; once it is
 * zero or below, hit spawns four explosions and reports destruction. init sets 10 hits and clears
 * both counters.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.bonus {
	using com.welsavio.engine.adapters;

	public class BonusStarHolder : GameObject
	{
		private ImageAdapter image;
		private ImageAdapter starImage;
		/// <summary>
		/// A single explosion template is reused for all four explosions in hit.
		/// </summary>
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectCollection gameObjectCollection;
		
		public BonusStarHolder(ImageAdapter image, ImageAdapter starImage, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.starImage = starImage;
		}
		
        public void draw(GameObjectVariables gameObjectVariables)
        {
			image.draw((int)gameObjectVariables.x, (int) gameObjectVariables.y,
                0, 255,
                image.getWidth () >> 1, image.getHeight() >> 1);

			// The star uses the object's facing and a 1.2 scale, while the image underneath is
			// always drawn at facing 0.
			starImage.draw((int)gameObjectVariables.x, (int) gameObjectVariables.y, 
                gameObjectVariables.facing, 255, starImage.getWidth () >> 1, starImage.getHeight() >> 1, 
				255, 255, 255, 1.2f);
			
		}

        public void drawButton(GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}
		
        public void update(GameObjectCreator gameObjectCreator,
			GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.facing += 15;
			
			gameObjectVariables.tmp1++;
			// After init, the first switch at tick 30 sets tmp2 to 1 and picks B. Tick 60 gives X,
			// tick 90 gives Y and tick 120 gives A. Before tick 30 the button is whatever was
			// already set.
			if (gameObjectVariables.tmp1 == 30) {
				gameObjectVariables.tmp1 = 0;
				gameObjectVariables.tmp2++;
				
				if (gameObjectVariables.tmp2 % 4 == 0) {
					gameObjectVariables.button = gameObjectCollection.buttonA;
				}
				
				if (gameObjectVariables.tmp2 % 4 == 1) {
					gameObjectVariables.button = gameObjectCollection.buttonB;
				}
				
				if (gameObjectVariables.tmp2 % 4 == 2) {
					gameObjectVariables.button = gameObjectCollection.buttonX;
				}
				
				if (gameObjectVariables.tmp2 % 4 == 3) {
					gameObjectVariables.button = gameObjectCollection.buttonY;
				}
			}
			

		}

        public float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.x - 80;
		}
		
        public float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.y;
		}
		
        public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			if (gameObjectVariables.hitsLeft <= 0)
			{

			    // Each explosion sits at a point half the image height out from the centre,
			    // rotated by facing plus 0, 90, 180 and 270. The four bursts therefore follow the
			    // star's current spin.
			    for (int a=0; a < 4; a++) {
					gameObjectVariables.vectorUtil.rotate(0, image.getHeight() >> 1,
					                                      gameObjectVariables.facing + a * 90); 
						explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
						explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
						gameObjectCreator.createStandardExplosion(explosionInit);

			    }
				return true;
			}

			return false;
    	}
		
        public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
        {
            gameObjectVariables.hitsLeft = 10;
            gameObjectVariables.tmp1 = 0;
            gameObjectVariables.tmp2 = 0;
        }

        public void childUpdate(GameObjectCreator gameObjectCreator,
				GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
