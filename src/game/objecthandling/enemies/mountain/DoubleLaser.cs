/*
 * Runs an enemy whose update fires from a single timer, tmp5. The timer paces a spread of two slow
 * bullets and a pair of fat lasers attached to this object as children, and after the lasers tmp5
 * is rewound. hit ends the enemy with a standard explosion once hitsLeft, set to 200 in init, is
 * zero or below.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.mountain {
	using ImageAdapter = com.welsavio.engine.adapters.ImageAdapter;

	public class DoubleLaser : GameObject {
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private ImageAdapter image;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		
		/// <summary>
		/// Init the DoubleLaser </summary>
		public DoubleLaser(ImageAdapter image, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			bulletVariables = new GameObjectVariables();
		}
		
		public virtual void draw(GameObjectVariables gameObjectVariables)
		{
			// The rotation origin is 90 pixels left of the image centre.
			image.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, (image.getWidth() >> 1) - 90, image.getHeight() >> 1);
		}
		
		public virtual void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int) getButtonX(gameObjectVariables), (int) getButtonY(gameObjectVariables));
		}
		
		/// <summary>
		/// Update for the doublelaser </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		public virtual void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.tmp1++;
			gameObjectVariables.tmp5++;
			
			
			// Fires two bullets at speed 3, angled -75 and 75, from 20 pixels right of the centre
			// and 30 above and below it. C# keeps the sign in %, so tmp5 values of -40, 0 and 40
			// all fire.
			if (gameObjectVariables.tmp5 % 40 == 0) {
				bulletVariables.x = gameObjectVariables.x + 20;
				bulletVariables.y = gameObjectVariables.y - 30;
				bulletVariables.speed = 3;
				bulletVariables.direction = -75; 
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
				
				bulletVariables.x = gameObjectVariables.x + 20;
				bulletVariables.y = gameObjectVariables.y + 30;
				bulletVariables.speed = 3;
				bulletVariables.direction = 75; 
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			}
			
			// At tmp5 = 60 two fat lasers are spawned as children of these variables. They take
			// offsets (-68, -42) and (-68, 42) and childNumber 0 and 1, and each starts at the
			// mother position plus its offset.
			if (gameObjectVariables.tmp5 == 60) {
				bulletVariables.speed = 5;
				bulletVariables.direction = 0;
			
				// These fields are not reset afterwards, so spread bullets fired later also go out
				// with mother and the offsets still set.
				bulletVariables.mother = gameObjectVariables;
				bulletVariables.motherOffsetX = -68;
				bulletVariables.motherOffsetY = -42;
				bulletVariables.childNumber = 0;
				bulletVariables.x = gameObjectVariables.x + bulletVariables.motherOffsetX;
				bulletVariables.y = gameObjectVariables.y + bulletVariables.motherOffsetY;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);
				
				bulletVariables.motherOffsetX = -68;
				bulletVariables.motherOffsetY = 42;
				bulletVariables.childNumber = 1;
				bulletVariables.x = gameObjectVariables.x + bulletVariables.motherOffsetX;
				bulletVariables.y = gameObjectVariables.y + bulletVariables.motherOffsetY;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);

				// Rewinding to -50 gives a 110-frame cycle: spread volleys at -40, 0 and 40, then
				// the lasers at 60.
				gameObjectVariables.tmp5 = -50;
			}
		}
		
		/// <summary>
		/// Get X location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		/// <summary>
		/// Get Y location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}
		
		/// <summary>
		/// Called when hit </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
		    // Returns true only once hitsLeft is zero or below, after a standard explosion at the
		    // centre.
		    if (gameObjectVariables.hitsLeft <= 0) {
		    	explosionInit.x = gameObjectVariables.x;
		    	explosionInit.y = gameObjectVariables.y;
		    	gameObjectCreator.createStandardExplosion(explosionInit);
		        return true;
		    }
			return false;
		}
		
		/// <summary>
		/// Init the dobuleLaser </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <param name="gameObjectCreator"> </param>
		public virtual void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 200;
		}
		
		/// <summary>
		/// Update function  </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="childVariables"> </param>
		/// <param name="motherVariables"> </param>
		public virtual void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
}
