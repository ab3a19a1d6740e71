/*
 * Drone that trails the player. While it is farther than 180 plus its tmp1 from the player, it
 * turns toward the player and accelerates up to speed 10; otherwise it decelerates to a stop.
 * Whenever the player flags a freshly created bullet, it fires the matching main bullet from its
 * own position along direction 0 at speed 28. It has no button, always reports hit as false and
 * ignores child updates.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.main {
  /* A drone follows the player.
  */
  public class DroneNormal:GameObject {
    ImageAdapter image;
    MainPlayer mainPlayer;
    /// <summary>
    /// A single bullet setup object, overwritten for every shot this drone fires.
    /// </summary>
    GameObjectVariables bulletVariables;

    public DroneNormal(ImageAdapter image, MainPlayer mainPlayer) {
      this.image=image;
      this.mainPlayer=mainPlayer;
      bulletVariables=new GameObjectVariables();
    }

    public void childUpdate(GameObjectCreator gameObjectCreator, GameObjectVariables childVariables, GameObjectVariables motherVariables) {
    }

    public void draw(GameObjectVariables gameObjectVariables) {
      image.draw((int)gameObjectVariables.x,(int)gameObjectVariables.y,0,255,(image.getWidth()>>1),(image.getHeight()>>1));
    }

    public void drawButton(GameObjectVariables gameObjectVariables) {
    }

    public float getButtonX(GameObjectVariables gameObjectVariables) {
      return 0;
    }

    public float getButtonY(GameObjectVariables gameObjectVariables) {
      return 0;
    }

    public bool hit(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {

      return false;
    }

    public void init(GameObjectVariables gameObjectVariables, GameObjectCreator gameObjectCreator) {
      gameObjectVariables.speed=0;
    }

    public void update(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables) {

      // tmp1 widens the 180 radius per drone. For example, tmp1 40 makes the drone chase only when
      // it is beyond 220.
      if(gameObjectVariables.vectorUtil.vectorLen(mainPlayer.x,mainPlayer.y,gameObjectVariables.x,gameObjectVariables.y)>180+gameObjectVariables.tmp1) {
        gameObjectVariables.direction=-(int)(Main.math.atan2(gameObjectVariables.x-mainPlayer.x,gameObjectVariables.y-mainPlayer.y))-90;
        // Acceleration comes in 0.25 steps, so from rest the drone needs 40 updates to reach speed
        // 10.
        if(gameObjectVariables.speed<10)
          gameObjectVariables.speed=gameObjectVariables.speed+.25f;
      } else {
        // Deceleration mirrors the acceleration, and any negative speed is clamped back to 0.
        if(gameObjectVariables.speed>0)
          gameObjectVariables.speed=gameObjectVariables.speed-.25f;
        else if(gameObjectVariables.speed<0)
          gameObjectVariables.speed=0;
      }

      if(mainPlayer.bulletCreatedInfoForDrone) {
        // The bullet's letter is the button the player just fired with, and the same button
        // selects which bullet object is added.
        bulletVariables.letter=mainPlayer.createBulletButton;
        bulletVariables.x=gameObjectVariables.x;
        bulletVariables.y=gameObjectVariables.y;
        bulletVariables.hitsLeft=0;
        bulletVariables.facing=0;
        bulletVariables.direction=bulletVariables.facing;
        bulletVariables.speed=28;
        gameObjectCreator.addMainBullet(mainPlayer.getBulletForGamePadButton(mainPlayer.createBulletButton),bulletVariables);
      }

      // Movement is applied last, after this frame's direction and speed changes.
      gameObjectVariables.moveWithSpeedAndDirection();
    }
  }
}
