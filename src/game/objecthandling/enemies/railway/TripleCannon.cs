/*
 * Shows a railway wagon with a fixed three-barrel cannon mounted at the top center of the wagon.
 * draw anchors the wagon at its bottom-left corner at (x, y), rotates the three pipes around the
 * turret base, draws the base piece over them, and spins two nav wheels. While the object has a
 * button, update fires from the three pipe tips on every tenth update. When its hits run out, it
 * explodes at (x, y) and drops the button, which stops the firing. hit always returns false.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.railway
{
	public class TripleCannon : GameObject
	{
		private ImageAdapter bottom;
		private ImageAdapter pipe;
		private ImageAdapter wagon;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables bulletVariables;
		private GameObjectVariables mainPlayerVariables;
		private int wagonWidth;
		
		private ImageAdapter nav;
		private int navRot = 0;
		
		private GameObjectVariables explosionInit = new GameObjectVariables();
		
		public TripleCannon(ImageAdapter nav, ImageAdapter bottom, ImageAdapter pipe, ImageAdapter wagon, GameObjectCollection gameObjectCollection) {
			this.nav = nav;
			this.gameObjectCollection = gameObjectCollection;
			this.bottom = bottom;
			this.pipe = pipe;
			this.wagon = wagon;
			bulletVariables = new GameObjectVariables();
			// Half the wagon image width. It serves as the threshold for okToAddnextEnemy and as
			// the object's width.
			wagonWidth = wagon.getWidth() >> 1;
		}
		
		public void draw(GameObjectVariables gameObjectVariables) {
			wagon.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, 0, 255, 0,wagon.getHeight());
		
			// The pivot is the top center of the wagon. The origin lies pipe height plus base
			// height minus 16 below the pipe's top, the same distance update uses to find the
			// muzzle.
			pipe.draw((int)gameObjectVariables.x + (wagon.getWidth() >> 1), (int)gameObjectVariables.y - wagon.getHeight(), 0, 255, pipe.getWidth() >> 1, pipe.getHeight() + bottom.getHeight() - 16);
			pipe.draw((int)gameObjectVariables.x + (wagon.getWidth() >> 1), (int)gameObjectVariables.y - wagon.getHeight(), 45f, 255, pipe.getWidth() >> 1, pipe.getHeight() + bottom.getHeight() - 16);
			pipe.draw((int)gameObjectVariables.x + (wagon.getWidth() >> 1), (int)gameObjectVariables.y - wagon.getHeight(), -45f, 255, pipe.getWidth() >> 1, pipe.getHeight() + bottom.getHeight() - 16);

			
			// Drawn after the pipes, so the base lies on top of their lower ends.
			bottom.draw((int)gameObjectVariables.x + (wagon.getWidth() >> 1) , (int)gameObjectVariables.y - wagon.getHeight(), 0, 255, bottom.getWidth() >> 1, bottom.getHeight() - 12);
			drawNavs((int)gameObjectVariables.x, (int)gameObjectVariables.y);
		}
		
		public void drawNavs(int x, int y) {
			// navRot is an instance field that advances by 16 on each draw, so objects sharing
			// this instance all turn it.
			navRot += 16;
			nav.draw(x + 65, (y - 44), navRot, 255, nav.getWidth() >> 1,nav.getHeight() >> 1);
			nav.draw(x + 169, (y - 44), (navRot - 30), 255, nav.getWidth() >> 1,nav.getHeight() >> 1);
		}
	
		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables),(int)getButtonY(gameObjectVariables));
		}
		
		public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables){
			// Allows the next enemy once x has moved half a wagon width in from x = 1280.
			if(gameObjectVariables.x < 1280 - wagonWidth) {
				gameObjectVariables.okToAddnextEnemy = true;
			} else {
				gameObjectVariables.okToAddnextEnemy = false;
			}
			if(gameObjectVariables.button == null) {
				return;
			}
			gameObjectVariables.tmp1++;
			// tmp1 counts updates, so the three bullets are fired on every tenth update.
			if(gameObjectVariables.tmp1 % 10 != 0) { return; }
			
			bulletVariables.speed = 7;
			bulletVariables.tmp2 = 5;
			float x = gameObjectVariables.x + (wagon.getWidth() >> 1);
			float y = gameObjectVariables.y - wagon.getHeight();
			
			float xx = -45;
			// Muzzle position: the turret pivot plus the pipe-to-pivot distance, rotated to -45.
			gameObjectVariables.vectorUtil.rotate(pipe.getHeight() + bottom.getHeight() - 16, 0, xx);
			bulletVariables.x = gameObjectVariables.vectorUtil.tmpVectorX + x;
			bulletVariables.y = gameObjectVariables.vectorUtil.tmpVectorY + y;
			
			bulletVariables.direction = xx;
			bulletVariables.facing = xx;
			// The two outer shots use the undead bullet when there are three or more buttons, and
			// the double bullet otherwise. The middle shot always uses the double bullet.
			if(GameDifficultyParameters.numberOfButtons >= 3) {
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead,bulletVariables);
			} else {
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble,bulletVariables);
			}	
			
			
			xx = -90;
			gameObjectVariables.vectorUtil.rotate(pipe.getHeight()+ bottom.getHeight() - 16, 0, xx);	
			bulletVariables.x = gameObjectVariables.vectorUtil.tmpVectorX + x;
			bulletVariables.y = gameObjectVariables.vectorUtil.tmpVectorY + y;
			
			bulletVariables.direction = xx;
			bulletVariables.facing = xx;
			
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
			
			xx = -135;
			gameObjectVariables.vectorUtil.rotate(pipe.getHeight()  + bottom.getHeight() - 16, 0, xx);
			bulletVariables.x = gameObjectVariables.vectorUtil.tmpVectorX + x;
			bulletVariables.y = gameObjectVariables.vectorUtil.tmpVectorY + y;
			
			bulletVariables.direction = xx;
			bulletVariables.facing = xx;
			if(GameDifficultyParameters.numberOfButtons >= 3) {
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			} else {
				gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletDouble, bulletVariables);
			}	
	
		}
		
		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x + (wagon.getWidth() >> 1);
		}
		
		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y - wagon.getHeight();
		}
		
		
		/// <summary>
		/// Once hits reach zero, this explodes and drops the button on every call, but never
		/// reports removal.
		/// </summary>
		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if(gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit); 

				gameObjectVariables.button = null;
				gameObjectCreator.neutralizeBullets(gameObjectVariables);
			}
			return false;
		}
		
		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// 150 hits before the button is lost.
			gameObjectVariables.hitsLeft = 150;
			gameObjectVariables.width = wagonWidth;
		}
		
		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
			
		}
	}
}
