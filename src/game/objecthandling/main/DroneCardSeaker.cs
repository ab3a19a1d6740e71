using com.welsavio.engine.adapters;
namespace com.welsavio.engine.game.objecthandling.main
{
	/// <summary> Follows the main player and helps to provide a missile cover</summary>
	public class DroneCardSeaker : GameObject
	{
		/// <summary> The image</summary>
		private ImageAdapter image;

		/// <summary> Whom to hunt</summary>
		private MainPlayer mainPlayer;

		/// <summary> For making bullets</summary>
		private GameObjectVariables bulletVariables;

		/// <summary> </summary>
		/// <param name="image">The image
		/// </param>
		/// <param name="mainPlayer">main player to hunt for
		/// 
		/// </param>
		/// 
		public DroneCardSeaker(ImageAdapter image, MainPlayer mainPlayer)
		{
			this.image = image;
			this.mainPlayer = mainPlayer;
			bulletVariables = new GameObjectVariables();
		}

		/// <summary> {@inheritDoc}
		/// 
		/// </summary>
		/// 
		public virtual void  childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}

		/// <summary> Draws the enemy
		/// 
		/// </summary>
		/// <param name="gameObjectVariables">variables
		/// </param>
		/// 
		public virtual void  draw(GameObjectVariables gameObjectVariables)
		{
			image.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, 0, 255, image.getWidth() >> 1, image.getHeight() >> 1);
		}

		/// <summary> Does nothing</summary>
		/// <param name="gameObjectVariables">variables
		/// </param>
		/// 
		public virtual void  drawButton(GameObjectVariables gameObjectVariables)
		{
		}

		/// <summary> Gets the X</summary>
		/// <param name="gameObjectVariables">variables
		/// 
		/// </param>
		/// <returns> The X in screen coordinates, left of the image
		/// </returns>
		public virtual float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return 0;
		}

		/// <summary> Gets the Y</summary>
		/// <param name="gameObjectVariables">variables
		/// 
		/// </param>
		/// <returns> The Y in screen coordinates, top of the image
		/// </returns>
		public virtual float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return 0;
		}

		/// <summary> Does nothing</summary>
		/// <param name="gameObjectCreator">Object creator
		/// </param>
		/// <param name="gameObjectVariables">variables
		/// 
		/// </param>
		/// <returns> <code>true</code> if dead, <code>false</code> if still alive
		/// </returns>
		/// 
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			return false;
		}

		/// <summary> Makes the drone stationary
		/// 
		/// </summary>
		/// <param name="gameObjectVariables">The variables to init
		/// </param>
		/// <param name="gameObjectCreator">Object creator
		/// 
		/// </param>
		/// 
		public virtual void  init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			gameObjectVariables.speed = 0;
		}

		/// <summary> Update the the drone
		/// 
		/// </summary>
		/// <param name="gameObjectCreator">object creator
		/// </param>
		/// <param name="gameObjectVariables">variables
		/// </param>
		/// 
		public virtual void  update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// Beyond 200 units the drone turns toward the player and speeds up to about 10; closer
			// in it slows down.
			if (gameObjectVariables.vectorUtil.vectorLen(mainPlayer.x, mainPlayer.y, gameObjectVariables.x, gameObjectVariables.y) > 200)
			{
				// atan2 of the player-to-drone offset, negated and shifted by 90, gives the
				// heading toward the player.
				gameObjectVariables.direction = - (int) Main.math.atan2(gameObjectVariables.x - mainPlayer.x, gameObjectVariables.y - mainPlayer.y) - 90;
				if (gameObjectVariables.speed < 10)
				{
					gameObjectVariables.speed += 0.15f;
				}
			}
			else if (gameObjectVariables.speed > 0)
			{
				// Steps of 0.15 may take speed below zero; the next branch clamps it back to 0.
				gameObjectVariables.speed -= 0.15f;
			}
			else if (gameObjectVariables.speed < 0)
			{
				gameObjectVariables.speed = 0;
			}
			gameObjectVariables.moveWithSpeedAndDirection();
		}
	}
}
