/*
 * Static background that layers the time-of-day backdrop, two tinted moons, the stars, a cloud
 * strip and the overlay, then five rail tiles along the bottom edge. scrollX and scrollX2 are
 * private, and nothing here changes them, so this scene does not scroll.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.shmup.backgrounds {

  public class RailwayCrossing:Background {
    int scrollX;
    int scrollX2;
    ImageAdapter rails, clouds, moon;

    public RailwayCrossing(ImageAdapter rails, ImageAdapter clouds, ImageAdapter moon) {
      this.rails=rails;
      this.clouds=clouds;
      this.moon=moon;
    }

    public void draw(TimeOfDay currentTimeOfDay, float brightness) {
      currentTimeOfDay.draw(brightness);//this is just a black square, where we cannot see the stars
      // The two moons differ in position and in the final argument, 0.5 and 0.3.
      moon.draw(180,40,0,255,0,0,255,255,200,.5f);
      moon.draw(80,220,0,255,0,0,255,255,200,.3f);

      currentTimeOfDay.drawCloser(brightness);//this are the stars

      // The cloud strip's fourth argument is 64, where every other image here passes 255.
      clouds.draw(scrollX2,420,0,64,0,clouds.getHeight()>>1,255,255,255,2);

      currentTimeOfDay.drawOverlay(brightness);

      rails.draw(scrollX,720,720,255,0,rails.getHeight(),255,255,255,1f);
      // The rail tiles sit 320 px apart at offsets 0 to 1280, five tiles in all.
      rails.draw(scrollX+320,720,0,255,0,rails.getHeight(),255,255,255,1f);
      rails.draw(scrollX+640,720,0,255,0,rails.getHeight(),255,255,255,1f);
      rails.draw(scrollX+960,720,0,255,0,rails.getHeight(),255,255,255,1f);
      rails.draw(scrollX+1280,720,0,255,0,rails.getHeight(),255,255,255,1f);
    }

    public void update() {
    }

    public void reset() {
    }
  }
}
