/*
 * Moves x left by 2 per frame until it is at most 1280, then holds it at exactly 1280. init zeroes
 * direction, speed and var0.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts {
	public class FinalBossScript : Script {
		public void next (GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {
			if (variables.x <= 1280) {
				variables.x = 1280;
			} else {
				variables.x -= 2;
			}
		}
		
		public void init (GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 0;
			variables.speed = 0;
			script.var0 = 0;
		}
	}
}
