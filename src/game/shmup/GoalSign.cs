/*
 * Draws the goal sign image tiled six times across the top and six times across the bottom,
 * scrolling right as xpos grows. The top row is flipped vertically, so it hangs upward from ypos.
 * update moves ypos by 0.25 per tick up to the image height, which slides both rows in from the
 * edges, and moves xpos by 2 per tick. reset sets both back to zero.
 */
namespace com.welsavio.engine.game.shmup {
	using com.welsavio.engine.adapters;

	public class GoalSign {
		private ImageAdapter goalSignImage;

		private float ypos;
		private float xpos;
		private int width = 320;

		public GoalSign(ImageAdapter goalSignImage) {
			this.goalSignImage = goalSignImage;
		}

		public void draw(bool draw) {
			if (draw) {
				// xcord starts 480 left of zero and adds xpos mod 320, wrapping every 320. For
				// example, xpos 100 gives -380, and the six tiles cover -380 to 1540.
				int xcord = (int)(-width * 1.5) + ((int) xpos % width);
				
				goalSignImage.draw(xcord, (int) ypos, 0f, 255, 0, 0, 255, 255, 255, 1f, -1f);
				goalSignImage.draw( xcord + width, (int) ypos, 0f, 255, 0, 0, 255, 255, 255, 1f, -1f);
				goalSignImage.draw(xcord + width * 2, (int) ypos, 0f, 255, 0, 0, 255, 255, 255, 1f, -1f);
				

				goalSignImage.draw(xcord + width * 3, (int) ypos, 0f, 255, 0, 0, 255, 255, 255, 1f, -1f);
				goalSignImage.draw(xcord + width * 4, (int) ypos, 0f, 255, 0, 0, 255, 255, 255, 1f, -1f);
				goalSignImage.draw(xcord + width * 5, (int) ypos, 0f, 255, 0, 0, 255, 255, 255, 1f, -1f);
				
				
				// These unflipped copies mirror the top row, placed ypos up from y 720.
				goalSignImage.draw(xcord, 720 - (int) ypos, 0f, 255, 0, 0);
				goalSignImage.draw(xcord + width, 720 - (int) ypos, 0f, 255, 0, 0);
				goalSignImage.draw(xcord + width * 2, 720 - (int) ypos, 0f, 255, 0, 0);
				goalSignImage.draw(xcord + width * 3, 720 - (int) ypos, 0f, 255, 0, 0);
				goalSignImage.draw(xcord + width * 4, 720 - (int) ypos, 0f, 255, 0, 0);
				goalSignImage.draw(xcord + width * 5, 720 - (int) ypos, 0f, 255, 0, 0);

			}
		}
		
		public void update(bool update) {
			if (update) { 
				ypos += 0.25f;
				if (ypos >= goalSignImage.getHeight()) {
					ypos = goalSignImage.getHeight();				
				}
				
				xpos += 2;
			}
		}
		
		public void reset() {
			ypos = 0;
			xpos = 0;
		}
	}
}
