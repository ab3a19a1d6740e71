using Microsoft.Xna.Framework;

namespace BallsToTheWall.AdapterImpl
{
	/// <summary> InputAdapter implementation
	/// 
	/// </summary>
	internal class InputAdapterImpl : com.welsavio.engine.adapters.InputAdapter
	{

		/// <summary>
		/// These public fields are written by the input code and read back through the getters
		/// below.
		/// </summary>
		public bool leftButton;
		public bool rightButton;
		public bool upButton;
		public bool downButton;

		public bool fireButton1;
		public bool fireButton2;
		public bool fireButton3;
		public bool fireButton4;
		public bool startButton;

		public PlayerIndex gamePadIndex;

		/// <summary>
		/// vibrate only records the request; shouldVibrate stays set until some other code clears
		/// it.
		/// </summary>
		public bool shouldVibrate;
		/// <summary>
		/// Kept as passed in; nothing here holds it to the 0.0 to 1.0 range.
		/// </summary>
		public float vibrationStrength;

		/// <summary> Gets the pressed left button
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		public bool getLeftButton()
		{
			return leftButton;
		}

		/// <summary> Gets the pressed right button
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getRightButton()
		{
			return rightButton;
		}

		/// <summary> Gets the pressed up button
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getUpButton()
		{
			return upButton;
		}

		/// <summary> Gets the pressed down button
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getDownButton()
		{
			return downButton;
		}

		/// <summary> Gets the pressed fire button 1
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getFireButton1()
		{
			return fireButton1;
		}

		/// <summary> Gets the pressed fire button 2
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getFireButton2()
		{
			return fireButton2;
		}

		/// <summary> Gets the pressed fire button 3
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getFireButton3()
		{
			return fireButton3;
		}

		/// <summary> Gets the pressed fire button 4
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getFireButton4()
		{
			return fireButton4;
		}

		/// <summary> Gets the pressed start button
		/// 
		/// </summary>
		/// <returns> <code>true</code> if pressed, otherwise <code>false</code>
		/// </returns>
		/// 
		public bool getStartButton()
		{
			return startButton;
		}

		/// <summary> Activates vibration
		/// 
		/// </summary>
		/// <param name="strength">strength effect for the time 0.0f to 1.0f
		/// </param>
		/// 
		public void vibrate(float strength)
		{
			shouldVibrate = true;
			vibrationStrength = strength;
		}
	}
}
