/*
 * Drives a boss entry through the phases counted by script.pos, applying speed and direction once
 * per tick at the end of next.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
    public class ConstructBossScript : Script
    {
        public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
        {
            // Starting at speed 35 heading 180, phase 0 lowers speed by 1 per tick for 45 ticks
            // until it reaches -10.
            if (script.pos == 0)
            {
                variables.speed--;
                if (variables.speed == -10)
                {
                    script.pos++;
                }
            }
            else if (script.pos == 1)
            {
                // Phase 1 returns speed to zero, then moves on to the hold.
                if (variables.speed < 0)
                {
                    variables.speed++;
                }
                else
                {
                    script.pos++;
                }
            }
            else if (script.pos == 2)
            {
                // Holds for 120 ticks counted in var0, then turns to direction -90.
                script.var0++;
                if (script.var0 == 120)
                {
                    variables.direction = -90;
                    script.pos++;
                }
            }
            else if (script.pos == 3)
            {
                // Accelerates to 15, then phase 4 slows back to 0; after that no branch matches
                // and speed stays 0.
                variables.speed++;
                if (variables.speed == 15)
                {
                    script.pos++;
                }
            }
            else if (script.pos == 4)
            {
                variables.speed--;
                if (variables.speed == 0)
                {
                    script.pos++;
                }
            }
            variables.moveWithSpeedAndDirection();
        }

        public void init(GameObjectVariables variables, ScriptVariables script)
        {
            variables.direction = 180;
            variables.speed = 35;
        }
    }
}
