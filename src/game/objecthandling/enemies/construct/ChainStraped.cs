/*
 * A chained enemy whose centre swings sideways on a fading sine while two chains tie it to anchors
 * above and below. update advances the swing and stores the sideways offset in tmp2. draw,
 * getButtonX and hit all read tmp2, so the sprites, button and explosions follow the swinging
 * centre. From frame 70 it fires every 10th frame: one fast arrow along 180, plus two slower
 * bullets at 175 and 185.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.objecthandling.movement;

namespace com.welsavio.engine.game.objecthandling.enemies.construct {
	public class ChainStraped : GameObject {
		private ImageAdapter center;
		private ImageAdapter chain;
		private ImageAdapter top;
		private ImageAdapter bottom;
		
		private GameObjectCollection gameObjectCollection;
		
		private GameObjectVariables bulletVariables;

		private GameObjectVariables explosionInit = new GameObjectVariables ();

		public ChainStraped (ImageAdapter center, ImageAdapter chain, ImageAdapter top, ImageAdapter bottom, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;	
			this.center = center;
			this.chain = chain;
			this.top = top;
			this.bottom = bottom;
			this.bulletVariables = new GameObjectVariables ();
		}

		public void draw (GameObjectVariables gameObjectVariables) {
			{
				float x, y;
				int l = 18;
				for (int i = 0; i < l; i++) {
					// Each chain has 18 links running from near its anchor toward the centre. For
					// i = 0, x is x+20 and y is y-56-tmp1*17/18, about y-329 with tmp1 at 289. For
					// i = 17, x is x+20+tmp2*17/18 and y is y-56. The lower chain mirrors the y
					// offset.
					x = gameObjectVariables.x + 20 + gameObjectVariables.tmp2 * i / l;
					y = gameObjectVariables.y - 56 - gameObjectVariables.tmp1 * (l - 1 - i) / l;
					chain.draw ((int)x, (int)y, 0, 255, 10, 10);
					y = gameObjectVariables.y + 56 + gameObjectVariables.tmp1 * (l - 1 - i) / l;
					chain.draw ((int)x, (int)y, 0, 255, 10, 10);
				}
			}
			
			center.draw ((int)gameObjectVariables.x + (int)gameObjectVariables.tmp2, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, center.getWidth () / 2, center.getHeight () / 2);
			// The top piece hangs at y-56-tmp1 and the bottom at y+56+tmp1, matching the outer
			// ends of the chains.
			top.draw ((int)gameObjectVariables.x + 20, (int)gameObjectVariables.y - 56 - (int)gameObjectVariables.tmp1, 0, 255, top.getWidth () / 2, 0);
			bottom.draw ((int)gameObjectVariables.x + 20, (int)gameObjectVariables.y + 56 + (int)gameObjectVariables.tmp1, 0, 255, bottom.getWidth () / 2, bottom.getHeight ());
		}
		
		public void drawButton (GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw (gameObjectVariables, (int)getButtonX (gameObjectVariables), (int)getButtonY (gameObjectVariables));
		}

		public void update (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.tmp3 += 3;
			// tmp3 is the sine index, rising by 3 per frame. tmp5 is the amplitude, which drops by
			// 0.5 per frame from 200 to 0 over 400 frames, so the swing dies out.
			gameObjectVariables.tmp2 = Main.math.sin (gameObjectVariables.tmp3) * gameObjectVariables.tmp5;
			if (gameObjectVariables.tmp5 > 0) {
				gameObjectVariables.tmp5 -= 0.5f;
			}
			gameObjectVariables.tmp4++;
			// tmp4 counts frames. Nothing fires before 70, the fire sound plays once at 70, and
			// shots go out at 70, 80, 90 and so on.
			if (gameObjectVariables.tmp4 < 70) {
				return;
			} else if (gameObjectVariables.tmp4 == 70) {
				gameObjectCreator.getSounds ().enemyFire1.play (0, 0, 50);
			}
			if (gameObjectVariables.tmp4 % 10 != 0) {
				return;
			}
			bulletVariables.speed = 9;
			bulletVariables.x = gameObjectVariables.x + (int)gameObjectVariables.tmp2 - 55;
			bulletVariables.y = gameObjectVariables.y;
			bulletVariables.direction = 180f;
			bulletVariables.facing = (int)bulletVariables.direction;
			bulletVariables.tmp2 = 0;
			gameObjectCreator.addEnemyBullet (gameObjectVariables, gameObjectCollection.enemyBulletArrow, bulletVariables);
			// The two slower bullets reuse the arrow's position and facing, but get opposite tmp2
			// values and a 10-unit spread around 180.
			bulletVariables.speed = 5;
			bulletVariables.direction = 175f;
			bulletVariables.tmp2 = 5;
			gameObjectCreator.addEnemyBullet (gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			bulletVariables.tmp2 = -5;
			bulletVariables.direction = 185f;
			gameObjectCreator.addEnemyBullet (gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
		}

		public float getButtonX (GameObjectVariables gameObjectVariables) {
			// Follows the swinging centre, truncated to whole units and placed 14 to its right.
			return gameObjectVariables.x + (int)gameObjectVariables.tmp2 + 14;
		}

		public float getButtonY (GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public bool hit (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			if (gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosionWithoutSound (explosionInit);
				// Besides the one at the centre, explosions go off at the swung x, tmp1 above and
				// below y.
				explosionInit.x = gameObjectVariables.x + gameObjectVariables.tmp2;
				explosionInit.y = gameObjectVariables.y - gameObjectVariables.tmp1;
				gameObjectCreator.createStandardExplosionWithoutSound (explosionInit);
				explosionInit.y = gameObjectVariables.y + gameObjectVariables.tmp1;
				gameObjectCreator.createStandardExplosionWithoutSound (explosionInit);
				gameObjectCreator.getSounds ().largeExplosion.play (0, 0, 50);
				return true;
			}
			return false;
		}
		
		public void init (GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			// tmp1 sets how far beyond the 56-unit offsets the anchors sit, and tmp5 at 200 is the
			// starting swing amplitude.
			gameObjectVariables.tmp1 = 289;
			gameObjectVariables.tmp3 = 0;
			gameObjectVariables.tmp5 = 200;
			gameObjectVariables.hitsLeft = 300;
		}

		public void childUpdate (GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
}
