/*
 * Background that hands a speed to its object collection. The speed starts at 80 and falls by 1
 * per update until it rests at 1 after 79 updates, so the scene rushes in and then settles; reset
 * restores the rush.
 */
namespace com.welsavio.engine.game.shmup.backgrounds
{
	public class BackgroundType : Background
	{
		private float acceleration = 80;
		private BackgroundObjectCollection objectCollection;
		public BackgroundType(BackgroundObjectCollection objectCollection)
		{
			this.objectCollection = objectCollection;
		}
		public void draw(TimeOfDay currentTimeOfDay, float brightness)
		{
			objectCollection.draw(currentTimeOfDay, brightness);
		}
		public void update()
		{
			objectCollection.update(acceleration);
			if (acceleration > 1)
			{
				acceleration--;
			}
		}
		public void reset()
		{
			acceleration = 80;
		}
	}
}
