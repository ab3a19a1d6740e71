/*
 * Two-dimensional helpers built on Main.math. rotate writes its result into the public tmpVectorX
 * and tmpVectorY fields instead of returning it, so read them before the next rotate on the same
 * instance. vectorLen gives the Euclidean distance between two points, or the length of a delta.
 */
namespace com.welsavio.engine.game.objecthandling.util {
	public class Vector2D {
		public float tmpVectorX;
		public float tmpVectorY;
		
		public void rotate (float x, float y, float rotation) 
		{
			
			tmpVectorX = x * Main.math.cos(rotation) - y * Main.math.sin(rotation);
			tmpVectorY = x * Main.math.sin(rotation) + y * Main.math.cos(rotation);
		}
		
		public float vectorLen(float x, float y, float x2, float y2) 
		{
			float a = Main.math.squareRoot((x - x2) * (x - x2) + (y - y2) * (y - y2));
			return a;
		}		
		
		public float vectorLen(float dx, float dy) 
		{
			float a = Main.math.squareRoot(dx * dx + dy * dy);
			return a;
		}		
	}
}
