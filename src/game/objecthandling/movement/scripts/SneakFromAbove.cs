/*
 * Moves an object in three stages picked by script.pos. In stage 0, speed starts at 32 and drops
 * by 1 each call, so stage 1 begins after 32 calls. Stage 1 holds for 280 calls. Stage 2 pushes
 * speed down to -16 until y falls below -100, then sets gameObject to null and returns without
 * moving.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace com.welsavio.engine.game.objecthandling.movement.scripts {
	public class SneakFromAbove : Script {

		public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {
			if(script.pos == 0) {
				variables.speed--;
				if(variables.speed == 0) {
					script.pos++;
				}
			} else if(script.pos == 1) {
				script.var0++;
				if(script.var0 == 280) {
					script.pos++;
				}
			} else if(script.pos == 2) {
				if(variables.speed > -16) {
					variables.speed--;
				}
				if(variables.y < -100) {
					variables.gameObject = null;
					return;
				}
			}
			variables.moveWithSpeedAndDirection();
		}
		
		public void init(GameObjectVariables variables, ScriptVariables script) {
			variables.direction = 90;
			variables.speed = 32;
			script.var0 = 0;
		}
	}
}
