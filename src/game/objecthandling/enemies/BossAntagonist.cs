/*
 * A boss enemy that draws one of five sprites picked by currentBoss and runs in two phases.
 * Because init sets deadAnim, update starts with an entry phase: x swings along a sine around
 * originalX while y steps by 2 toward 360. When y reaches 360 exactly, the ring-aim pattern is
 * initialised and the normal phase begins. In that phase y bobs around 360, the boss position is
 * fed to the pattern each frame, and aimed bullets go out every 13th frame. Once hitsLeft is
 * spent, hit sets off a burst of 24 explosions and drops a card pickup.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.objecthandling.movement;

namespace com.welsavio.engine.game.objecthandling.enemies {
	public class BossAntagonist : GameObject {
		/// <summary>
		/// Values for the public currentBoss field; draw matches each one to its sprite.
		/// </summary>
		public const int FOREST = 0;
		public const int BEACH = 1;
		public const int GOLD = 2;
		public const int LAKE = 3;
		public const int CONSTRUCT = 4;

		private ImageAdapter main;
		private ImageAdapter beach;
		private ImageAdapter gold;
		private ImageAdapter lake;
		private ImageAdapter construct;
		public int currentBoss;
		
		private GameObjectCollection gameObjectCollection;

		/// <summary>
		/// A single template reused for every aimed bullet; its fields are rewritten before each
		/// addEnemyBullet call.
		/// </summary>
		private GameObjectVariables bulletVariables;
		
		GamepadButton buttonX;
		GamepadButton buttonB;
		GamepadButton buttonY;
		GamepadButton buttonA;

		/// <summary>
		/// sinIndex drives the normal-phase bob, deadAnimSinIndex drives the entry swing, and
		/// originalX is the x captured by init that the swing is measured from.
		/// </summary>
		private float sinIndex;
		private bool deadAnim;
		private float originalX;
		private float deadAnimSinIndex;

		GameObjectVariables mainPlayerVariables;

		private GameObjectVariables explosionInit = new GameObjectVariables ();

		public BossAntagonist (ImageAdapter main, ImageAdapter beach, ImageAdapter gold, ImageAdapter lake, ImageAdapter construct, GamepadButton buttonB, GamepadButton buttonX, GamepadButton buttonY, GamepadButton buttonA, GameObjectCollection gameObjectCollection) {
			this.buttonB = buttonB;
			this.buttonX = buttonX;
			this.buttonY = buttonY;
			this.buttonA = buttonA;
			this.gameObjectCollection = gameObjectCollection;	
			this.main = main;
			this.beach = beach;
			this.gold = gold;
			this.lake = lake;
			this.construct = construct;
			this.bulletVariables = new GameObjectVariables ();
		}

		public void draw (GameObjectVariables gameObjectVariables) {
			// Any currentBoss value outside FOREST..CONSTRUCT draws nothing.
			if (currentBoss == FOREST) {
				main.draw ((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 114, main.getHeight () >> 1);
			} else if (currentBoss == BEACH) {
				beach.draw ((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 257, beach.getHeight () >> 1);
			} else if (currentBoss == GOLD) {
				gold.draw ((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 114, gold.getHeight () >> 1);
			} else if (currentBoss == LAKE) {
				lake.draw ((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 213, lake.getHeight () >> 1);
			} else if (currentBoss == CONSTRUCT) {
				construct.draw ((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 296, construct.getHeight () >> 1);
			}
		}
		
		public void drawButton (GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw (gameObjectVariables, (int)getButtonX (gameObjectVariables), (int)getButtonY (gameObjectVariables));
		}

		public void update (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if (!deadAnim) {
				// y stays between 260 and 460 as sin runs from -1 to 1.
				gameObjectVariables.y = 360 + 100 * Main.math.sin (sinIndex);
				sinIndex += 0.5f;
			}
			if (deadAnim) {
				gameObjectVariables.x = originalX + 100 * Main.math.sin (deadAnimSinIndex);
				// The swing index climbs by 9 until it reaches 90 (10 frames from 0), then climbs
				// by 1 and is held at 180.
				if (deadAnimSinIndex < 90) {
					deadAnimSinIndex += 9;
				} else {
					deadAnimSinIndex ++;
				}
				if (deadAnimSinIndex > 180) {
					deadAnimSinIndex = 180;
				}
				// Steps of 2 land exactly on 360 only because init rounded y to an even number.
				if (gameObjectVariables.y > 360) {
					gameObjectVariables.y -= 2;
				}
				if (gameObjectVariables.y < 360) {
					gameObjectVariables.y += 2;
				}
				if (gameObjectVariables.y == 360) {
					deadAnim = false;
					// The entry is over, so the ring-aim pattern is set up once, anchored 17 to
					// the right of the boss, before the normal phase starts calling its update.
					gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x + 17;
					gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
					gameObjectVariables.bulletPatternVariables.numBullets = 23;
					gameObjectVariables.bulletPatternVariables.ringSize = 150;
					gameObjectVariables.bulletPatternVariables.startTime = 10;
					gameObjectVariables.bulletPatternVariables.endTime = 60050;
					gameObjectCollection.bulletPatternRingAim.init (gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
				}
			}
			
			if (!deadAnim) {
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				gameObjectCollection.bulletPatternRingAim.update (gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
				
				gameObjectVariables.tmp2++;
				// tmp2 counts normal-phase frames. Everything below runs only on multiples of 13:
				// 13, 26 and so on.
				if (gameObjectVariables.tmp2 % 13 != 0) {
					return;
				}
				bulletVariables.x = gameObjectVariables.x;
				bulletVariables.y = gameObjectVariables.y;
				bulletVariables.tmp2 = 5;
				mainPlayerVariables = gameObjectCreator.getMainPlayerVariables ();
				// The shot direction is derived from the offset between the boss and the main
				// player through atan2, then negated and shifted by 90.
				bulletVariables.direction = - Main.math.atan2 (bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;
				bulletVariables.speed = 5;
				gameObjectCreator.addEnemyBullet (gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
				if (GameDifficultyParameters.numberOfButtons >= 3) {
					// Subtracting 20 and then adding 40 gives base-20 and base+20. The base is
					// recomputed for each volley, so the shift never builds up.
					bulletVariables.direction -= 20;
					gameObjectCreator.addEnemyBullet (gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
					bulletVariables.direction += 40;
					gameObjectCreator.addEnemyBullet (gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
				}
			}
		}

		public float getButtonX (GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}

		public float getButtonY (GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public bool hit (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// hitsLeft is not changed here. hit only reports and plays the death once the value is
			// zero or below.
			if (gameObjectVariables.hitsLeft <= 0) {
				for (int i = 0; i < 24; i ++) {
					// The angle steps by 45, so the 8 directions repeat three times while the
					// radius grows as 100 + 8i. For example, the facing+0 direction gets radii
					// 100, 164 and 228.
					gameObjectVariables.vectorUtil.rotate (0, 100 + i * 8, gameObjectVariables.facing + i * 45);
					explosionInit.x = gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
					explosionInit.y = gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
					gameObjectCreator.createStandardExplosionWithoutSound (explosionInit);
				}
				gameObjectCreator.getSounds ().megaBossExplosion.play (0, 0, 50);
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.addExplosion (gameObjectCollection.cardPickUp, explosionInit);
				return true;
			}
			return false;
		}
		
		public void init (GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.tmp2 = 0;
			gameObjectVariables.hitsLeft = 2000;
			gameObjectVariables.button = buttonA;
			sinIndex = 0;
			deadAnim = true;
			// Rounds y down to an even value so the entry can stop exactly at 360. For example, y
			// 363 gives (int)181.5 = 181, which becomes 362.
			gameObjectVariables.y = ((int)(gameObjectVariables.y / 2)) * 2;
			originalX = gameObjectVariables.x;
		}

		public void childUpdate (GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
}
