/*
 * Holds the state one emitter hands to a bullet pattern's init and update calls. clear zeroes
 * every field except ringStartDirection and vectorUtil.
 */
using com.welsavio.engine.game.objecthandling.util;

namespace com.welsavio.engine.game.objecthandling.bulletpatterns {
	public class BulletPatternVariables {
		public int time;
		public float x;
		public float y;
		public int numBullets;
		public float ringSize;
		public float ringStartDirection;
		public int startTime;
		public int endTime;
		
		public Vector2D vectorUtil = new Vector2D ();
		
		public void clear () {
			this.time = 0;
			this.x = 0;
			this.y = 0;
			this.numBullets = 0;
			this.ringSize = 0;
			this.startTime = 0;
			this.endTime = 0;
		}

	}
}
