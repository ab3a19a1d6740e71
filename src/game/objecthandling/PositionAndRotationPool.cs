/*
 * Hands out five preallocated arrays of 500 entries in turn, so no array is allocated per request.
 * getArray advances the index first, resets x to -1000 in every entry of the chosen array and
 * returns it, so a sixth call returns the array given out by the first.
 */
namespace com.welsavio.engine.game.objecthandling
{
	public class PositionAndRotationPool
	{
		private int poolIndex = 0;
		private PositionAndRotation[][] pastPositions;
		private int pasPosMax = 500;
		private int poolMax = 5;

		public PositionAndRotationPool()
		{
			pastPositions = new PositionAndRotation[poolMax][];
			for (int xx = 0; xx < poolMax; xx++)
			{
				pastPositions[xx] = new PositionAndRotation[pasPosMax];
				for (int yy = 0; yy < pasPosMax; yy++)
				{
					pastPositions[xx][yy] = new PositionAndRotation();
				}
			}
		}

		private void clearCurrentArray()
		{
			for (int yy = 0; yy < pasPosMax; yy++)
			{
				// Only x is reset; the other fields keep their values from the array's previous
				// use.
				pastPositions[poolIndex % 5][yy].x = -1000;
			}
		}

		public PositionAndRotation[] getArray()
		{
			poolIndex++;
			clearCurrentArray();
			return pastPositions[poolIndex % 5];
		}
	}
}
