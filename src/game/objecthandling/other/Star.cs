/*
 * Star pickup that homes on the main player and reports five collected stars when it reaches them.
 * init gives it a speed of -17, so it first drifts backward. Each update while the player is alive
 * re-aims it at the player and adds 1 to its speed, up to a cap of 20.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.other
{
	public class Star : GameObject
	{		
		private ImageAdapter star;
		
		public Star(ImageAdapter star)
		{
			this.star = star;
		}
		
		public virtual void  draw(GameObjectVariables gameObjectVariables)
		{
			// Drawn around its centre at scale 2.5 and spun by facing.
			star.draw((int) gameObjectVariables.x, (int) gameObjectVariables.y, gameObjectVariables.facing, 255, star.getWidth() >> 1, star.getHeight() >> 1, 255, 255, 255, 2.5f);
		}
		
		public virtual void  drawButton(GameObjectVariables gameObjectVariables)
		{
		}
		
		public virtual float getButtonX(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.x;
		}
		
		public virtual float getButtonY(GameObjectVariables gameObjectVariables)
		{
			return gameObjectVariables.y;
		}
		
		public virtual bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			return false;
		}
		
		public virtual void  init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator)
		{
			gameObjectVariables.speed = - 17;
			gameObjectVariables.facing = 0;
			gameObjectVariables.direction = 0;
		}
		
		public virtual void  update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables)
		{
			if (!gameObjectCreator.isPlayerDead())
			{
				// The int cast truncates the aim to a whole value. While the player is dead the
				// star keeps its last direction and speed.
				gameObjectVariables.direction = - (int) Main.math.atan2(gameObjectVariables.x - gameObjectCreator.getMainPlayerVariables(true).x, gameObjectVariables.y - gameObjectCreator.getMainPlayerVariables(true).y) - 90;
				// Starting from -17, it takes 37 updates to reach the cap of 20.
				gameObjectVariables.speed++;
				if (gameObjectVariables.speed > 20)
				{
					gameObjectVariables.speed = 20.0f;
				}
			}
			gameObjectVariables.facing++;
			gameObjectVariables.moveWithSpeedAndDirection();
			// Collected when within one star image width of the player while the player is alive.
			// It clears its gameObject and reports 5 stars along with the button that created it.
			if (gameObjectVariables.distanceTo(gameObjectCreator.getMainPlayerVariables(true).x, gameObjectCreator.getMainPlayerVariables(true).y) <= star.getWidth() && !gameObjectCreator.isPlayerDead())
			{
				gameObjectVariables.gameObject = null;
				gameObjectCreator.reportStarsCollected(5, gameObjectVariables.createdByButton);
			}
		}
		
		public virtual void  childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables)
		{
		}
	}
}
