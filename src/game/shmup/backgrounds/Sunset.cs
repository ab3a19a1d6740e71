/*
 * Three scene backdrops. Sunset and Foggy implement TimeOfDay and tint their image by brightness.
 * Sunset adds 20 stars whose positions and scales are rolled once in the constructor and then stay
 * fixed. Space implements Background and draws its image untinted, with empty update and reset.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.shmup.backgrounds {
	public class Sunset : TimeOfDay {
		private ImageAdapter image;
		private ImageAdapter star;
		private int[] starsX = new int[20];
		private int[] starsY = new int[20];
		private float[] starsScale = new float[20];
		
		public Sunset (ImageAdapter image, ImageAdapter star) {
			this.image = image;
			this.star = star;
			for (int i = 0; i < starsX.Length; i++) {
				    // Random values scaled by 1280, 200 and 3 give each star's x, y and scale.
				    starsX[i] = (int)(Main.math.random () * 1280);
					starsY[i] = (int)(Main.math.random () * 200);
					starsScale[i] = (float)Main.math.random () * 3;
			}
		}

		public void draw (float brightness) {
			// brightness becomes the same value in three colour arguments; for example, 0.5 gives
			// (int)127.5 = 127.
			image.draw (0, 0, 0, 255, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 12.8f, 2);
			for (int i = 0; i < starsX.Length; i++) {
				star.draw (starsX[i], starsY[i], 0, 192, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), starsScale[i], 2);
			}
		}
		
		public void drawOverlay (float brightness) {
			// The overlay repeats the base draw, passing 64 where draw passes 255.
			image.draw (0, 0, 0, 64, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 12.8f, 2);
		}

		public void drawCloser (float brightness) {
		}
	}
	
	public class Space : Background {
		private ImageAdapter image;

		public Space (ImageAdapter image) {
			this.image = image;
		}

		public void draw (TimeOfDay currentTimeOfDay, float brightness) {
			image.draw (0, 0, 0, 255, 0, 0, 255, 255, 255, 2f);
		}
		
		public void update () {
		}
		
		public void reset () {
		}
	}
	
	public class Foggy : TimeOfDay {
		private ImageAdapter image;
		
		public Foggy (ImageAdapter image) {
			this.image = image;
		}

		public void draw (float brightness) {
			image.draw (0, 0, 0, 255, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 12.8f, 2f);
		}
		
		public void drawOverlay (float brightness) {
			image.draw (0, 0, 0, 64, 0, 0, (int)(255 * brightness), (int)(255 * brightness), (int)(255 * brightness), 12.8f, 2f);
		}

		public void drawCloser (float brightness) {
		}
	}
}
