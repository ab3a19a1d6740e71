/*
 * Dawn sky background. Each call scales all three colour channels by brightness: 255 * brightness
 * is truncated, so 0.5 gives 127. draw paints the sky image and the moon; drawOverlay repaints the
 * same image with 64 in the fourth argument where draw uses 255. drawCloser adds three clouds with
 * differing values in the fourth and trailing arguments.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace com.welsavio.engine.game.shmup.backgrounds {
	public class Dawn : TimeOfDay {
		
		private com.welsavio.engine.adapters.ImageAdapter image;
		private com.welsavio.engine.adapters.ImageAdapter cloud;
		private com.welsavio.engine.adapters.ImageAdapter moon;
		
		public Dawn(com.welsavio.engine.adapters.ImageAdapter image, com.welsavio.engine.adapters.ImageAdapter cloud, com.welsavio.engine.adapters.ImageAdapter moon) {
			this.image = image;
			this.cloud = cloud;
			this.moon = moon;
		}

		public void draw(float brightness) {
			// 6.4f * 2 evaluates to 12.8; the sky image gets this and 2 as its last two arguments.
			image.draw(0, 0, 0, 255, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 6.4f * 2, 2f);
			moon.draw(720, 20, 0, 160, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness));
		}

		public void drawOverlay(float brightness) {
			image.draw(0, 0, 0, 64, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 6.4f * 2, 2f);
		}

		public void drawCloser(float brightness) {
			// Each cloud passes its own height as the sixth argument; only the first two pass an
			// extra trailing value (1.5 and 2).
			cloud.draw(-80, 320, 0, 120, 0, cloud.getHeight(), (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 1.5f);
			cloud.draw(120, 220, 0, 180, 0, cloud.getHeight(), (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 2f);
			cloud.draw(520, 220, 0, 180, 0, cloud.getHeight(), (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness));
		}
	}
}
