/*
 * Runs a boss made of a fixed base and a visir that swings between 0 and 90 degrees. update drives
 * three counters in its variables. tmp2 is the swing step. tmp3 delays a spread ring pattern run
 * through gameObjectCollection.bulletPatternSpread. tmp1 runs a 240-frame cycle that restarts the
 * pattern and fires half-moon bullets from the visir tip. Once hitsLeft is zero or below, hit
 * drops a card, rings the boss with explosions and spawns the boss antagonist in its place.
 */
namespace com.welsavio.engine.game.objecthandling.enemies.mountain {
	using ImageAdapter = com.welsavio.engine.adapters.ImageAdapter;

	public class GoldBoss : GameObject {
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private ImageAdapter baseImage;
		private ImageAdapter visir;
		
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables = new GameObjectVariables();
		
		/// <summary>
		/// Init GoldBoss </summary>
		public GoldBoss(ImageAdapter baseImage, ImageAdapter visir, GameObjectCollection gameObjectCollection) {
			this.baseImage = baseImage;
			this.visir = visir;
			this.gameObjectCollection = gameObjectCollection;
		}
		
		/// <summary>
		/// Update function  </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="childVariables"> </param>
		/// <param name="motherVariables"> </param>
		public virtual void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
		
		/// <summary>
		/// Draw GoldBoss </summary>
		/// <param name="gameObjectVariables"> </param>
		public virtual void draw(GameObjectVariables gameObjectVariables) {
			// The base ignores facing and uses a fixed origin of (500, 364). The visir is drawn at
			// (x - 80, y + 40) and turns about a point 95 pixels beyond its right edge.
			baseImage.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, 0, 255, 500, 364);
			visir.draw((int) gameObjectVariables.x - 80, (int) gameObjectVariables.y + 40, gameObjectVariables.facing, 255, visir.getWidth() + 95, visir.getHeight() >> 1);
		}
		
		public virtual void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int) getButtonX(gameObjectVariables), (int) getButtonY(gameObjectVariables));
		}
		
		/// <summary>
		/// Get X location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonX(GameObjectVariables gameObjectVariables) {
			// The button sits 12 pixels right and 41 pixels down from the boss position.
			return gameObjectVariables.x + 12;
		}
		
		/// <summary>
		/// Get Y location of button </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y + 41;
		}
		
		/// <summary>
		/// Happens when the object is hit </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		/// <returns> </returns>
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if (gameObjectVariables.hitsLeft <= 0) {
				// The card is dropped 300 pixels up and left of the boss.
				explosionInit.x = gameObjectVariables.x - 300;
				explosionInit.y = gameObjectVariables.y - 300;
				
				gameObjectCreator.addExplosion(gameObjectCollection.cardPickUp, explosionInit);
				
				// Eight silent explosions 150 pixels out and 45 degrees apart make one full ring,
				// and the sound plays once afterwards.
				for (int i = 0; i < 8; i++) {
					gameObjectVariables.vectorUtil.rotate(0, 150, gameObjectVariables.facing + (i * 45));
					explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
					explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
					gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				}
				
				gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50); 
				// explosionInit is moved back to the boss centre because the loop left it on the
				// ring.
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				// The antagonist is spawned at the boss position with currentBoss set to GOLD.
				gameObjectCollection.bossAntagonist.currentBoss = BossAntagonist.GOLD;
				gameObjectCreator.addEnemy(gameObjectCollection.bossAntagonist, explosionInit);
			    return true;
			}
			return false;
		}
		
		/// <summary>
		/// Refills the pattern variables held on this boss. ringSize = 360 - 360 / 30 = 348 spaces
		/// the 30 bullets 12 degrees apart, so the last bullet does not land on the first.
		/// </summary>
		private void initBulletPatt(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
			gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
			gameObjectVariables.bulletPatternVariables.numBullets = 30;
			gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
			gameObjectVariables.bulletPatternVariables.startTime = 20;
			gameObjectVariables.bulletPatternVariables.endTime = 100;
			gameObjectVariables.bulletPatternVariables.ringSize = 360 - (360 / gameObjectVariables.bulletPatternVariables.numBullets);
			
			gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
		}
		
		/// <summary>
		/// Init the GoldBoss </summary>
		/// <param name="gameObjectVariables"> </param>
		/// <param name="gameObjectCreator"> </param>
		public virtual void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// tmp1 starts at -370 and first reaches 240 after 610 frames. tmp3 starts at -490, so
			// the spread begins after 490 frames. tmp2 is the one-degree swing step.
			gameObjectVariables.tmp1 = -370;
			gameObjectVariables.tmp3 = -490;
			gameObjectVariables.tmp2 = 1;
			gameObjectVariables.hitsLeft = 3500;
			// Moves the spawn 500 pixels right before the pattern takes the position.
			gameObjectVariables.x += 500;
			initBulletPatt(gameObjectCreator, gameObjectVariables);
		}
		
		/// <summary>
		/// Update function for the GoldBoss </summary>
		/// <param name="gameObjectCreator"> </param>
		/// <param name="gameObjectVariables"> </param>
		public virtual void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.facing += gameObjectVariables.tmp2;
			// The step flips at either limit. For example, starting from 0, facing climbs one
			// degree per frame to 90 and then falls back to 0.
			if (gameObjectVariables.facing >= 90 || gameObjectVariables.facing <= 0) {
				gameObjectVariables.tmp2 *= -1;
			}
			
			gameObjectVariables.tmp3++;
			if (gameObjectVariables.tmp3 >= 0) {
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				// The ring start follows the visir angle, negated.
				gameObjectVariables.bulletPatternVariables.ringStartDirection = -gameObjectVariables.facing;
				gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
			}
			
			gameObjectVariables.tmp1++;
			// Every 240 frames the pattern is restarted and tmp1 returns to 0.
			if (gameObjectVariables.tmp1 == 240) {
				initBulletPatt(gameObjectCreator, gameObjectVariables);
				gameObjectVariables.tmp1 = 0;
			}
			
			// Half-moon shots fire only while tmp1 is between 120 and 160 in steps of 5. That
			// gives 9 shots per cycle, and none during the first negative countdown.
			if (gameObjectVariables.tmp1 < 120) {
				return;
			}
			
			if (gameObjectVariables.tmp1 > 160) {
				return;
			}
			
			if (gameObjectVariables.tmp1 % 5 != 0) {
				return;
			}
			
			// Rotating a vector the length of the visir width plus 90, pointing left, by facing
			// finds the visir tip. Adding the (-50, 40) offset turns it into the spawn point.
			gameObjectVariables.vectorUtil.rotate(-(visir.getWidth() + 90), 0, gameObjectVariables.facing);
			
			float x = gameObjectVariables.x - 50 + gameObjectVariables.vectorUtil.tmpVectorX;
			float y = gameObjectVariables.y + 40 + gameObjectVariables.vectorUtil.tmpVectorY;
			
			bulletVariables.x = x;
			bulletVariables.y = y;
			bulletVariables.tmp2 = 5;
			// direction is set from facing here and then overwritten, so the bullet goes out with
			// both facing and direction at the boss facing minus 180.
			bulletVariables.direction = gameObjectVariables.facing;
			bulletVariables.speed = 6;
			bulletVariables.facing = gameObjectVariables.facing - 180;
			bulletVariables.direction = bulletVariables.facing;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
		}
	}
}
