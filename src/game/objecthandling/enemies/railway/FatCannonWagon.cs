/*
 * Shows a railway wagon built from left and right end pieces and a body, with two pairs of
 * spinning nav wheels and a cannon pipe that sweeps around the button. While the button exists,
 * facing sweeps between about -4 and -176 degrees using step tmp4, and tmp1/tmp2 store the pipe
 * base relative to (x, y) for draw. Volleys fire on every tenth update within a window counted by
 * tmp3. When its hits run out, it explodes at the button and the pipe and drops the button, which
 * stops the pipe and the firing. hit always returns false.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.railway
{
	public class FatCannonWagon : GameObject
	{
		private ImageAdapter image;
		private ImageAdapter left;
		private ImageAdapter right;
		private ImageAdapter pipe;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private GameObjectVariables mainPlayerVariables;
		private int wagonWidth;
		
		private ImageAdapter nav;
		private int navRot = 0;
		
		private GameObjectVariables explosionInit = new GameObjectVariables();
		
		public FatCannonWagon(ImageAdapter nav, ImageAdapter left, ImageAdapter right, ImageAdapter image, ImageAdapter pipe, GameObjectCollection gameObjectCollection) {
			this.nav = nav;
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.left = left;
			this.right = right;
			this.pipe = pipe;
			bulletVariables = new GameObjectVariables();
			// Used as the point where the next enemy may be added, and, with the right piece's
			// width added, as the object's width.
			wagonWidth = left.getWidth() * 2 + image.getWidth() - 144 - 40;
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			// The end pieces are anchored at their bottom-left corner, so y is the bottom of the
			// wagon. Each piece overlaps the body by 16 pixels.
			left.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 0,left.getHeight());
			right.draw((int)gameObjectVariables.x + image.getWidth() + left.getWidth() - 32, (int)gameObjectVariables.y, 0, 255, 0, right.getHeight());
			if(gameObjectVariables.button != null) {
				pipe.draw((int)gameObjectVariables.x + (int)gameObjectVariables.tmp1, (int)gameObjectVariables.y + (int)gameObjectVariables.tmp2,gameObjectVariables.facing, 255, 0, pipe.getHeight() >> 1);
			}
			// The body's top-left corner is 230 pixels above y.
			image.draw((int)gameObjectVariables.x + left.getWidth() - 16, (int)gameObjectVariables.y - 230, 0, 255, 0, 0);
			drawleftNavs((int)gameObjectVariables.x, (int)gameObjectVariables.y);
			
			drawRightNavs((int)gameObjectVariables.x + image.getWidth() + left.getWidth() - 32, (int)gameObjectVariables.y);
		}
		
		public void drawleftNavs(int x, int y) {
			// navRot only advances here. drawRightNavs reuses the value, so the right wheels must
			// be drawn after the left ones. The field belongs to this instance, so every object
			// drawn through it advances it.
			navRot += 16;
			nav.draw(x + 65, (y - 44), navRot, 255, nav.getWidth() >> 1,nav.getHeight() >> 1);
			nav.draw(x + 169, (y - 44), (navRot - 30), 255, nav.getWidth() >> 1,nav.getHeight() >> 1);
		}
	
		public void drawRightNavs(int x, int y) {
			nav.draw(x + 70, (y - 44), (navRot- 30), 255, nav.getWidth() >> 1,nav.getHeight() >> 1);
			nav.draw(x +  173, (y - 44), navRot, 255, nav.getWidth() >> 1,nav.getHeight() >> 1);
		}
		
		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables),(int)getButtonY(gameObjectVariables));
		}
		
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables){
			// Allows the next enemy once the wagon's left edge has moved more than wagonWidth in
			// from x = 1280.
			if(gameObjectVariables.x < 1280 - wagonWidth) {
				gameObjectVariables.okToAddnextEnemy = true;
			} else {
				gameObjectVariables.okToAddnextEnemy = false;
			}
			if(gameObjectVariables.button != null) {
				float x = getButtonX(gameObjectVariables);
				float y = getButtonY(gameObjectVariables);
				
				// tmp4 starts at -1 with facing at -90. The angle falls to -176, flips, then rises
				// to -4 and flips again.
				gameObjectVariables.facing += gameObjectVariables.tmp4;
				if(gameObjectVariables.facing < -175) {
					gameObjectVariables.tmp4 *= -1;
				}
				if(gameObjectVariables.facing > -5) {
					gameObjectVariables.tmp4 *= -1;
				}
				// The pipe base sits 116 pixels from the button along facing. The base is stored
				// relative to (x, y) so draw can add it back.
				gameObjectVariables.vectorUtil.rotate(116, 0, gameObjectVariables.facing);
				gameObjectVariables.tmp1 = getButtonX(gameObjectVariables) - gameObjectVariables.x + gameObjectVariables.vectorUtil.tmpVectorX;
				gameObjectVariables.tmp2 = getButtonY(gameObjectVariables) - gameObjectVariables.y + gameObjectVariables.vectorUtil.tmpVectorY;
				gameObjectVariables.tmp3++;
				// tmp3 counts updates and shots come on multiples of 10 from 90 upward. At 190 it
				// resets to 45 and still fires. The next shot is at 90, so about 11 shots are
				// followed by a 45-update pause.
				if(gameObjectVariables.tmp3 % 10 != 0) { return; }
				if(gameObjectVariables.tmp3 < 90) { return; }
				if(gameObjectVariables.tmp3 > 180)  {
					gameObjectVariables.tmp3 = 45;
				}
				// The muzzle is at the far end of the pipe, 116 plus the pipe width from the
				// button.
				gameObjectVariables.vectorUtil.rotate(116 + pipe.getWidth(), 0, gameObjectVariables.facing);
				x = getButtonX(gameObjectVariables) + gameObjectVariables.vectorUtil.tmpVectorX;
				y = getButtonY(gameObjectVariables)+ gameObjectVariables.vectorUtil.tmpVectorY;
				bulletVariables.x = x;
				bulletVariables.y = y;
				bulletVariables.speed = 7;
				
				bulletVariables.direction = gameObjectVariables.facing;
				bulletVariables.facing = (int)bulletVariables.direction;
				bulletVariables.tmp2 = 14;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
				// Only direction changes between the calls. All the bullets use the position,
				// speed, facing and tmp2 set above.
				bulletVariables.direction = gameObjectVariables.facing - 10;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
				bulletVariables.direction = gameObjectVariables.facing + 10;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletRing, bulletVariables);
				// With three or more buttons, each volley adds two half-moon bullets at 20 degrees
				// either side.
				if(GameDifficultyParameters.numberOfButtons >= 3) {
					bulletVariables.direction = gameObjectVariables.facing - 20;
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
					bulletVariables.direction = gameObjectVariables.facing + 20;
					gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
				}
			}
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x + 194 + left.getWidth() - 16;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y + 121 - 230;
		}
		
		
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = getButtonX(gameObjectVariables);
				explosionInit.y = getButtonY(gameObjectVariables);
				gameObjectCreator.createStandardExplosion(explosionInit); 
				
				explosionInit.x = gameObjectVariables.x + (int)gameObjectVariables.tmp1;
				explosionInit.y = gameObjectVariables.y + (int)gameObjectVariables.tmp2;
				gameObjectCreator.createStandardExplosion(explosionInit); 
				
				// With the button cleared, draw hides the pipe and update skips the turret and
				// firing.
				gameObjectVariables.button = null;
				gameObjectCreator.neutralizeBullets(gameObjectVariables);
			}
			return false;
		}
		
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// wagonWidth plus the right piece's width covers the whole wagon. The sweep starts
			// pointing at -90 and moving downward.
			gameObjectVariables.hitsLeft = 350;
			gameObjectVariables.width = wagonWidth + right.getWidth();
			gameObjectVariables.tmp4 = -1;
			gameObjectVariables.facing = -90;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
