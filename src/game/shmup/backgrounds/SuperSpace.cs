/*
 * SuperSpace draws a space background: one image at scale 2 under 50 stars that scroll left. The
 * constructor gives each star a random position, x from random()*1310 and y from random()*720, and
 * a scale of 0.1 plus random()*3. Each update moves a star left by 14 times its scale, truncated
 * to an int, so larger stars move faster. reset does nothing.
 */
namespace com.welsavio.engine.game.shmup.backgrounds {
	
using com.welsavio.engine.adapters;
using com.welsavio.engine.game;

public class SuperSpace : Background {

	ImageAdapter image;
	ImageAdapter star;
	
	/// <summary>
	/// The three arrays are read in parallel by index.
	/// </summary>
	int[] starsX = new int[50];
	int[] starsY = new int[50];
	float[] starsScale = new float[50];

	public SuperSpace(ImageAdapter image, ImageAdapter star) {
		
		this.image = image;
		this.star = star;
		
		for(int a=0; a<starsX.Length; a++) {
			starsX[a] = (int)(Main.math.random()*1310);
			starsY[a] = (int)(Main.math.random()*720);
			starsScale[a] = 0.1f+(float)Main.math.random()*3f;
		}
	}

	public void draw(TimeOfDay currentTimeOfDay, float brightness) {
		image.draw(0, 0, 0f, 255, 0, 0, 255, 255, 255, 2f);
		for(int a=0; a<starsX.Length; a++) {
			star.draw(starsX[a], starsY[a], 0f, 255, 0, 0, 255, 255, 255, starsScale[a]);
		}
	}
	
	public void update() {
		for(int a=0; a<starsX.Length; a++) {
			// Example: scale 0.5 moves 7 pixels per update, and scale 2.3 moves 32.
			starsX[a] -= (int)(14*starsScale[a]);
			// Stars that pass x -30, off the left of the screen, wrap to 1310, off the right.
			if(starsX[a]<-30) {
				starsX[a] = 1310;
			}
		}
	}

	
	public void reset() {
	}

}
}
