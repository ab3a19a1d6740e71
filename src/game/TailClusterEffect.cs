/*
 * Builds nine tail-swirl states when constructed and draws each one through the shared
 * GamepadButton on every draw call; nothing in this class moves them afterwards.
 */
using com.welsavio.engine.game.objecthandling.enemies;
using com.welsavio.engine.game.objecthandling;

namespace com.welsavio.engine.game {
  public class TailClusterEffect {
    GamepadButton tailSwirl;    
    GameObjectVariables[] tailSwirlVariables=new GameObjectVariables[9];   

    public TailClusterEffect(GamepadButton tailSwirl) {
      this.tailSwirl=tailSwirl;
      for(int i=0; i<tailSwirlVariables.Length; i++) {
        tailSwirlVariables[i]=new GameObjectVariables();
        tailSwirlVariables[i].hitsMax=1;
        tailSwirlVariables[i].hitsLeft=1;
        // The random spread centres on zero. For example, random 0.5 gives tailRot 0 and facing
        // -75, while x spans 0 up to 1280 at a fixed y of 740.
        tailSwirlVariables[i].tailRot=-9+(float)(Main.math.random()*18);
        tailSwirlVariables[i].x=(float)Main.math.random()*1280;
        tailSwirlVariables[i].y=740;
        tailSwirlVariables[i].facing=-90+(float)Main.math.random()*30;
        tailSwirlVariables[i].tmp1=-1+(float)Main.math.random()*2;
        // This only replaces an exact 0, so tmp1 is never zero afterwards.
        if(tailSwirlVariables[i].tmp1==0)
          tailSwirlVariables[i].tmp1=1;
      }
    }

    public void draw() {
      for(int i=0; i<tailSwirlVariables.Length; i++) {
        tailSwirl.drawTails(tailSwirlVariables[i],(int)tailSwirlVariables[i].x,(int)tailSwirlVariables[i].y,32,tailSwirlVariables[i].tmp1,tailSwirlVariables[i].facing);
      }
    }
  }
}
