/*
 * Movement script that travels at speed 4 and tilts direction back and forth by 2 per update about
 * 180, giving a wave path, until x drops below -200.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
	public class RightToLeftSine : Script
	{
		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
		{
			if (variables.x < -200)
			{
				variables.gameObject = null;
				return;
			}
			variables.direction += script.fvar1;
			// The flip happens after the overshoot, so direction runs between 134 and 226.
			if (variables.direction > 225 || variables.direction < 135) {
				script.fvar1 *= -1;
			}
			variables.moveWithSpeedAndDirection();
		}
		public void init(GameObjectVariables variables, ScriptVariables script)
		{
			variables.direction = 180;
			variables.speed = 4;
			script.fvar1 = 2;
		}
	}
}
