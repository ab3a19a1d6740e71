/*
 * Lake boss with two mirrored two-segment pin arms. In update, facing swings between 0 and 80 by
 * tmp2, and tmp3 bends the second segment between 0 and 30 by tmp4. tmp1 starts at -400, so
 * nothing fires for 400 frames. After that the spread pattern runs every frame, restarts every 180
 * frames, and the arm tips fire aimed bullets every 60 frames. Firing recomputes the drawn tip
 * position through calcPinWeaponCoords, which leaves its result in the x and y fields.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.objecthandling.enemies;

namespace com.welsavio.engine.game.objecthandling.enemies.lake {
	public class LakeBoss : GameObject {
		
		private com.welsavio.engine.adapters.ImageAdapter image;
		private com.welsavio.engine.adapters.ImageAdapter pin;
		private com.welsavio.engine.adapters.ImageAdapter pinBall;
		
		private GameObjectCollection gameObjectCollection;
		
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectVariables bulletVariables = new GameObjectVariables();
		private GameObjectVariables mainPlayerVariables;
		
		/// <summary>
		/// Tip offset written by calcPinWeaponCoords and read straight after by firePinWeapon. It
		/// is shared state, so the two calls must stay back to back.
		/// </summary>
		private float x;
		private float y;
		
		public LakeBoss(com.welsavio.engine.adapters.ImageAdapter image, com.welsavio.engine.adapters.ImageAdapter pin, com.welsavio.engine.adapters.ImageAdapter pinBall, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.pin = pin;
			this.pinBall = pinBall;
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			// Upper arm hangs 30 inside the top edge and uses facing and -tmp3. The lower arm sits
			// 30 inside the bottom edge with both angles negated, so it mirrors the upper one.
			drawPinWeapon(gameObjectVariables.x + 60, gameObjectVariables.y - (image.getHeight() >> 1) + 30, gameObjectVariables.facing, -gameObjectVariables.tmp3, gameObjectVariables);
			drawPinWeapon(gameObjectVariables.x + 60, gameObjectVariables.y + (image.getHeight() >> 1) - 30, -gameObjectVariables.facing, gameObjectVariables.tmp3, gameObjectVariables);
			
			pin.draw((int)gameObjectVariables.x + 100, (int)gameObjectVariables.y, 0, 255, 0, pin.getHeight() >> 1);
			
			// Body drawn last, on top of the arms, anchored 112 pixels in from its right edge and
			// at half its height.
			image.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, image.getWidth() - 112, image.getHeight() >> 1);
		}
		
		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}
		
		/// <summary>
		/// First segment: rotated by angle1 and anchored at its right end, with a ball at the
		/// joint. Rotating (-width, 0) by angle1 moves to the segment's far end. The second segment
		/// turns by angle1 + angle2, so angle2 bends it relative to the first. A ball marks the
		/// tip. x and y here are the parameters, not the fields.
		/// </summary>
		public void drawPinWeapon(float x, float y, float angle1, float angle2, GameObjectVariables gameObjectVariables) {
			pin.draw((int)x, (int)y, angle1, 255, pin.getWidth(), pin.getHeight() >> 1);
			pinBall.draw((int)x, (int)y, 0, 255, pinBall.getWidth() >> 1, pinBall.getHeight() >> 1);
			
			gameObjectVariables.vectorUtil.rotate((-pin.getWidth()), 0, angle1);
			x += gameObjectVariables.vectorUtil.tmpVectorX;
			y += gameObjectVariables.vectorUtil.tmpVectorY;
				
			pin.draw((int)x, (int)y, angle2 + angle1, 255, pin.getWidth(), pin.getHeight() >> 1);
			pinBall.draw((int)x, (int)y, 0, 255, pinBall.getWidth() >> 1, pinBall.getHeight() >> 1);
			
			gameObjectVariables.vectorUtil.rotate(-pin.getWidth(), 0, angle2 + angle1);
			x += gameObjectVariables.vectorUtil.tmpVectorX;
			y += gameObjectVariables.vectorUtil.tmpVectorY;
			
			pinBall.draw((int)x, (int)y, 0, 255, pinBall.getWidth() >> 1, pinBall.getHeight() >> 1);
		}
		
		/// <summary>
		/// Repeats drawPinWeapon's rotation chain from (0, 0), giving the tip's offset from the arm
		/// base. It must stay in step with drawPinWeapon or bullets will leave from the wrong spot.
		/// </summary>
		private void calcPinWeaponCoords(float angle1, float angle2, GameObjectVariables gameObjectVariables) {
			x = 0;
			y = 0;
			
			gameObjectVariables.vectorUtil.rotate((-pin.getWidth()), 0, angle1);
			x += gameObjectVariables.vectorUtil.tmpVectorX;
			y += gameObjectVariables.vectorUtil.tmpVectorY;
			
			gameObjectVariables.vectorUtil.rotate(-pin.getWidth(), 0, angle2 + angle1);
			x += gameObjectVariables.vectorUtil.tmpVectorX;
			y += gameObjectVariables.vectorUtil.tmpVectorY;
		}
		
		private void firePinWeapon(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// Uses the upper arm's angles only. Because the lower arm is drawn with both angles
			// negated, its tip is taken as the same offset with y flipped.
			calcPinWeaponCoords(gameObjectVariables.facing, -gameObjectVariables.tmp3, gameObjectVariables);
			
			bulletVariables.tmp2 = 28;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
			bulletVariables.speed = 5;
			// bulletVariables is reused, so speed, facing and tmp2 set here carry over to the
			// second bullet.
			bulletVariables.facing = 0;
			bulletVariables.x = gameObjectVariables.x + 60 + x;
			bulletVariables.y = gameObjectVariables.y - (image.getHeight() >> 1) + 30 + y;
			bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90.0f;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
			
			bulletVariables.x = gameObjectVariables.x + 60 + x;
			// Mirror of the upper tip: the offset y is subtracted from the lower arm's base.
			bulletVariables.y = gameObjectVariables.y + (image.getHeight() >> 1) - 30 - y;
			bulletVariables.direction = -Main.math.atan2(bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90.0f;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
		}
		
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			
			// tmp3 starts at 15 with step -0.25: it reaches 0 after 60 frames, flips, and climbs
			// to 30 over the next 120.
			gameObjectVariables.tmp3 += gameObjectVariables.tmp4;
			
			if(gameObjectVariables.tmp3 >= 30 || gameObjectVariables.tmp3 <= 0) {
				gameObjectVariables.tmp4 *= -1;
			}
			
			// facing starts at 15 with step -0.5: it reaches 0 after 30 frames, then swings up to
			// 80 over 160.
			gameObjectVariables.facing += gameObjectVariables.tmp2;
			
			if(gameObjectVariables.facing >= 80 || gameObjectVariables.facing <= 0) {
				gameObjectVariables.tmp2 *= -1;
			}
			
			gameObjectVariables.tmp1++;
			
			// Nothing fires during the 400 frames while tmp1 climbs from -400. On the first frame
			// with tmp1 = 0, both checks below pass, so the pattern restarts and the first pin
			// volley fires together.
			if(gameObjectVariables.tmp1 >= 0) {
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
				
				// Restarts at tmp1 0, 180, 360 and so on; since 180 is a multiple of 60, every
				// third pin volley lands on a restart.
				if(gameObjectVariables.tmp1 % 180 == 0) {
					initBulletPatt(gameObjectCreator, gameObjectVariables);
				}
				
				if(gameObjectVariables.tmp1 % 60 == 0) {
					firePinWeapon(gameObjectCreator, gameObjectVariables);
				}
			}
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		/// <summary>
		/// Returns true only when hitsLeft is zero or below. The antagonist is added with the
		/// centre position before the explosion ring overwrites explosionInit.
		/// </summary>
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				
				gameObjectCreator.addExplosion(gameObjectCollection.cardPickUp, explosionInit);
				
				// The button position equals the boss position here, so this explosion lands at
				// the centre.
				explosionInit.x = getButtonX(gameObjectVariables);
				explosionInit.y = getButtonY(gameObjectVariables);
				
				gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				
				gameObjectCollection.bossAntagonist.currentBoss = BossAntagonist.LAKE;
				gameObjectCreator.addEnemy(gameObjectCollection.bossAntagonist, explosionInit);
				
				for(int i = 0; i < 8; i++) {
					// Eight explosions 45° apart on radius 290, starting from the current facing.
					gameObjectVariables.vectorUtil.rotate(0, 290, gameObjectVariables.facing + i * 45);
					explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
					explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
					gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
				}
				
				gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);
				
				return true;
			}
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			
			// tmp1 = -400 gives the silent lead-in before attacks start.
			gameObjectVariables.hitsLeft = 4000;
			gameObjectVariables.tmp1 = -400;
			gameObjectVariables.tmp2 = -0.5f;
			gameObjectVariables.tmp4 = -0.25f;
			gameObjectVariables.facing = 15;
			gameObjectVariables.tmp3 = 15;
			// Shifts the boss 300 pixels along x before the pattern is anchored, so the first
			// pattern starts from the shifted position.
			gameObjectVariables.x += 300;
			
			initBulletPatt(gameObjectCreator, gameObjectVariables);
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
		
		private void initBulletPatt(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
			gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
			gameObjectVariables.bulletPatternVariables.numBullets = 40;
			gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
			gameObjectVariables.bulletPatternVariables.startTime = 20;
			gameObjectVariables.bulletPatternVariables.endTime = 140;
			// 360 - 360/40 = 351, so the 40 bullets sit 9° apart; endTime is 140 here against 220
			// in the forest boss.
			gameObjectVariables.bulletPatternVariables.ringSize = 360 - 360 / gameObjectVariables.bulletPatternVariables.numBullets;
			gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
		}
	}
}
