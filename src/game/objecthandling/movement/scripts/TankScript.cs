/*
 * Movement script that starts at speed 43 in direction 180 and slows by one per step; from the
 * forty-third step on, speed stays at zero.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts {

  public class TankScript:Script {

    public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {

      if(script.pos==0) {
        variables.speed--;
        if(variables.speed==0) {
          script.pos++;
        }
      }

      variables.moveWithSpeedAndDirection();
    }

    public void init(GameObjectVariables variables, ScriptVariables script) {
      variables.direction=180;
      variables.speed=43;
      script.pos=0;
    }
  }
}
