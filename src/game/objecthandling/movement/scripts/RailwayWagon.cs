/*
 * Movement script that sets direction 180 at speed 6 and removes the object once x is more than
 * twice its width past the left edge.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
	public class RailwayWagon : Script
	{
		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
		{
			if (variables.x < -variables.width*2)
			{
				// Clearing gameObject is the removal signal; returning also skips the final move.
				variables.gameObject = null;
				return;
			}
			variables.moveWithSpeedAndDirection();
		}
		public void init(GameObjectVariables variables, ScriptVariables script)
		{
			variables.direction = 180;
			variables.speed = 6;
		}
	}
}
