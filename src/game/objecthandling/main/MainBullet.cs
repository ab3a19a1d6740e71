/*
 * Drives a homing player bullet. Each update finds the closest enemy for the bullet's letter,
 * turns 16 degrees toward that enemy's button point and moves. The bullet is removed once it is 32
 * pixels outside the screen. tmp1 and tmp2 drive a flickering, pulsing size. hit spawns an
 * explosion for a spent bullet and plays a hit sound at a varying rate.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.main {
    public class MainBullet: GameObject {

        ImageAdapter bullet;
		ImageAdapter bulletBlink;
		GameObjectVariables explosionInit = new GameObjectVariables();
		GameObjectVariables closestEnemyVariables;
		/// <summary>
		/// These counters live on this object, not on the per-bullet variables, so the count runs
		/// across every bullet this object handles.
		/// </summary>
		int mainbulletHitCounter;
		int mainbulletHitCounterModulo = 20;
		int mainbulletHitCounterModuloAdd = 5;
		int mainbulletHitCounterModuloStart = 20;
		int mainbulletHitCounterModuloMax = 40;
           
        public MainBullet(ImageAdapter bullet, ImageAdapter bulletBlink) {
			this.bullet = bullet;
			this.bulletBlink = bulletBlink;
			closestEnemyVariables = new GameObjectVariables();
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			// Every third tick uses the base scale and the others 1.5 times it, giving a flicker.
			if(gameObjectVariables.tmp1%3==0) {
				bulletBlink.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, bulletBlink.getWidth()>>1, bulletBlink.getHeight()>>1, 255, 255, 255, gameObjectVariables.scale);
			} else {
				bulletBlink.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, bulletBlink.getWidth()>>1, bulletBlink.getHeight()>>1, 255, 255, 255, gameObjectVariables.scale*1.5f);
			}
		}
		public void drawButton(GameObjectVariables gameObjectVariables) {}
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			closestEnemyVariables = gameObjectCreator.getClosestEnemy(gameObjectVariables.x, gameObjectVariables.y, gameObjectVariables.letter);
			if(closestEnemyVariables!=null) {
				// Angle toward the enemy's button point. With no enemy found, the bullet keeps its
				// direction.
				int dir2 = -(int)Main.math.atan2(gameObjectVariables.x-closestEnemyVariables.gameObject.getButtonX(closestEnemyVariables), gameObjectVariables.y-closestEnemyVariables.gameObject.getButtonY(closestEnemyVariables))-90;
				
				
				gameObjectVariables.direction = (gameObjectVariables.direction+16*calculateRotationDirection(gameObjectVariables.facing, dir2));
				gameObjectVariables.facing = (int)gameObjectVariables.direction;
			}
			
			gameObjectVariables.moveWithSpeedAndDirection();

			if(gameObjectVariables.outSideScreen(32)) {
				gameObjectCreator.removeMainBullet(gameObjectVariables.arrayIndex);
			}
			// tmp2 grows 0.05 per update from 1 and drops back to 1 at 1.3, so the scale pulses
			// roughly every six updates. Berzerk doubles it.
			gameObjectVariables.tmp2+=0.05f;
			if(gameObjectVariables.tmp2>=1.3f) {
				gameObjectVariables.tmp2=1;
			}
			if(GameDifficultyParameters.berzerk) {
				gameObjectVariables.scale = GameDifficultyParameters.mainPowerScale*gameObjectVariables.tmp2*2f;
			} else {
				gameObjectVariables.scale = GameDifficultyParameters.mainPowerScale*gameObjectVariables.tmp2;
			}

			gameObjectVariables.tmp1++;
		}
		
		
		private float calculateRotationDirection(float fromRot, float toRot) {
			// Wraps the difference into -180..180 and returns the sign of the shorter turn. Facing
			// 350 toward 10 gives 340, wrapped to -20, so it returns 1 and the direction increases
			// through 360.
			float dir = fromRot-toRot;
			if(dir>=180)  {
				dir-=360;
			}
			if(dir<-180)  {
				dir+=360;
			}
			if(dir>0) {
				return -1;
			}
			if(dir<0) {
				return 1;
			}
			return 0;
		}
		
		
		public float getButtonX(GameObjectVariables gameObjectVariables) { 
		
			return gameObjectVariables.x;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft<=0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.addExplosion(gameObjectCreator.getObjectCollection().explosion2, explosionInit);
				
				mainbulletHitCounter++;
				// The sound plays when the count is a multiple of the current modulo, which then
				// grows by 5 and resets from 40 to 20. Sounds therefore come at hits 20, 25, 30,
				// 35, 40, 50 and so on.
				if(mainbulletHitCounter%mainbulletHitCounterModulo==0) {
					gameObjectCreator.getSounds().mainBulletHit.play(0, 0, 10);
					mainbulletHitCounterModulo+=mainbulletHitCounterModuloAdd;
					if(mainbulletHitCounterModulo==mainbulletHitCounterModuloMax) {
						mainbulletHitCounterModulo=mainbulletHitCounterModuloStart;
					}
				}
				return true;
			}
			return false;
		}
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.collisionSize.width = 12;
			gameObjectVariables.collisionSize.height = 12;
			gameObjectVariables.tmp2 = 1;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {}
    }
}
