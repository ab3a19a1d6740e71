/*
 * Moves an object leftward at a speed that falls each frame from 40 to -20, so it backs up, then
 * eases to a stop, waits 150 frames and creeps left up to speed 4; it is removed once x drops
 * below -200.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts {

	public class RightToLeftSineWithPause : Script {

		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {
			if(variables.x < -200){
				variables.gameObject = null;
				return;
			}
			if(script.pos == 0){
				variables.speed--;
				if(variables.speed == -20){
					script.pos = 1;
				}
			} else if(script.pos == 1){
				variables.speed++;
				if(variables.speed == 0){
					script.pos = 2;
				}
			} else if(script.pos == 2){
				script.var0++;
				if(script.var0 == 150){
					script.pos=3;
				}
			} else if(script.pos == 3 && variables.speed < 4){
				variables.speed++;
			}
			variables.moveWithSpeedAndDirection();
		}

		public void init(GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 180;
			variables.speed = 40;
			script.fvar0 = 0.0f;
		}
	}
}
