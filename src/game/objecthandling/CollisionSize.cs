namespace com.welsavio.engine.game.objecthandling
{
	/// <summary> Collision bounding box size
	/// 
	/// </summary>
	public class CollisionSize
	{
		/// <summary> Width of object before shooting turns with the angle</summary>
		public int width;

		/// <summary> Height of object before shooting turns with the angle</summary>
		public int height;
	}
}
