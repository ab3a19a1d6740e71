/*
 * Two backgrounds. Hiway draws sky, three scaled moons, tiled mountains, clouds and a road,
 * scrolling the road 16, the clouds 4 and the mountains 1 pixel per update for a parallax effect.
 * Blend stretches one background image and moves 50 stars left at speeds proportional to their
 * random scale, wrapping each star back to x 1310.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.shmup.backgrounds {
	public class Hiway : Background {
		private int scrollX;
		private int scrollX2;
		private int scrollX3;
		private int mountainY;
		private ImageAdapter road;
		private ImageAdapter clouds;
		private ImageAdapter moon;
		private ImageAdapter mountain;
		public Hiway(ImageAdapter road, ImageAdapter clouds, ImageAdapter moon, ImageAdapter mountain) {
			this.road = road;
			this.clouds = clouds;
			this.moon = moon;
			this.mountain = mountain;

			// Puts the mountains' bottom edge on the top edge of the road drawn at the bottom of
			// the 720-high screen.
			mountainY = (720 - road.getHeight());
		}
		public void draw(TimeOfDay currentTimeOfDay, float brightness) {
			currentTimeOfDay.draw(1);
			moon.draw(680, 20, 0, 255, 0, 0, 255, 255, 200, 0.7f);
			moon.draw(1080, 120, 0, 255, 0, 0, 255, 255, 200, 0.5f);
			moon.draw(530, 80, 0, 255, 0, 0, 255, 255, 200, 0.3f);
			currentTimeOfDay.drawCloser(1);
			mountain.draw(scrollX3, mountainY, 0, 255, 0, mountain.getHeight(), 255, 255, 255, 2);
			mountain.draw(scrollX3 + 640, mountainY, 0, 255, 0, mountain.getHeight(), 255, 255, 255, 2);
			mountain.draw(scrollX3 + 1280, mountainY, 0, 255, 0, mountain.getHeight(), 255, 255, 255, 2);
			clouds.draw(scrollX2, 420, 0, 64, 0, clouds.getHeight() >> 1, 255, 255, 255, 2);
			currentTimeOfDay.drawOverlay(1);
			road.draw(scrollX, 720, 720, 255, 0, road.getHeight(), 255, 255, 255, 1);
			road.draw(scrollX + 320, 720, 0, 255, 0, road.getHeight(), 255, 255, 255, 1);
			road.draw(scrollX + 640, 720, 0, 255, 0, road.getHeight(), 255, 255, 255, 1);
			road.draw(scrollX + 960, 720, 0, 255, 0, road.getHeight(), 255, 255, 255, 1);
			road.draw(scrollX + 1280, 720, 0, 255, 0, road.getHeight(), 255, 255, 255, 1);
		}
		public void update() {
			scrollX -= 16;
			// Road tiles are 320 apart, so jumping back 320 after passing -320 keeps the strip
			// seamless; for example -336 becomes -16.
			if (scrollX < -320) {
				scrollX += 320;
			}
			scrollX3--;
			// Mountains are drawn at scale 2 with copies 640 apart, and the offset returns to 0
			// after two mountain widths.
			if (scrollX3 < -mountain.getWidth() * 2) {
				scrollX3 = 0;
			}
			scrollX2 -= 4;
			if (scrollX2 < -clouds.getWidth() * 2) {
				// The single cloud image re-enters at the right edge, 1280, once it has left the
				// screen entirely at scale 2.
				scrollX2 = 1280;
			}
		}
		public void reset() {

		}

	}
	public class Blend : Background {
		private ImageAdapter bkg;
		private ImageAdapter star;
		private int[] starsX = new int[50];
		private int[] starsY = new int[50];
		private float[] starsScale = new float[50];
		public Blend(ImageAdapter bkg, ImageAdapter star) {
			this.bkg = bkg;
			this.star = star;
			for (int xx = 0; xx < starsX.Length; xx++) {
				starsX[xx] = (int)(Main.math.random() * 1310);
				starsY[xx] = (int)(Main.math.random() * 720);
				starsScale[xx] = 0.1f + (float)Main.math.random() * 2;
			}

		}
		public void draw(TimeOfDay currentTimeOfDay, float brightness) {
			bkg.draw(0, 0, 0, 255, 0, 0, 255, 255, 255, 12.8f, 2.4f);
			for (int xx = 0; xx < starsX.Length; xx++) {
				star.draw(starsX[xx], starsY[xx], 0, 255, 0, 0, 255, 255, 255, starsScale[xx]);
			}
		}
		public void update() {
			for (int xx = 0; xx < starsX.Length; xx++) {
				// A star of scale 1 moves 14 pixels; the smallest scale, 0.1, still moves 1 pixel
				// after truncation.
				starsX[xx] -= (int)(14 * starsScale[xx]);
				// Stars wrap at x 30, not 0, so they never reach the left edge.
				if (starsX[xx] < 30) {
					starsX[xx] = 1310;
				}
			}
		}
		public void reset() {

		}
	}

}
