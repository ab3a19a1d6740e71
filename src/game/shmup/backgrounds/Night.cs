/*
 * Night background made of a sky image, 50 randomly placed stars and a moon, each colour channel
 * scaled by 255 times brightness. The constructor picks star positions in a 1280 by 300 band and
 * retries any star within half the moon's height of the moon's centre. moonX and moonY are shifted
 * by half the moon's height to hold that centre, which matches the centred origin used to draw the
 * moon.
 */
using com.welsavio.engine.game.objecthandling.util;
namespace com.welsavio.engine.game.shmup.backgrounds {
	using com.welsavio.engine.adapters;

	public class Night : TimeOfDay
	{
		private ImageAdapter image;
		private ImageAdapter moon;
		private ImageAdapter star;

		private Vector2D vector2D = new Vector2D(); 

		private int moonX = 120;
		private int moonY = 80;
		private int[] starsX = new int[50];
		private int[] starsY = new int[50];
		private float[] starsScale = new float[50];
		
		public Night(ImageAdapter image, ImageAdapter moon, ImageAdapter star) 
		{
			this.image = image;
			this.moon = moon; 
			this.star = star;
			moonX += moon.getHeight() >> 1;
			moonY += moon.getHeight() >> 1;
			for (int a=0; a < starsX.Length; a++) {
				starsX[a] = (int) (Main.math.random () * 1280);
				starsY[a] = (int) (Main.math.random() * 300);
				starsScale[a] = (float) Main.math.random () * 2;
				if (vector2D.vectorLen(moonX, moonY, starsX[a], starsY[a]) < (moon.getHeight() / 2)) {
					// Decrementing a repeats this index with fresh random values, so exactly 50
					// stars end up outside the moon's radius.
					a--;
				}
			}
		}
		
		public void draw(float brightness) {
			image.draw(0, 0, 0, 255, 0, 0, (int) (255 * brightness), (int) (255 * brightness), (int) (255 * brightness), 12.8f, 2);
			
			for (int a=0; a < starsX.Length; a++) {
				star.draw(starsX[a], starsY[a], 0f, 255, 0, 0, (int) (255 * brightness), (int) (255 * brightness), (int) (255 * brightness), starsScale[a]);
			}
				
			moon.draw(moonX, moonY, 0f, 160, 
					moon.getWidth () >> 1, moon.getHeight() >> 1, (int) (255 * brightness), (int) (255 * brightness), (int) (255 * brightness));
			
			
		}
		
		public void drawOverlay(float brightness) {
			// drawOverlay draws the same sky draw again at alpha 64, so it tints whatever was
			// drawn after the background.
			image.draw(0, 0, 0, 64, 0, 0, (int) (255 * brightness), (int) (255 * brightness), (int) (255 * brightness), 12.8f, 2);
		}
		
		public void drawCloser(float brightness){
			
		}
	}
}
