/*
 * Runs a finale boss that sways sideways around its spawn x while counters in its variables
 * schedule its attacks. init seeds tmp1 to tmp6, several with negative values, so the first
 * attacks in update come only after delays. update then advances the counters every frame and
 * spawns spikeys and a fan of lasers through the creator. draw layers the parts and fades every
 * part except the main body in, using tmp1 as alpha. hit scatters explosions and returns true once
 * hitsLeft is zero or below.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.finale {
	using ImageAdapter = com.welsavio.engine.adapters.ImageAdapter;
    using ScreenTexts = com.welsavio.engine.game.hud.ScreenTexts;

    public class Mother : GameObject {
		private ImageAdapter main;
		private ImageAdapter tail;
		private ImageAdapter feather;
		private ImageAdapter featherCluster;
		private ImageAdapter ring;
		private ImageAdapter lance;
		private GameObjectCollection gameObjectCollection;
		/// <summary>
		/// Scratch variables shared by addSpikey and addLaser. Each call overwrites some fields
		/// before passing the object on, so a field that is not set keeps the value from the
		/// previous spawn.
		/// </summary>
		private GameObjectVariables bulletVariables;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private ScreenTexts screenTexts;
		private GameObjectVariables mainPlayerVariables;

		/// <summary>
		/// Init the Mother class </summary>
		public Mother(ImageAdapter main, ImageAdapter tail, ImageAdapter feather, ImageAdapter featherCluster, ImageAdapter lance, ImageAdapter ring, GameObjectCollection gameObjectCollection, ScreenTexts screenTexts) {
			this.screenTexts = screenTexts;
			this.gameObjectCollection = gameObjectCollection;
            
			this.main = main;
			this.tail = tail;
            this.feather = feather;
            this.featherCluster = featherCluster;
            this.lance = lance;
            this.ring = ring;
			bulletVariables = new GameObjectVariables();
		}
        
		/// <summary>
		/// Draw the Mother </summary>
		/// <param name="gameObjectVariables"> configuration for the mother </param>
		public virtual void draw(GameObjectVariables gameObjectVariables) {
            // tmp1 is the alpha for the parts and rises from 0 to 255 in update. The parts are
            // drawn first so the main body, always at alpha 255, lies on top.
            drawFeatherCluster(gameObjectVariables, (int) gameObjectVariables.tmp1);
            drawLance(gameObjectVariables, (int) gameObjectVariables.tmp1);
            drawTail(gameObjectVariables, (int) gameObjectVariables.tmp1);
            drawRing(gameObjectVariables, (int) gameObjectVariables.tmp1);
            main.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, 251, main.getHeight() >> 1);
        }
        
		/// <summary>
		/// The ring sits one tail width to the right of the body origin.
		/// </summary>
		public virtual void drawRing(GameObjectVariables gameObjectVariables, int alpha) {
            ring.draw((int) gameObjectVariables.x + tail.getWidth(), (int) gameObjectVariables.y, gameObjectVariables.facing, alpha, 0, ring.getHeight() >> 1);
        }
        
		public virtual void drawTail(GameObjectVariables gameObjectVariables, int alpha) {
            tail.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, alpha, 0, tail.getHeight() >> 1);
        }
        
		public virtual void drawLance(GameObjectVariables gameObjectVariables, int alpha) {
            // The lance origin is 15 pixels in from its right edge, and it is placed 70 pixels
            // left of the body.
            lance.draw((int) gameObjectVariables.x - 70, (int) gameObjectVariables.y, gameObjectVariables.facing, alpha, lance.getWidth() - 15, lance.getHeight() >> 1);
        }
        
		public virtual void drawFeatherCluster(GameObjectVariables gameObjectVariables, int alpha) {
            featherCluster.draw((int) gameObjectVariables.x - 11, (int) gameObjectVariables.y - (main.getHeight() >> 1) + 30, gameObjectVariables.facing, alpha, 31, 136);
            // The second cluster sits as far below the centre as the first sits above it, and is
            // drawn with 1f and -1f as its last two arguments.
            featherCluster.draw((int) gameObjectVariables.x - 11, (int) gameObjectVariables.y + (main.getHeight() >> 1) - 30, gameObjectVariables.facing, alpha, 31, 136, 255, 255, 255, 1f, -1f);
        }
        
		public virtual void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int) getButtonX(gameObjectVariables), (int) getButtonY(gameObjectVariables));
		}
		
		/// <summary>
		/// Update The Mother </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> variables </param>
		public virtual void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// tmp5 counts frames and tmp6 holds the spawn x from init, so x sways up to 100 pixels
			// either side of the spawn x.
			gameObjectVariables.tmp5++;
			gameObjectVariables.x = gameObjectVariables.tmp6 + Main.math.sin(gameObjectVariables.tmp5) * 100;
			
			gameObjectVariables.tmp2++;
			// tmp2 starts at -800, so the fade-in begins 1400 frames after init and reaches full
			// alpha 255 frames later.
			if (gameObjectVariables.tmp2 > 600 && gameObjectVariables.tmp1 < 255) {
				gameObjectVariables.tmp1++;
			}
			
			gameObjectVariables.tmp4++;
			// tmp4 starts at -400. In C#, negative multiples of 270 also give remainder 0, and the
			// > 1 test stops them firing. The first pair comes at tmp4 = 270, 670 frames after
			// init, then every 270 frames.
			if (gameObjectVariables.tmp4 % 270 == 0 && gameObjectVariables.tmp4 > 1) {
				// Spikeys use fixed screen positions, not offsets from the Mother.
				addSpikey(1404, 100, gameObjectVariables, gameObjectCreator);
				addSpikey(1404, 620, gameObjectVariables, gameObjectCreator);
			}
			
			gameObjectVariables.tmp3++;
			// This uses the same guard as above. Starting from -400, the first volley comes at
			// tmp3 = 120, 520 frames after init, then every 120 frames.
			if (gameObjectVariables.tmp3 % 120 == 0 && gameObjectVariables.tmp3 > 1) {
				// The eight lasers form an arc. Their y offsets step by 80 from -280 to 280, and
				// their x offsets are symmetric: -80 at the middle and 60 at both ends.
				addLaser(60, -280, gameObjectVariables, gameObjectCreator);
				
				addLaser(-10, -200, gameObjectVariables, gameObjectCreator);
				addLaser(-60, -120, gameObjectVariables, gameObjectCreator);
				addLaser(-80, -40, gameObjectVariables, gameObjectCreator);
				addLaser(-80, 40, gameObjectVariables, gameObjectCreator);
				addLaser(-60, 120, gameObjectVariables, gameObjectCreator);
				addLaser(-10, 200, gameObjectVariables, gameObjectCreator);
				
				addLaser(60, 280, gameObjectVariables, gameObjectCreator);
			}
			

			
		}
		
		/// <summary>
		/// Only x and y are set here, so speed and direction stay as the last addLaser left them in
		/// the shared bulletVariables.
		/// </summary>
		private void addSpikey(float x, float y, GameObjectVariables vars, GameObjectCreator creator) {
			bulletVariables.x = x;
			bulletVariables.y = y;
			
			creator.addEnemy(gameObjectCollection.motherSpikey, bulletVariables);
		}
		
		/// <summary>
		/// Each laser is placed relative to the Mother's current position with speed 0, and vars is
		/// passed to addEnemyBullet as the firing object.
		/// </summary>
		private void addLaser(float x, float y, GameObjectVariables vars, GameObjectCreator creator) {
			bulletVariables.x = vars.x + x;
			bulletVariables.y = vars.y + y;
			bulletVariables.speed = 0;
			bulletVariables.direction = 180;
			creator.addEnemyBullet(vars, gameObjectCollection.motherLaser, bulletVariables);
		}
		
		/// <summary>
		/// Get X location of button </summary>
		/// <param name="gameObjectVariables"> <returns> </returns>
		public virtual float getButtonX(GameObjectVariables gameObjectVariables) {
            // The button is drawn at the Mother's origin.
            return gameObjectVariables.x;
		}
		
		/// <summary>
		/// Get Y location of button </summary>
		/// <param name="gameObjectVariables"> <returns> </returns>
		public virtual float getButtonY(GameObjectVariables gameObjectVariables) {
            return gameObjectVariables.y;
		}
		
		/// <summary>
		/// When hit </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// Returns true only when hitsLeft is zero or below, after the death effects. Any other
			// hit returns false and does nothing here.
			if (gameObjectVariables.hitsLeft <= 0) {
				for (int i = 0; i < 24; i++) {
					// Each of the 24 explosions steps 45 degrees and 8 pixels further out,
					// starting at half the lance width from the centre: a spiral of three full
					// turns.
					gameObjectVariables.vectorUtil.rotate(0, (lance.getWidth() >> 1) + i * 8, gameObjectVariables.facing + (i * 45));
					explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
					explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
					// The explosions are silent, so the single large explosion sound below plays
					// once.
					gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				}
				gameObjectCreator.getSounds().largeExplosion.play(0, 0, 90);
				screenTexts.setClearTime();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Init the Mother </summary>
		/// <param name="gameObjectVariables"> Variables for the mother </param>
		/// <param name="gameObjectCreator"> </param>
		public virtual void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.tmp1 = 0;
			// These negative starts delay the timers in update; the traces are there.
			gameObjectVariables.tmp2 = -800;
			gameObjectVariables.tmp3 = -400;
			gameObjectVariables.tmp4 = -400;
			gameObjectVariables.tmp5 = 0;
			// tmp6 keeps the spawn x as the centre of the sway in update.
			gameObjectVariables.tmp6 = gameObjectVariables.x;
			gameObjectVariables.facing = 0;
			gameObjectVariables.y = 360;
			
			gameObjectVariables.button = gameObjectCreator.getObjectCollection().buttonA;
			gameObjectVariables.hitsLeft = 19990;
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
