/*
 * Holds one floating combo number. The owner toggles it with active and reads it through the
 * public fields. update moves the number up and to the left, grows it and fades alpha by 15 per
 * call, so alpha 255 ends after 17 calls. slowUpdate only fades, by 5, which takes 51 calls. Both
 * methods clear active once alpha reaches zero or below.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace com.welsavio.engine.game.hud {
	public class ComboText {
		public bool active;
		public float x;
		public float y;
		public int number;
		public int alpha;
		public float scale;
		
		public void draw(Font font) {
			font.drawComboNumber(number, x, y, scale, alpha);
		}
		
		public void update() {
			y -= 6;
			x -= 12;
			alpha -= 15;
			scale += 0.1f;
			if(alpha <= 0) {
				active = false;
			}
		}
		
		public void slowUpdate() {
			alpha -= 5;
			if(alpha <= 0) {
				active = false;
			}
		}
	}
}
