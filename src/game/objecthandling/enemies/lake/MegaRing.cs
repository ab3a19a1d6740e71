/*
 * Drives a ring enemy of eight balls joined by pins that is destroyed one ball at a time. tmp1 is
 * the index of the active ball and also the count of balls already destroyed, and tmp2 counts
 * frames since init or since the last ball fell. The active ball carries the button and fires
 * aimed shots. Each time its hits run out, hit moves on to the next ball, and after the eighth
 * ball the whole ring explodes.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.lake {

	public class MegaRing : GameObject {

		private com.welsavio.engine.adapters.ImageAdapter ball;
		private com.welsavio.engine.adapters.ImageAdapter ballDead;
		private com.welsavio.engine.adapters.ImageAdapter pin1;
		private com.welsavio.engine.adapters.ImageAdapter pin2;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private GameObjectVariables mainPlayerVariables;
		private float ringRad;
		/// <summary>
		/// Scratch offsets shared by drawBallAt, update and hit; each of them overwrites the values
		/// before use.
		/// </summary>
		private int x;
		private int y;
		private GameObjectVariables explosionInit = new GameObjectVariables();

		/// <summary>
		/// Eight points around a unit circle at 45-degree steps, starting at the top and going
		/// clockwise on screen, with 0.7 for the diagonals.
		/// </summary>
		private float[] ringTableX = new float[]{0.0f, 0.7f, 1.0f, 0.7f, 0.0f, -0.7f, -1.0f, -0.7f};
		private float[] ringTableY = new float[]{-1.0f, -0.7f, 0.0f, 0.7f, 1.0f, 0.7f, 0.0f, -0.7f};
		private int[] pinTable = new int[]{25, 65, 115, 155, 205, 245, 295, 335};

	    public MegaRing(com.welsavio.engine.adapters.ImageAdapter ball, com.welsavio.engine.adapters.ImageAdapter ballDead, com.welsavio.engine.adapters.ImageAdapter pin1, com.welsavio.engine.adapters.ImageAdapter pin2, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.ball = ball;
			this.ballDead = ballDead;
			this.pin1 = pin1;
			this.pin2 = pin2;
			// The ring radius scales with the pin image width, so a wider pin spreads the ring
			// out.
			this.ringRad = pin1.getWidth() * 1.3f;

			bulletVariables = new GameObjectVariables();

		}

		public void draw(GameObjectVariables gameObjectVariables){
			//pins
			for (int i=0;i<8;i++){
				drawPinAt(i, gameObjectVariables);
			}
			//balls
			for (int i=0;i<8;i++){
				drawBallAt(i, gameObjectVariables);
			}

		}

		public void drawButton(GameObjectVariables gameObjectVariables){
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}

		private void drawBallAt(int pos, GameObjectVariables gameObjectVariables){
			this.x = (int)(ringTableX[pos] * ringRad);
			this.y = (int)(ringTableY[pos] * ringRad);
			// Balls below the active index are destroyed and use the dead image, which is still
			// centred using the live ball's size.
			if(pos < gameObjectVariables.tmp1){
				this.ballDead.draw((int)gameObjectVariables.x + x, (int)gameObjectVariables.y + y, 0.0f, 255, (this.ball.getWidth() >> 1), (this.ball.getHeight() >> 1));
			} else {
				this.ball.draw((int)gameObjectVariables.x + x, (int)gameObjectVariables.y + y, 0.0f, 255, (this.ball.getWidth() >> 1), (this.ball.getHeight() >> 1));
			}
		}

		private void drawPinAt(int pos, GameObjectVariables gameObjectVariables){
			int x = (int)(ringTableX[pos] * ringRad);
			int y = (int)(ringTableY[pos] * ringRad);
			// Positions 0 and 4, the top and bottom of the ring, use the second pin image; pins
			// pivot on their left edge at the ball point.
			if(pos == 0 || pos == 4){
				this.pin2.draw((int)gameObjectVariables.x + x, (int)gameObjectVariables.y + y, pinTable[pos], 255, 0, (this.pin2.getHeight() >> 1));
			} else {
				this.pin1.draw((int)gameObjectVariables.x + x, (int)gameObjectVariables.y + y, pinTable[pos], 255, 0, (this.pin1.getHeight() >> 1));
			}
		}

		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables){
			gameObjectVariables.tmp2++;
			// After each ball change the first shot waits until frame 40, and later shots come
			// every 20 frames, at 40, 60, 80 and so on.
			if(gameObjectVariables.tmp2 < 40){
				return;
			}

			if(gameObjectVariables.tmp2 % 20 != 0){
				return;
			}

			x = (int)(ringTableX[(int)gameObjectVariables.tmp1] * ringRad);
			y = (int)(ringTableY[(int)gameObjectVariables.tmp1] * ringRad);

			bulletVariables.x = gameObjectVariables.x + x - 12;
			bulletVariables.y = gameObjectVariables.y + y;
			bulletVariables.speed = 8;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
			// Aimed from the active ball toward the player's position at the moment of firing, so
			// the shot does not follow the player afterwards.
			bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;
			bulletVariables.tmp2 = -5; //fix for the strange way bullet is drawn
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);

		}

		public float getButtonX(GameObjectVariables gameObjectVariables){
			return gameObjectVariables.x + ringTableX[(int)gameObjectVariables.tmp1] * ringRad - 1;
		}
		public float getButtonY(GameObjectVariables gameObjectVariables){
			return gameObjectVariables.y + ringTableY[(int)gameObjectVariables.tmp1] * ringRad - 16;//magic height correction
		}

		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables){
			if(gameObjectVariables.hitsLeft <= 0){

				explosionInit.x = getButtonX(gameObjectVariables);
				explosionInit.y = getButtonY(gameObjectVariables);
				gameObjectCreator.createStandardExplosion(explosionInit);
				// Each ball takes 50 hits; the next ball starts with a fresh 50, and its button
				// intro scale restarts.
				gameObjectVariables.hitsLeft = 50;
				gameObjectVariables.tmp1++;
				gameObjectVariables.buttonIntroScale = GameObjectVariables.InitialbuttonIntroScale;


				// All eight balls are gone: the button is removed, each position explodes without
				// its own sound and one large explosion sound plays instead.
				if(gameObjectVariables.tmp1 == 8){

					gameObjectVariables.button = null;
					for (int i=0;i<8;i++){
						x = (int)(ringTableX[i] * ringRad);
						y = (int)(ringTableY[i] * ringRad);
						explosionInit.x = gameObjectVariables.x + x;
						explosionInit.y = gameObjectVariables.y + y;
						gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
					}
					gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);

					return true;
				} else {

					// Resetting the frame counter gives the next ball the same 40-frame wait
					// before it fires.
					gameObjectVariables.tmp2 = 0;
				}
			}
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator){
			gameObjectVariables.tmp1 = 0;
			gameObjectVariables.tmp2 = 0;
			gameObjectVariables.hitsLeft = 50;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables){
		}

	}
}
