/*
 * Drives a tougher enemy that flies at speed 10 in direction 180, fires at the main player on a
 * repeating schedule, and explodes when its hits are used up. Leaving the screen clears its
 * gameObject reference and ends the update before any shooting. tmp1 counts updates and drives the
 * fire schedule. One scratch variables object is reused for every shot.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.finale {
	public class MotherSpikey : GameObject {

		GameObjectVariables explosionInit = new GameObjectVariables();

		ImageAdapter popcorn;
		GameObjectCollection gameObjectCollection;
		GameObjectVariables bulletVariables;
		GameObjectVariables mainPlayerVariables;

		public MotherSpikey (ImageAdapter popcorn, GameObjectCollection gameObjectCollection) {
			this.gameObjectCollection = gameObjectCollection;
			this.popcorn = popcorn;
			this.bulletVariables = new GameObjectVariables();
		}

		public void draw(GameObjectVariables gameObjectVariables) {
			popcorn.draw((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, popcorn.getWidth() >> 1, popcorn.getHeight() >> 1);
		}

		public void drawButton(GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw(gameObjectVariables, (int)getButtonX(gameObjectVariables), (int)getButtonY(gameObjectVariables));
		}

		public void update (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.moveWithSpeedAndDirection ();
			// The margin passed is the image width plus 32. Once the object is outside it, it is
			// cleared, and that frame neither counts nor fires.
			if (gameObjectVariables.outSideScreen (popcorn.getWidth () + 32)) {
				gameObjectVariables.gameObject = null;
				return;
			}

			gameObjectVariables.tmp1 ++;
			// Fires when tmp1 is a multiple of 40 or of 48, so at counts 40, 48, 80, 96, 120, 144
			// and so on. At 240, a multiple of both, only one bullet is made.
			if (gameObjectVariables.tmp1 % 40 != 0 && gameObjectVariables.tmp1 % 48 != 0)
				return;

			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.y = gameObjectVariables.y;
			bulletVariables.speed = 5;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables ();
			// The direction comes from atan2 of the offset to the main player's current position.
			bulletVariables.direction = -Main.math.atan2 (bulletVariables.x - mainPlayerVariables.x, bulletVariables.y - mainPlayerVariables.y) - 90;

			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);

		}

		public float getButtonX(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}

		public float getButtonY(GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// init gives 25 hits. At 0 or below it explodes in place and returns true.
			if (gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				return true;
			} 
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 25;
			gameObjectVariables.speed = 10;
			gameObjectVariables.direction = 180;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}

	}
}
