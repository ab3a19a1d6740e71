/*
 * Moves the object left 2 pixels per step until x is at most 980, then turns background scrolling
 * off on each later step.
 */
using com.welsavio.engine.game.objecthandling;

namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
	public class LakeBossScript : Script
	{
		
		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {
			if(variables.x > 980) {
				variables.x -= 2;
			} else {
				GameDifficultyParameters.scrollBackground = false;
			}
		}
		
		public void init(GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 0;
			variables.speed = 0;
			script.var0 = 0;
		}
	}
}
