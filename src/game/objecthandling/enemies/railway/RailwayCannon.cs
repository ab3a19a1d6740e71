/*
 * Runs a wagon-mounted gun that aims at the main player and fires fans of bullets. update pivots
 * at the top centre of the wagon, clamps the aim to -90..90 degrees, works out the muzzle point
 * and shoots every 10 frames. The button field doubles as the alive flag: hit clears it, after
 * which draw skips the pipe and update skips all aiming and firing. hit returns false in every
 * case.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.railway {
	using ImageAdapter = com.welsavio.engine.adapters.ImageAdapter;

	public class RailwayCannon : GameObject {
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private ImageAdapter bottom;
		private ImageAdapter pipe;
		private ImageAdapter nav;
		
		private ImageAdapter wagon;
		
		private GameObjectCollection gameObjectCollection;
		
		private GameObjectVariables bulletVariables;
		
		private GameObjectVariables mainPlayerVariables;
		
		/// <summary>
		/// Half the wagon width, not the full width.
		/// </summary>
		private int wagonWidth;
		
		/// <summary>
		/// Spin angle of the nav images. It is kept on this object rather than in the variables.
		/// </summary>
		private int navRot;
		
		/// <summary>
		/// Init the RailwayCanon </summary>
		public RailwayCannon(ImageAdapter nav, ImageAdapter bottom, ImageAdapter pipe, ImageAdapter wagon, GameObjectCollection gameObjectCollection) {
			this.nav = nav;
			this.gameObjectCollection = gameObjectCollection;
			this.bottom = bottom;
			this.pipe = pipe;
			this.wagon = wagon;
			bulletVariables = new GameObjectVariables();
			wagonWidth = wagon.getWidth() >> 1;
		}
		
		/// <summary>
		/// Draw RailwayCanon </summary>
		/// <param name="gameObjectVariables"> </param>
		public virtual void draw(GameObjectVariables gameObjectVariables) {
			// The origin (0, height) puts x, y at the wagon's bottom-left corner.
			wagon.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, 0, 255, 0, wagon.getHeight());
			
			//Draw Pipe
			if (gameObjectVariables.button != null) {
				// The pipe's origin lies bottom.getHeight() - 16 below its lower end, which
				// matches the muzzle length used in update.
				pipe.draw((int) gameObjectVariables.x + (wagon.getWidth() >> 1), (int) gameObjectVariables.y - wagon.getHeight(), gameObjectVariables.facing, 255, pipe.getWidth() >> 1, pipe.getHeight() + bottom.getHeight() - 16);
			}
			
			bottom.draw((int) gameObjectVariables.x + (wagon.getWidth() >> 1), (int) gameObjectVariables.y - wagon.getHeight(), 0, 255, bottom.getWidth() >> 1, bottom.getHeight() - 12);
			
			//Nav
			drawNavs((int) gameObjectVariables.x, (int) gameObjectVariables.y);
		}
		
		public virtual void drawNavs(int x, int y) {
			// Each draw call through this instance adds 16 degrees, and the second nav lags 30
			// degrees behind the first.
			navRot += 16;
			nav.draw(x + 65, y - 44, navRot, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
			nav.draw(x + 169, y - 44, navRot - 30, 255, nav.getWidth() >> 1, nav.getHeight() >> 1);
		}
		
		public virtual void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int) getButtonX(gameObjectVariables), (int) getButtonY(gameObjectVariables));
		}
		
		/// <summary>
		/// Update RailwayCanon </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		public virtual void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// Allows the next enemy once x is below 1280 minus half the wagon width; for example,
			// a 300-pixel wagon gives a threshold of 1130.
			if (gameObjectVariables.x < 1280 - wagonWidth) {
				gameObjectVariables.okToAddnextEnemy = true;
			} else {
				gameObjectVariables.okToAddnextEnemy = false;
			}
			
			// A null button marks a destroyed cannon. It stops aiming and firing here but has
			// already set okToAddnextEnemy above.
			if (gameObjectVariables.button == null) {
				return;
			}
			
			float x = gameObjectVariables.x + (wagon.getWidth() >> 1);
			float y = gameObjectVariables.y - wagon.getHeight();
			
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
			// The aim angle runs from the pivot toward the player and is then clamped to the range
			// -90..90.
			gameObjectVariables.facing = (int)-Main.math.atan2(x - mainPlayerVariables.x, y - mainPlayerVariables.y);
			if (gameObjectVariables.facing >= 90) {
				gameObjectVariables.facing = 90;
			}
			
			if (gameObjectVariables.facing <= -90) {
				gameObjectVariables.facing = -90;
			}
			
			//Update tip Position
			gameObjectVariables.vectorUtil.rotate(0, -pipe.getHeight() - bottom.getHeight() + 16, gameObjectVariables.facing);
			// The muzzle is the pivot plus the pipe-and-base length, less 16, rotated by facing.
			x = gameObjectVariables.vectorUtil.tmpVectorX + x;
			y = gameObjectVariables.vectorUtil.tmpVectorY + y;
			
			gameObjectVariables.tmp1++;
			// One volley every 10 frames.
			if (gameObjectVariables.tmp1 % 10 != 0) {
				
				return;
			}
			
			bulletVariables.x = x;
			bulletVariables.y = y;
			bulletVariables.speed = 8;
			
			// Directions spread around facing - 90. The dark double sits at the centre and the
			// doubles at ±5; with three or more buttons, undead bullets are added at ±10. For
			// example, facing 20 gives -70, -65, -75, -60 and -80.
			bulletVariables.direction = gameObjectVariables.facing - 90;
			bulletVariables.tmp2 = 5;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDoubleDark, bulletVariables);
			
			bulletVariables.direction = gameObjectVariables.facing - 85;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
			
			bulletVariables.direction = gameObjectVariables.facing - 95;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
			
			if (GameDifficultyParameters.numberOfButtons >= 3) {
				bulletVariables.direction = gameObjectVariables.facing - 80;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			
				bulletVariables.direction = gameObjectVariables.facing - 100;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			}
		}
		
		/// <summary>
		/// Get X location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonX(GameObjectVariables gameObjectVariables) {
			// Top centre of the wagon, the same point the pipe turns about.
			return gameObjectVariables.x + (wagon.getWidth() >> 1);
		}
		
		/// <summary>
		/// Get Y location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y - wagon.getHeight();
		}
		
		/// <summary>
		/// When hit </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// On death the button is cleared, which stops draw showing the pipe and update firing.
			// The cannon's bullets are then passed to neutralizeBullets, and false is returned
			// even in this case.
			if (gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				gameObjectVariables.button = null;
				gameObjectCreator.neutralizeBullets(gameObjectVariables);
			}
			return false;
		}
		
		/// <summary>
		/// Init the RailwayCanon </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <param name="gameObjectCreator"> </param>
		public virtual void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 150;
			// width is set to half the wagon width.
			gameObjectVariables.width = wagonWidth;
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
