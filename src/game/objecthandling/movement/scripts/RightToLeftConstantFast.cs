/*
 * Movement script that sends an object left at constant speed 8 (direction 180) and sets its
 * gameObject to null once x drops below -200.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts {
	public class RightToLeftConstantFast : Script {
		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables,
				ScriptVariables script) {
			
			if (variables.x < -200) {
				variables.gameObject = null;
				return;
			}
		
			variables.moveWithSpeedAndDirection();			
		}

		public void init(GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 180;
			variables.speed = 8;
		}
	}
}
