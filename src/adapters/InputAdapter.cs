/*
 * Contract for polled controller state: four directions, four fire buttons, start, and vibration
 * at a given strength.
 */
namespace com.welsavio.engine.adapters
{
	public interface InputAdapter
	{
		bool getLeftButton();
		bool getRightButton();
		bool getUpButton();
		bool getDownButton();

		bool getFireButton1();
		bool getFireButton2();
		bool getFireButton3();
		bool getFireButton4();

		bool getStartButton();
		
		void vibrate(float strength);
	}
}
