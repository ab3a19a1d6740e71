/*
 * Runs a boss in four phases. Each phase ends when hitsLeft reaches zero, after which hit switches
 * off one body part, refills hitsLeft to 3400, attaches a new button, prepares that phase's bullet
 * pattern and advances state. update keeps the boss bobbing vertically, plays a sideways recoil
 * after each phase change, fires the current phase's weapons and adds periodic shots aimed at the
 * main player. draw skips the parts whose dead flags hit has set. The dome positions come from
 * setLaserPositions, which writes the shared xx and yy fields that drawing and firing read right
 * after calling it.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.space {
    public class FinalAntagonist : GameObject {
		private ImageAdapter main;
		private ImageAdapter tail;
		private ImageAdapter top;
		private ImageAdapter bottom;
		private ImageAdapter laserdome;
		private ImageAdapter pin;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		private GameObjectVariables mainPlayerVariables;
		/// <summary>
		/// Scratch results of setLaserPositions. They stay valid only until the next call, so each
		/// caller reads them immediately after.
		/// </summary>
		private float xx;
		private float yy;
		/// <summary>
		/// Phase index: 0 lasers with button A, 1 top and bottom with B, 2 tail with X, 3 core with
		/// Y. Only hit advances it.
		/// </summary>
		private int state;
		private float laserDomeRotation;
		private bool lasersDead;
		private bool topAndBottomDead;
		private GamepadButton buttonX;
		private GamepadButton buttonB;
		private GamepadButton buttonY;
		private GamepadButton buttonA;
		private com.welsavio.engine.game.hud.ScreenTexts screenTexts;
		private bool tailDead;
		private float sinIndex;
		private bool deadAnim;
		private float originalX;
		private float deadAnimSinIndex;
		public FinalAntagonist(com.welsavio.engine.game.hud.ScreenTexts screenTexts, ImageAdapter main, ImageAdapter tail, ImageAdapter top, ImageAdapter bottom, ImageAdapter laserdome, ImageAdapter pin, GamepadButton buttonB, GamepadButton buttonX, GamepadButton buttonY, GamepadButton buttonA, GameObjectCollection gameObjectCollection) {
			this.screenTexts = screenTexts;
			this.buttonB = buttonB;
			this.buttonX = buttonX;
			this.buttonY = buttonY;
			this.buttonA = buttonA;
			this.gameObjectCollection = gameObjectCollection;
			this.main = main;
			this.tail = tail;
			this.top = top;
			this.bottom = bottom;
			this.laserdome = laserdome;
			this.pin = pin;
			bulletVariables = new GameObjectVariables();
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			if(!tailDead) {
				tail.draw((int)gameObjectVariables.x+15, (int)gameObjectVariables.y, 0, 255, 0, tail.getHeight()>>1);
			}
			if(!lasersDead) {
				drawLaserDomes(gameObjectVariables);
			}
			if(!topAndBottomDead) {
				drawTopAndBottom(gameObjectVariables);
			}
			// The main body is drawn last, over the remaining parts, rotated by facing about a
			// point 114 pixels in and halfway down.
			main.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 114, main.getHeight()>>1);
		}
		
		public void drawTopAndBottom(GameObjectVariables gameObjectVariables) {
			top.draw((int)gameObjectVariables.x-22, (int)gameObjectVariables.y-28, 0, 255, 68, top.getHeight());
			bottom.draw((int)gameObjectVariables.x-22, (int)gameObjectVariables.y+28, 0, 255, 68, 0);
		}
		
		public void drawLaserDomes(GameObjectVariables gameObjectVariables) {
			
			// Each pin is drawn twice, at rot-50 and at rot, and the pair is mirrored above and
			// below by negating the angle. init sets laserDomeRotation to 175 and this class never
			// changes it, so the pins sit at 125 and 175.
			pin.draw((int)gameObjectVariables.x-22, (int)gameObjectVariables.y-48-32, -((int)laserDomeRotation-50), 255, 0, pin.getHeight()>>1);
			pin.draw((int)gameObjectVariables.x-22, (int)gameObjectVariables.y+48+32, ((int)laserDomeRotation-50), 255, 0, pin.getHeight()>>1);
			pin.draw((int)gameObjectVariables.x-22, (int)gameObjectVariables.y-48-32, -((int)laserDomeRotation), 255, 0, pin.getHeight()>>1);
			pin.draw((int)gameObjectVariables.x-22, (int)gameObjectVariables.y+48+32, ((int)laserDomeRotation), 255, 0, pin.getHeight()>>1);
			
			// The same sign and angle pairs place the four domes at each pin's far end, so drawing
			// and the phase-0 lasers in update stay aligned.
			setLaserPositions(-1, laserDomeRotation-50, gameObjectVariables);
			laserdome.draw((int)gameObjectVariables.x-22+(int)xx, (int)gameObjectVariables.y-48-32+(int)yy, 0, 255, laserdome.getWidth()>>1, laserdome.getHeight()>>1);
			setLaserPositions(1, laserDomeRotation-50, gameObjectVariables);
			laserdome.draw((int)gameObjectVariables.x-22+(int)xx, (int)gameObjectVariables.y+48+32+(int)yy, 0, 255, laserdome.getWidth()>>1, laserdome.getHeight()>>1);
			setLaserPositions(-1, laserDomeRotation, gameObjectVariables);
			laserdome.draw((int)gameObjectVariables.x-22+(int)xx, (int)gameObjectVariables.y-48-32+(int)yy, 0, 255, laserdome.getWidth()>>1, laserdome.getHeight()>>1);
			setLaserPositions(1, laserDomeRotation, gameObjectVariables);
			laserdome.draw((int)gameObjectVariables.x-22+(int)xx, (int)gameObjectVariables.y+48+32+(int)yy, 0, 255, laserdome.getWidth()>>1, laserdome.getHeight()>>1);
		}
		
		private void setLaserPositions(float rotationSign, float rot, GameObjectVariables gameObjectVariables) {
			// Rotates the vector (pin width, 0) by sign times rot through vectorUtil and copies
			// its temporary result into xx and yy. A sign of -1 gives the upper pins and 1 the
			// lower.
			xx = pin.getWidth();
			yy = 0;
			gameObjectVariables.vectorUtil.rotate(xx, yy, rotationSign*rot);
			xx = gameObjectVariables.vectorUtil.tmpVectorX;
			yy = gameObjectVariables.vectorUtil.tmpVectorY;
		}
		
		
		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}
		
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			drawText(gameObjectCreator);
			
			// y follows 360 plus 100 times the sine of sinIndex, which grows 0.5 per update, so y
			// stays between 260 and 460.
			gameObjectVariables.y = 360+(Main.math.sin(sinIndex))*100;
			sinIndex+=0.5f;
			if(deadAnim) {
				// Recoil after each phase end: x swings up to 100 away from originalX and back.
				// The index rises 9 per update from 0 to 90 (10 updates), then 1 per update until
				// it lands exactly on 180 (90 updates) and the animation stops. originalX is
				// recorded only when phase 0 ends.
				gameObjectVariables.x = originalX+(Main.math.sin(deadAnimSinIndex))*100;
				if(deadAnimSinIndex<90) {
					deadAnimSinIndex+=9;
				} else {
					deadAnimSinIndex+=1;
				}
				if(deadAnimSinIndex==180) {
					deadAnim = false;
				}
			}
			gameObjectVariables.tmp1++;
			// Phase 0 sends one fat laser from each of the four domes every 120 updates. Each
			// laser has this boss as mother, with an offset 70 left of the body plus the rotated
			// pin vector, and starts at that offset from the current position.
			if(state==0) {
				if(gameObjectVariables.tmp1%120==0) {
					setLaserPositions(-1, laserDomeRotation-50, gameObjectVariables);
					bulletVariables.speed = 5;
					bulletVariables.direction = 0;
					bulletVariables.mother = gameObjectVariables;
					bulletVariables.motherOffsetX = -70+(int)xx;
					bulletVariables.motherOffsetY = -80+(int)yy;
					bulletVariables.x = gameObjectVariables.x+bulletVariables.motherOffsetX;
					bulletVariables.y = gameObjectVariables.y+bulletVariables.motherOffsetY;
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);
					
					
					setLaserPositions(1, laserDomeRotation-50, gameObjectVariables);
					bulletVariables.speed = 5;
					bulletVariables.direction = 0;
					bulletVariables.mother = gameObjectVariables;
					bulletVariables.motherOffsetX = -70+(int)xx;
					bulletVariables.motherOffsetY = 80+(int)yy;
					bulletVariables.x = gameObjectVariables.x+bulletVariables.motherOffsetX;
					bulletVariables.y = gameObjectVariables.y+bulletVariables.motherOffsetY;
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);
					
					
					setLaserPositions(-1, laserDomeRotation, gameObjectVariables);
					bulletVariables.speed = 5;
					bulletVariables.direction = 0;
					bulletVariables.mother = gameObjectVariables;
					bulletVariables.motherOffsetX = -70+(int)xx;
					bulletVariables.motherOffsetY = -80+(int)yy;
					bulletVariables.x = gameObjectVariables.x+bulletVariables.motherOffsetX;
					bulletVariables.y = gameObjectVariables.y+bulletVariables.motherOffsetY;
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);
					
					
					setLaserPositions(1, laserDomeRotation, gameObjectVariables);
					bulletVariables.speed = 5;
					bulletVariables.direction = 0;
					bulletVariables.mother = gameObjectVariables;
					bulletVariables.motherOffsetX = -70+(int)xx;
					bulletVariables.motherOffsetY = 80+(int)yy;
					bulletVariables.x = gameObjectVariables.x+bulletVariables.motherOffsetX;
					bulletVariables.y = gameObjectVariables.y+bulletVariables.motherOffsetY;
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.fatLaser, bulletVariables);
				}
			} else if(state==1) {
				// Phase 1 runs one spread pattern from two emitters, 52 above and 52 below the
				// body centre (24+28), sharing one pattern state.
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x+32;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y-24-28;
				gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
				gameObjectVariables.bulletPatternVariables.time--;
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x+32;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y+24+28;
				gameObjectCollection.bulletPatternSpread.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
			} else if(state==2) {
				// Phase 2 runs the ring-aim pattern that hit initialised, from 17 right of the
				// body.
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x+17;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				gameObjectCollection.bulletPatternRingAim.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);

			} else if(state==3) {
				// Phase 3 reuses the phase-2 ring-aim state without re-initialising it, centred on
				// the body. It also thins the aimed shots: tmp2 must be a multiple of 13 and tmp1
				// a multiple of 20. Both advance once per update here, so that coincidence recurs
				// every 260 updates.
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				gameObjectCollection.bulletPatternRingAim.update(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
				gameObjectVariables.tmp2++;
				if(gameObjectVariables.tmp2%13!=0) {
					return;
				}
			}
			if(gameObjectVariables.tmp1%20!=0) {
				return;
			}
			
			// The aimed shot comes every 20 updates in phases 0 to 2. Its direction is the negated
			// atan2 of the offset from the player, minus 90, the same formula MainBullet uses for
			// homing.
			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.y = gameObjectVariables.y;
			
			
			bulletVariables.tmp2 = 5;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables();
			bulletVariables.direction = -Main.math.atan2(bulletVariables.x-mainPlayerVariables.x, bulletVariables.y-mainPlayerVariables.y)-90;
			
			bulletVariables.speed = 5;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			
			
			
		}
		
		private void drawText(GameObjectCreator gameObjectCreator) {
			gameObjectCreator.getScreenTexts().setTutorialText(state);
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) { 
		
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// Returns true only when the final phase ends. Each earlier phase end restarts the
			// recoil, refills 3400 hit points and returns false after advancing state.
			if(gameObjectVariables.hitsLeft<=0) {
				deadAnim = true;
				deadAnimSinIndex = 0;
				if(state==0) {
					originalX = gameObjectVariables.x;
					lasersDead = true;
					gameObjectVariables.hitsLeft = 3400;
					gameObjectVariables.hitsMax = gameObjectVariables.hitsLeft;
					gameObjectVariables.button = buttonB;
					// The spread gets 8 bullets, ring size 354.2, start direction -180 and a time
					// window from 60 to 60000. update then moves it between both emitters.
					gameObjectVariables.bulletPatternVariables.numBullets = 8;
					gameObjectVariables.bulletPatternVariables.ringSize = 354.2f;
					gameObjectVariables.bulletPatternVariables.ringStartDirection = -180;
					gameObjectVariables.bulletPatternVariables.startTime = 60;
					gameObjectVariables.bulletPatternVariables.endTime = 60*1000;
					gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x+32;
					gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y+24+28;
					gameObjectCollection.bulletPatternSpread.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
				} else if(state==1) {
					topAndBottomDead = true;
					gameObjectVariables.hitsLeft = 3400;
					gameObjectVariables.hitsMax = gameObjectVariables.hitsLeft;
					gameObjectVariables.button = buttonX;
					gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x+17;
					gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
					gameObjectVariables.bulletPatternVariables.numBullets = 23;
					gameObjectVariables.bulletPatternVariables.ringSize = 130;
					gameObjectVariables.bulletPatternVariables.startTime = 10;
					gameObjectVariables.bulletPatternVariables.endTime = 1000*60+50;
					gameObjectCollection.bulletPatternRingAim.init(gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
					// Entering phases 2 and 3 also calls neutralizeBullets; entering phase 1 does
					// not.
					gameObjectCreator.neutralizeBullets(gameObjectVariables);
				} else if(state==2) {
					tailDead = true;
					gameObjectVariables.hitsLeft = 3400;
					gameObjectVariables.hitsMax = gameObjectVariables.hitsLeft;
					gameObjectVariables.button = buttonY;
					gameObjectCreator.neutralizeBullets(gameObjectVariables);
				}
				if(state!=3) {
					for(int i=0; i<24; i++) {
						// 24 explosions spiral outward. The radius starts at twice the pin height
						// and grows 8 each time, while the angle steps 45 degrees from facing, so
						// they wind three full turns (24 × 45 = 1080).
						gameObjectVariables.vectorUtil.rotate(0, (pin.getHeight()<<1)+i*8, gameObjectVariables.facing+i*45);
						explosionInit.x = gameObjectVariables.x+gameObjectVariables.vectorUtil.tmpVectorX;
						explosionInit.y = gameObjectVariables.y+gameObjectVariables.vectorUtil.tmpVectorY;
						gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
					}
					
					gameObjectCreator.getSounds().largeExplosion.play(0, 0, 50);
				} else {
					for(int i=0; i<24; i++) {
						gameObjectVariables.vectorUtil.rotate(0, (pin.getHeight()<<1)+i*8, gameObjectVariables.facing+i*45);
						explosionInit.x = gameObjectVariables.x+gameObjectVariables.vectorUtil.tmpVectorX;
						explosionInit.y = gameObjectVariables.y+gameObjectVariables.vectorUtil.tmpVectorY;
						gameObjectCreator.createStandardExplosionWithoutSound(explosionInit);
					}
					gameObjectCreator.getSounds().megaBossExplosion.play(0, 0, 50);
					// After the final phase, GameDifficultyParameters.tail decides between
					// spawning the mother enemy at the boss's position and recording the clear
					// time.
					if(GameDifficultyParameters.tail) {
						explosionInit.x = gameObjectVariables.x;
						explosionInit.y = gameObjectVariables.y;
						explosionInit.facing = 0;
						explosionInit.direction = 0;
						gameObjectCreator.addEnemy(gameObjectCreator.getObjectCollection().mother, explosionInit);
					} else {
						screenTexts.setClearTime();
					}
					return true;
				}
				state++;
				
			}
			return false;
		}
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.tmp2 = 0;
			gameObjectVariables.facing = 0;
			gameObjectVariables.hitsLeft = 3400;
			gameObjectVariables.button = buttonA;
			sinIndex = 0;
			state = 0;
			laserDomeRotation = 175;
			lasersDead = false;
			tailDead = false;
			topAndBottomDead = false;
			deadAnim = false;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {}
    }
}
