/*
 * A small enemy that turns its facing by one unit per frame and drives the serial-aim bullet
 * pattern from its own position. The pattern object comes from the collection, but each call is
 * given this object's own bulletPatternVariables. hit explodes it once its 8 hits are used up.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies.forest {
	public class LongBow : GameObject {
		private ImageAdapter longBow;
		private GameObjectCollection gameObjectCollection;
		private GameObjectVariables explosionInit = new GameObjectVariables ();
		
		public LongBow (ImageAdapter longBow, GameObjectCollection gameObjectCollection) {
			this.longBow = longBow;	
			this.gameObjectCollection = gameObjectCollection;
		}
		
		public void draw (GameObjectVariables gameObjectVariables) {
			longBow.draw ((int)gameObjectVariables.x, (int)gameObjectVariables.y, gameObjectVariables.facing, 255, 20, 19);
		}

		public void drawButton (GameObjectVariables gameObjectVariables) {
			gameObjectVariables.button.draw (gameObjectVariables, (int)getButtonX (gameObjectVariables), (int)getButtonY (gameObjectVariables));
		}

		public void update (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			gameObjectVariables.facing--;
		
			gameObjectVariables.tmp1++;
			// tmp1 counts frames, and init leaves it alone. Assuming it starts at 0, the pattern
			// is initialised with a 10 to 40 time window on the frame it becomes 1, and every
			// later frame updates it.
			if (gameObjectVariables.tmp1 == 1) {
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				gameObjectVariables.bulletPatternVariables.startTime = 10;
				gameObjectVariables.bulletPatternVariables.endTime = 40;
				gameObjectCollection.bulletPatternSerialAim.init (gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection);
			} else {
				// The position is refreshed before each update so the pattern follows the bow.
				gameObjectVariables.bulletPatternVariables.x = gameObjectVariables.x;
				gameObjectVariables.bulletPatternVariables.y = gameObjectVariables.y;
				gameObjectCollection.bulletPatternSerialAim.update (gameObjectVariables.bulletPatternVariables, gameObjectCreator, gameObjectCollection, gameObjectVariables);
			}
		}
		
		public float getButtonX (GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.x;
		}

		public float getButtonY (GameObjectVariables gameObjectVariables) {
			return gameObjectVariables.y;
		}

		public bool hit (GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
			// hitsLeft is not changed here. This returns true and explodes only once the value is
			// zero or below.
			if (gameObjectVariables.hitsLeft <= 0) {
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion (explosionInit);
				return true;
			}
			return false;
		}
		
		public void init (GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
			gameObjectVariables.hitsLeft = 8;
		}

		public void childUpdate (GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
		}
	}
}
