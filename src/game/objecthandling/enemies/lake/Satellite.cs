/*
 * Enemy that draws a sprite at its position and counts updates in tmp1. On the twentieth update
 * after init, it fires one fatLaser enemy bullet from an offset to its left. It starts with 100
 * hits. Once hitsLeft has dropped to zero or below, hit spawns a standard explosion at its
 * position and returns true. The bullet and explosion setup objects belong to the Satellite
 * instance and are overwritten on every use.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.util;

namespace com.welsavio.engine.game.objecthandling.enemies.lake {

  /* This is a Satellite.
  */

  public class Satellite:GameObject {
    ImageAdapter satellite;
    /// <summary>
    /// explosionInit is a scratch object shared by every explosion this Satellite spawns. Only x
    /// and y are set before each createStandardExplosion call.
    /// </summary>
    GameObjectVariables bulletVariables, explosionInit=new GameObjectVariables();
    GameObjectCollection gameObjectCollection;

    public Satellite(ImageAdapter satellite, GameObjectCollection gameObjectCollection) {
      this.gameObjectCollection=gameObjectCollection;
      this.satellite=satellite;
      bulletVariables=new GameObjectVariables();
    }

    public void draw(GameObjectVariables gameObjectVariables) {
      // The last two arguments are the image size minus 44 and minus 25. For example, a 200x100
      // image passes 156 and 75.
      satellite.draw((int)(gameObjectVariables.x),(int)(gameObjectVariables.y),0,255,(satellite.getWidth()-44),(satellite.getHeight()-25));
    }

    public void drawButton(GameObjectVariables gameObjectVariables) {
      gameObjectVariables.button.draw(gameObjectVariables,(int)getButtonX(gameObjectVariables),(int)getButtonY(gameObjectVariables));
    }

    public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
      gameObjectVariables.tmp1++;
      // The test is == rather than >=, so the laser fires only on the update where tmp1 reaches
      // 20, not on every later update.
      if(gameObjectVariables.tmp1==20) {
        bulletVariables.speed=5;
        bulletVariables.direction=0;
        bulletVariables.mother=gameObjectVariables;
        // The bullet links back to this Satellite as mother with offset (-129,-17), and its start
        // point uses the same offset. A Satellite at (1000,300) spawns it at (871,283).
        bulletVariables.motherOffsetX=-129;
        bulletVariables.motherOffsetY=-17;
        bulletVariables.x=gameObjectVariables.x+bulletVariables.motherOffsetX;
        bulletVariables.y=gameObjectVariables.y+bulletVariables.motherOffsetY;
        gameObjectCreator.addEnemyBullet(gameObjectVariables,gameObjectCollection.fatLaser,bulletVariables);
      }

    }

    public float getButtonX(GameObjectVariables gameObjectVariables) {
      return gameObjectVariables.x;
    }

    public float getButtonY(GameObjectVariables gameObjectVariables) {
      return gameObjectVariables.y;
    }

    public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {
      // Using <= also catches damage that overshoots below zero.
      if(gameObjectVariables.hitsLeft<=0) {
        explosionInit.x=getButtonX(gameObjectVariables);
        explosionInit.y=getButtonY(gameObjectVariables);
        gameObjectCreator.createStandardExplosion(explosionInit);
        return true;
      }
      return false;
    }

    public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
      // Resetting tmp1 restarts the 20-update countdown to the laser shot.
      gameObjectVariables.tmp1=0;
      gameObjectVariables.hitsLeft=100;
    }

    public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
    }
  }
}
