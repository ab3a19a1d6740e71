/*
 * Scrolls a background sprite left by speed times multiplier, moving it 1280 to the right once x
 * reaches -640, and draws it at double position and scale, tinted by brightness.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.shmup.backgrounds
{
	public class BackgroundObject
	{
		
		public ImageAdapter image;
		public float x;
		public float y;
		public float scale;
		public float speed;
		public int z = 5;
		public int r = 255;
		public int g = 255;
		public int b = 255;
		
		
		public void draw(float brightness) {
			image.draw(((int)x) * 2, (int)y * 2, 0, 255, 0,0,(int)(r * brightness), (int)(g * brightness), (int)(b * brightness), scale * 2);
		}
		
		public void update(float multiplier) {
			x -= speed *multiplier;
			if(x <= -640) {
				x += 1280;
			}
		}
	}
}
