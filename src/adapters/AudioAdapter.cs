/*
 * Contract for a loaded sound: play with position and priority, fade out, or stop.
 */
namespace com.welsavio.engine.adapters
{
	public interface AudioAdapter
	{
		void play(int posX, int posY, int prio);
		void fadeAndStop();
		void stop();
	}
}
