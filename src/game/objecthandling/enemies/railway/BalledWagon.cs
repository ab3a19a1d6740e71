/*
 * Draws and runs a railway wagon enemy. It is built from a left and a right piece, a raised
 * central image and four spinning sprites, each placed by fixed pixel offsets from the object's x
 * and y. Each update reports whether the wagon has moved far enough left for the next enemy to be
 * added. While a button is attached, it also fires timed volleys from the point given by
 * getButtonX and getButtonY. Once hitsLeft is zero, hit removes the button, which stops further
 * firing. init sets the hit points, the fire counter, the width and the starting aim of -90.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.railway {
    public class BalledWagon : GameObject {
		private ImageAdapter image;
		private ImageAdapter left;
		private ImageAdapter right;
		private ImageAdapter nav;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private GameObjectVariables mainPlayerVariables;
		private int wagonWidth;
		/// <summary>
		/// Shared spin angle for all four sprites. Only drawleftNavs advances it, by 16 per call,
		/// so the right pair reuses the value set earlier in the same draw, and each pair is offset
		/// by 30 degrees.
		/// </summary>
		private int navRot;
		private GameObjectVariables explosionInit = new GameObjectVariables();
		public BalledWagon(ImageAdapter nav, ImageAdapter left, ImageAdapter right, ImageAdapter image, GameObjectCollection gameObjectCollection) {
			this.nav = nav;
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			this.left = left;
			this.right = right;
			bulletVariables = new GameObjectVariables();
			// Both side pieces plus the central image, less 144 and 40. For example, side pieces
			// 100 wide and an image 300 wide give 200+300-184 = 316.
			wagonWidth = this.left.getWidth()*2+this.image.getWidth()-144-40;
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			
			left.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 0, this.left.getHeight());
			right.draw((int)gameObjectVariables.x+this.image.getWidth()+left.getWidth()-32, (int)gameObjectVariables.y, 0, 255, 0, this.right.getHeight());
			this.image.draw((int)gameObjectVariables.x+this.left.getWidth()-16, (int)gameObjectVariables.y-248, 0, 255, 0, 0);
			drawleftNavs((int)gameObjectVariables.x, (int)gameObjectVariables.y);
			drawRightNavs((int)gameObjectVariables.x+this.image.getWidth()+left.getWidth()-32, (int)gameObjectVariables.y);
		}
		
		public void drawleftNavs(int x, int y) {
			navRot += 16;
			nav.draw(x+65, y-44, navRot, 255, nav.getWidth()>>1, nav.getHeight()>>1);
			nav.draw(x+65+104, y-44, navRot-30, 255, nav.getWidth()>>1, nav.getHeight()>>1);
		}
		
		public void drawRightNavs(int x, int y) {
			nav.draw(x+70, y-44, (navRot-30), 255, nav.getWidth()>>1, nav.getHeight()>>1);
			nav.draw(x+70+103, y-44, navRot, 255, nav.getWidth()>>1, nav.getHeight()>>1);
		}
		
		
		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}
		
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// The next enemy may be added only once x is below 1280 minus wagonWidth. This flag is
			// updated even after the button is gone.
			if(gameObjectVariables.x<1280-wagonWidth) {
				gameObjectVariables.okToAddnextEnemy = true;
			} else {
				gameObjectVariables.okToAddnextEnemy = false;
			}
			if(gameObjectVariables.button==null) {
				return;
			}
			gameObjectVariables.tmp1++;
			// tmp1 counts updates while a button exists. Together with the modulo check below,
			// volleys fire at tmp1 = 60, 70, ... 450, which is 40 volleys, and none after that
			// until init resets tmp1.
			if(gameObjectVariables.tmp1<60||gameObjectVariables.tmp1>450) {
				return;
			}
			
			if(gameObjectVariables.tmp1%10!=0) {
				return;
			}
			
			// One bulletVariables instance is reused for every shot. Only direction changes within
			// a volley, so position, speed 7 and tmp2 5 carry over.
			bulletVariables.x = getButtonX(gameObjectVariables);
			bulletVariables.y = getButtonY(gameObjectVariables);
			bulletVariables.speed = 7;
			bulletVariables.tmp2 = 5;
			
			bulletVariables.direction = gameObjectVariables.facing;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			
			
			
			// With three buttons the extra pair is half-moon bullets 1 degree either side of the
			// centre shot; with four it is undead bullets 2 degrees either side. A volley
			// therefore has three bullets in those cases and one otherwise.
			if(GameDifficultyParameters.numberOfButtons==3) {
				bulletVariables.direction = gameObjectVariables.facing-1;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
				bulletVariables.direction = gameObjectVariables.facing+1;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletHalfMoon, bulletVariables);
			}
			
			if(GameDifficultyParameters.numberOfButtons==4) {
				bulletVariables.direction = gameObjectVariables.facing-2;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
				
				bulletVariables.direction = gameObjectVariables.facing+2;
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			}
			
			
			
			
			
			// The aim turns 20 degrees after each volley, sweeping the shots: from the initial
			// -90, the second volley aims at -110 and the fortieth at -870.
			gameObjectVariables.facing-=20;
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) { 
		
			// Works out to x plus the left piece's width plus 122, with y minus 227 below. This
			// places the button and the bullet origin relative to the central image drawn at
			// x+leftWidth-16, y-248.
			return gameObjectVariables.x+98+this.left.getWidth()-16+40;
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y+83-248-62;
		}
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// hit always returns false. At zero hitsLeft it spawns two explosions, the second 24
			// left and 32 below the first. It then clears button so update stops firing, and has
			// neutralizeBullets handle this object's bullets.
			if(gameObjectVariables.hitsLeft<=0) {
				explosionInit.x = getButtonX(gameObjectVariables);
				explosionInit.y = getButtonY(gameObjectVariables);
				gameObjectCreator.createStandardExplosion(explosionInit);
				explosionInit.x = getButtonX(gameObjectVariables)-24;
				explosionInit.y = getButtonY(gameObjectVariables)+32;
				gameObjectCreator.createStandardExplosion(explosionInit);
				
				gameObjectVariables.button = null;
				gameObjectCreator.neutralizeBullets(gameObjectVariables);
			}
			return false;
		}
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 200;
			gameObjectVariables.tmp1 = 0;
			gameObjectVariables.width = wagonWidth+right.getWidth();
			gameObjectVariables.facing = -90;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {}
	}
}
