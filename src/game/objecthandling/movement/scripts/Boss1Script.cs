/*
 * Brings an object heading 180 to a stop: speed starts at 30 and drops by 1 per call until 0,
 * after which the script keeps moving at that speed.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts{
	public class Boss1Script: Script {
		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {
			switch(script.pos) {
				case 0:
					variables.speed--;
					if(variables.speed==0) script.pos++;
					break;
			}
			variables.moveWithSpeedAndDirection();
		}
		
		public void init(GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 180;
			variables.speed = 30;
		}
	}
}
