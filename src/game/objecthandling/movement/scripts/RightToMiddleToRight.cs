/*
 * Brings an object in from the right at speed 30, slowing by one per frame down to 4. It stops
 * once x reaches 880, waits 180 frames, then speeds up in reverse to -16 and is removed once x
 * passes 1380.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts {
	public class RightToMiddleToRight : Script {

		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {
			if(script.pos == 0){
				variables.speed--;
				if(variables.speed == 4){
					script.pos++;
				}
			} else if(script.pos == 1){
				if(variables.x <= 880){
					script.pos++;
					variables.speed = 0;
				}
			} else if(script.pos == 2){
				script.var0++;
				if(script.var0 == 180){
					script.pos++;
				}
			} else if(script.pos == 3){
				if(variables.speed > -16){
					variables.speed--;
				}
				if(variables.x > 1380){
					variables.gameObject = null;
					return;
				}
			}

			variables.moveWithSpeedAndDirection();
		}

		public void init(GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 180;
			variables.speed = 30;
			script.var0 = 0;
		}
	}
}
