/*
 * Sends the object left at speed 30, slowing by 1 per step until speed 4 after 26 steps, then
 * cruising.
 */
using com.welsavio.engine.game.objecthandling;

namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
	public class RightToLeftStraight : Script
	{
		
		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {
			if(script.pos == 0) {
				variables.speed--;
				if(variables.speed == 4) {
					script.pos++;
				}
			} else if(script.pos == 1) {
				// Past x = -100 it clears gameObject and returns before moving.
				if(variables.x < -100) {
					variables.gameObject = null;
					return;
				}
			}
			variables.moveWithSpeedAndDirection();
		}
		
		public void init(GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 180;
			variables.speed = 30;
		}
	}
}
