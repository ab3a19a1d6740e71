/*
 * Wraps one ground image and draws it at a board position in three styles. The styles differ only
 * in the constant arguments passed to the image draw. Every style truncates the float position to
 * whole pixels.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace com.welsavio.engine.game.board {
	public class HexagonTile {
		
		private com.welsavio.engine.adapters.ImageAdapter ground;
		
		public HexagonTile(com.welsavio.engine.adapters.ImageAdapter ground) {
			this.ground = ground;
		}

		public void draw(float zoom, float xx, float yy) {
			ground.draw((int)(xx), (int)(yy), 0, 255, 0, 0, 255, 255, 255, zoom);
		}
		
		public void drawShadowed(float zoom, float xx, float yy) {
			// Differs from draw in two places: 160 replaces 255 in the fourth argument, and the
			// three trailing 255s become zeros.
			ground.draw((int)(xx), (int)(yy), 0, 160, 0, 0, 0, 0, 0, zoom);
		}
		
		public void drawTransp(float zoom, float xx, float yy) {
			ground.draw((int)(xx), (int)(yy), 0, 48, 0, 0, 255, 255, 255, zoom);
		}
	}
}
