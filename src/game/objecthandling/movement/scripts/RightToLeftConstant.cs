/*
 * Movement script that sets direction 180 and speed 4 at init, then moves the object each step and
 * clears its gameObject once x drops below -200.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
    public class RightToLeftConstant : Script
    {
        public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
        {
            if (variables.x < -200)
            {
                variables.gameObject = null;
                return;
            }
            variables.moveWithSpeedAndDirection();
        }

        public void init(GameObjectVariables variables, ScriptVariables script)
        {
            variables.direction = 180;
            variables.speed = 4;
        }
    }
}
