/*
 * Slides the object left 2 pixels per tick until x reaches 880 (1600 - 360 - 360), then pins it
 * there and stops background scrolling.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts
{
    public class BeachBossScript : Script
    {
        public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script)
        {
            // From x 1000 this takes 60 ticks; any overshoot is clamped back to 880.
            if (variables.x <= 1600 - 360 - 360)
            {
                variables.x = 1600 - 360 - 360;
                GameDifficultyParameters.scrollBackground = false;
            }
            else
            {
                variables.x -= 2;
            }
        }

        public void init(GameObjectVariables variables, ScriptVariables script)
        {
            variables.direction = 0;
            variables.speed = 0;
            script.var0 = 0;
        }
    }
}
