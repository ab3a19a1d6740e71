/*
 * Runs a four-phase state machine held in script.pos: the object brakes from speed 30 to 4, stops
 * once x reaches 700, waits 180 calls, then leaves at speed 4 and is released by nulling its game
 * object past x -100.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
	/// <summary> Script for going through the middle from right to left</summary>
	public class RightToMiddleToLeft : Script
	{
		public virtual void  next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
		{
			if (script.pos == 0)
			{
				variables.speed -= 1;
				// Starting from the 30 set in init, speed drops by 1 per call, so this phase lasts
				// 26 calls.
				if (variables.speed == 4)
				{
					script.pos++;
				}
			}
			else if (script.pos == 1)
			{
				if (variables.x <= 700)
				{
					script.pos++;
					variables.speed = 0;
				}
			}
			else if (script.pos == 2)
			{
				script.var0++;
				if (script.var0 == 180)
				{
					script.pos++;
					variables.speed = 4;
				}
			}
			else if (script.pos == 3)
			{
				if (variables.x < - 100)
				{
					variables.gameObject = null;
					return ;
				}
			}
			variables.moveWithSpeedAndDirection();
		}

		public virtual void  init(GameObjectVariables variables, ScriptVariables script)
		{
			variables.direction = 180;
			variables.speed = 30;
			script.var0 = 0;
		}
	}
}
