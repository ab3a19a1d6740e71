/*
 * Draws the colored button marker on an enemy, along with its glow and swinging tails. Per-object
 * animation state (buttonIntroScale, tailRot, tailRotDir) lives in the GameObjectVariables passed
 * in. glowScale belongs to the GamepadButton itself, so every object drawn with the same instance
 * shares and advances it. Tail length shrinks with hitsLeft relative to hitsMax, so the tails get
 * shorter as the enemy takes damage.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.enemies
{
	public class GamepadButton
	{
		/// <summary>
		/// Letter codes that isLetter compares against the letter given to the constructor.
		/// </summary>
		public static int A = 0;
		public static int B = 1;
		public static int X = 2;
		public static int Y = 3;
		public int letter;
		
		private ImageAdapter buttonImage;
		private ImageAdapter buttonGlowImage;
		private ImageAdapter buttonGlowImage2;
		private ImageAdapter buttonTailImage;
		
		private int r; private int g; private int bl;
		
		/// <summary>
		/// Pulses by 0.1 per drawBehindEnemyGlow call and resets to 3 once it drops below 2.8,
		/// giving a short repeating cycle.
		/// </summary>
		private float glowScale = 3;
		
		public GamepadButton(ImageAdapter buttonTailImage, ImageAdapter buttonImage, ImageAdapter buttonGlowImage, ImageAdapter buttonGlowImage2, int r, int g, int b, int letter) {
			this.letter = letter;
			this.buttonImage = buttonImage;
			this.buttonGlowImage = buttonGlowImage;
			this.buttonGlowImage2 = buttonGlowImage2;
			this.buttonTailImage = buttonTailImage;
			this.r = r;
			this.g = g;
			this.bl = b;
		}
		
		public bool isLetter(int letter) {
			return this.letter == letter;
		}
		
		public void draw(GameObjectVariables gameObjectVariables, int x, int y) {
			buttonGlowImage.draw(x,y, 0, 128, buttonGlowImage.getWidth() >> 1, buttonGlowImage.getHeight() >> 1, r,g,bl, 1);
			// Makes the intro pop flicker: at scale 1.5, 150 % 4 = 2 picks the 0.8 size. Once the
			// scale reaches 1, 100 % 4 = 0 keeps the full size steady.
			if((int)(gameObjectVariables.buttonIntroScale * 100) % 4 < 2) {
				buttonImage.draw(x,y, 0, 255,buttonImage.getWidth() >> 1, buttonImage.getHeight() >> 1, 255, 255, 255,  gameObjectVariables.buttonIntroScale);
			} else {
				buttonImage.draw(x,y, 0, 255,buttonImage.getWidth() >> 1, buttonImage.getHeight() >> 1, 255, 255, 255,  gameObjectVariables.buttonIntroScale * 0.8f);
			}
			
			// Shrinks by 0.06 on each draw and is clamped at 1, so the intro pop ends after a few
			// frames.
			gameObjectVariables.buttonIntroScale -= 0.06f;
			if(gameObjectVariables.buttonIntroScale <= 1) {
				gameObjectVariables.buttonIntroScale = 1;
			}
		}
		
		public void drawBehindEnemyGlow(GameObjectCreator gameObjectCreator, GameObjectVariables gameObjectVariables, int x, int y) {
			drawTails(gameObjectVariables, x,y,255, 1, 0);
			buttonGlowImage2.draw(x,y, 0, 128, buttonGlowImage2.getWidth() >> 1, buttonGlowImage2.getHeight() >> 1, 255, 255, 255, glowScale);
			glowScale -= 0.1f;
			if(glowScale < 2.8) {
				glowScale = 3;
			}
		}
		
		public void drawTails(GameObjectVariables gameObjectVariables, int x, int y, int alpha, float rotSign, float initialRotation) {
			// tailRot moves by tailRotDir on every call, and the direction flips as soon as it
			// leaves the range -10 to 10, so the tails swing back and forth around zero.
			gameObjectVariables.tailRot += gameObjectVariables.tailRotDir;
			if(gameObjectVariables.tailRot < -10 || gameObjectVariables.tailRot > 10) {
				gameObjectVariables.tailRotDir *= -1;
			}
			
			// One long 32-part tail that swings twice as far, plus two short 8-part tails that
			// swing in mirrored directions.
			drawBezierTail(gameObjectVariables, x, y, initialRotation, rotSign * (-gameObjectVariables.tailRot *2), 32, alpha);
			drawBezierTail(gameObjectVariables, x, y, initialRotation, rotSign * (-gameObjectVariables.tailRot), 8, alpha);
			drawBezierTail(gameObjectVariables, x, y, initialRotation, rotSign * gameObjectVariables.tailRot, 8, alpha);
		}
		
		private void drawBezierTail(GameObjectVariables gameObjectVariables, float x, float y, float initDir, float currDir, float numTailParts, int alpha) {
			float iDir = currDir;
			// Segment count scales with remaining hits. For example, 32 parts with 150 of 300 hits
			// left gives 32 / 300 * 150 / 2 = 8. Under 1, no tail is drawn.
			float currPartsAmt = numTailParts / gameObjectVariables.hitsMax * gameObjectVariables.hitsLeft/2;
			
			if(currPartsAmt < 1) { return; }
			
			float dir;
			float scale = 1.5f;
			
			float scaleDim = 1 / currPartsAmt;
			float tailImageddHalfWidth = buttonTailImage.getWidth() * 0.6f;
			for(int i = 0; i < currPartsAmt;i++) {
				// Each segment's angle grows with i and has a sine wobble added. The segment is
				// placed 0.6 of the tail image width from the previous one along that angle, so
				// the parts form a curved chain.
				dir = (initDir) + (iDir * i + Main.math.sin(i * 2) * i*2);
				gameObjectVariables.vectorUtil.rotate(tailImageddHalfWidth, 0, dir);
				x += gameObjectVariables.vectorUtil.tmpVectorX;
				y += gameObjectVariables.vectorUtil.tmpVectorY;
				buttonTailImage.draw((int)x, (int)y, (float)dir, alpha, buttonTailImage.getWidth() >> 1, buttonTailImage.getHeight() >> 1, 255, 255, 255, 1, scale);
				
				// The first segment is drawn at 1.5. After that the scale falls linearly by
				// 1/currPartsAmt per segment, so the tail tapers.
				scale = 1 - (scaleDim * i);
			}
		}
		
	}
}
