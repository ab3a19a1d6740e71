/*
 * Movement script that starts at speed 45 along direction 0 and slows by one per step until it
 * stops. It then waits 120 steps and accelerates in the opposite sense down to -10. It clears its
 * gameObject once x falls below -200.
 */
namespace com.welsavio.engine.game.objecthandling.movement.scripts {

  public class LeftToCenterToLeft:Script {

    public void next(GameObjectCreator gameObjectCreator, GameObjectVariables variables, ScriptVariables script) {

      if(variables.x<-200) {//to the left
        variables.gameObject=null;//deletes itself
        return;
      }

      if(script.pos==0) {
        variables.speed--;
        // From 45, speed reaches exactly 0 after 45 steps.
        if(variables.speed==0) {
          script.pos++;
        }
      } else if(script.pos==1) {
        script.var0++;
        if(script.var0==120) {
          script.pos++;
        }
      } else if(script.pos==2) {
        if(variables.speed>-10)
          variables.speed--;
      }

      variables.moveWithSpeedAndDirection();
    }

    public void init(GameObjectVariables variables, ScriptVariables script) {
      variables.direction=0;
      variables.speed=45;
      script.var0=0;
    }
  }
}
