/*
 * Drives a spinning enemy that shoots at the main player once a shared fire switch is on, and
 * explodes when its hits run out. Each update turns it by 8. While firing is enabled, a per-object
 * counter in tmp1 advances and fires a shot at counts 40 and 70. One scratch variables object is
 * refilled for every shot and another for every explosion.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies {
	public class Popcorn : GameObject {

		/// <summary>
		/// Static, so this one switch governs every Popcorn at once.
		/// </summary>
		public static bool popcornShouldFire = false;

		GameObjectVariables explosionInit = new GameObjectVariables();

		ImageAdapter popcorn;
		GameObjectCollection gameObjectCollection;
		GameObjectVariables bulletVariables;
		GameObjectVariables mainPlayerVariables;

		public Popcorn(ImageAdapter popcorn, GameObjectCollection gameObjectCollection) {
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
			// The spin comes before the fire check, so it continues while firing is off.
			gameObjectVariables.facing += 8;

			if (popcornShouldFire == false)
				return;

			gameObjectVariables.tmp1 ++;
			// tmp1 only grows here, so shots come at the 40th and 70th update counted while firing
			// is on.
			if (gameObjectVariables.tmp1 != 40 && gameObjectVariables.tmp1 != 70)
				return;

			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.y = gameObjectVariables.y;
			bulletVariables.speed = 5;
			mainPlayerVariables = gameObjectCreator.getMainPlayerVariables ();
			// The direction comes from atan2 of the offset between this object and the main
			// player, taken at the moment of the shot.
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
			// init sets hitsLeft to 5. Once it is 0 or below, an explosion is created at the
			// current position and true is returned.
			if (gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				return true;
			} 
			return false;
		}

		public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 5;
		}

		public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}

	}
}
