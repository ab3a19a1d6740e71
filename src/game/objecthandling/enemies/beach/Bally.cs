using com.welsavio.engine.adapters;
namespace com.welsavio.engine.game.objecthandling.enemies.beach
{
	/// <summary> An undead</summary>
	public class Bally : GameObject
	{
		/// <summary> The image</summary>
		private ImageAdapter image;

		/// <summary> For shooting</summary>
		private GameObjectCollection gameObjectCollection;

		/// <summary> For making bullets</summary>
		private GameObjectVariables bulletVariables;

		/// <summary> Explosion at death</summary>
		private GameObjectVariables explosionInit = new GameObjectVariables();

		/// <param name="image">        The image
		/// </param>
		/// <param name="gameObjectCollection">For shooting
		/// 
		/// 
		/// </param>
		public Bally(ImageAdapter image, GameObjectCollection gameObjectCollection)
		{
			this.gameObjectCollection = gameObjectCollection;
			this.image = image;
			bulletVariables = new GameObjectVariables();
		}

		/// <summary> Draws the enemy
		/// 
		/// </summary>
		/// <param name="gameObjectVariables">variables
		/// </param>
		public virtual void  draw(GameObjectVariables gameObjectVariables)
		{
			// The last argument puts the pivot half an image height down, plus one pixel.
			image.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, 71, 1 + (image.getHeight() >> 1));
		}

		/// <summary> Draws the locking button</summary>
		/// <param name="gameObjectVariables">variables
		/// </param>
		public virtual void  drawButton(GameObjectVariables gameObjectVariables)
		{
			gameObjectVariables.button.draw(gameObjectVariables, (int) getButtonX(gameObjectVariables), (int) getButtonY(gameObjectVariables));
		}

		/// <summary> Updates the life of the enemy. Implements the shooting</summary>
		/// <param name="gameObjectCreator">Object creator
		/// </param>
		/// <param name="gameObjectVariables">variables
		/// </param>
		public virtual void  update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// Counts frames since init left it; firing happens only while the count is between 60
			// and 100.
			gameObjectVariables.tmp2++;
			if (gameObjectVariables.tmp2 < 60 || gameObjectVariables.tmp2 > 100)
			{
				return ;
			}
			// Fires on every tenth frame of that window, frames 60, 70, ..., 100, so five pairs in
			// all.
			if (gameObjectVariables.tmp2 % 10 != 0)
			{
				return ;
			}
			// One bulletVariables object is reused for both shots; only the direction changes
			// between the two adds.
			bulletVariables.x = gameObjectVariables.x;
			bulletVariables.y = gameObjectVariables.y;
			bulletVariables.speed = 6;
			// Directions -175 and 175 aim the pair leftward, five degrees either side of straight
			// left.
			bulletVariables.direction = - 175;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
			bulletVariables.direction = 175;
			gameObjectCreator.addEnemyBullet(gameObjectVariables, gameObjectCollection.enemyBulletUndead, bulletVariables);
		}

		/// <summary> X position of button
		/// 
		/// </summary>
		/// <param name="gameObjectVariables">variables
		/// 
		/// </param>
		/// <returns> The X in screen coordinates, left of the image
		/// </returns>
		public virtual float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.x;
		}

		/// <summary> Y position of button
		/// 
		/// </summary>
		/// <param name="gameObjectVariables">variables
		/// 
		/// </param>
		/// <returns> The Y in screen coordinates, top of the image
		/// </returns>
		public virtual float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.y;
		}

		/// <summary> Kills the enemy if it has no hitpoints left
		/// 
		/// </summary>
		/// <param name="gameObjectCreator">Object creator
		/// </param>
		/// <param name="gameObjectVariables">variables
		/// 
		/// </param>
		/// <returns> <code>true</code> if dead, <code>false</code> if still alive
		/// </returns>
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			// An explosion is spawned only when the enemy dies; while it still has hits left
			// nothing is created.
			if (gameObjectVariables.hitsLeft <= 0)
			{
				explosionInit.x = gameObjectVariables.x;
				explosionInit.y = gameObjectVariables.y;
				gameObjectCreator.createStandardExplosion(explosionInit);
				return true;
			}
			return false;
		}

		/// <summary> Initializes the enemy for use</summary>
		/// <param name="gameObjectVariables">The variables to init
		/// </param>
		/// <param name="gameObjectCreator">Object creator
		/// </param>
		public virtual void  init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			// Only the hit count is set here, so tmp2 starts from whatever value the variables
			// already hold.
			gameObjectVariables.hitsLeft = 50;
		}

		/// <summary> Update the child.
		/// 
		/// </summary>
		/// <param name="gameObjectCreator">object creator
		/// </param>
		/// <param name="childVariables">child variables
		/// </param>
		/// <param name="motherVariables">mother variables
		/// 
		/// </param>
		public virtual void  childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
	}
}
