/*
 * Draws scrolling rails along the bottom of the screen over a layer of background objects. Each
 * update moves the rails 64 pixels left and wraps them back by one 320-pixel tile, so scrollX goes
 * 0, -64, ..., -320, then -384 becomes -64. The five tiles drawn from scrollX cover the screen
 * width.
 */
namespace com.welsavio.engine.game.shmup.backgrounds {

	public class Railway : Background {

		int scrollX = 0;
		com.welsavio.engine.adapters.ImageAdapter rails;
		BackgroundObjectCollection objectCollection;

		public Railway(com.welsavio.engine.adapters.ImageAdapter rails, BackgroundObjectCollection objectCollection) {
			this.rails = rails;
			this.objectCollection = objectCollection;
		}

		public void draw(TimeOfDay currentTimeOfDay, float brightness){
			objectCollection.draw(currentTimeOfDay, brightness);
			rails.draw(scrollX, 720, 720.0f, 255, 0, rails.getHeight(), 255, 255, 255, 1);
			rails.draw(scrollX + 320, 720, 0.0f, 255, 0, rails.getHeight(), 255, 255, 255, 1);
			rails.draw(scrollX + 640, 720, 0.0f, 255, 0, rails.getHeight(), 255, 255, 255, 1);
			rails.draw(scrollX + 960, 720, 0.0f, 255, 0, rails.getHeight(), 255, 255, 255, 1);
			rails.draw(scrollX + 1280, 720, 0.0f, 255, 0, rails.getHeight(), 255, 255, 255, 1);
		}

		public void update(){
			objectCollection.update(1);
			this.scrollX -= 64;
			if(scrollX < -320){
				scrollX += 320;
			}
		}

		public void reset() {
		}

	}
}
