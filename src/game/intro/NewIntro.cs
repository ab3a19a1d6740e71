using com.welsavio.engine.adapters;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.util;

namespace com.welsavio.engine.game.intro
{
	/// <summary> A new intro
	/// 
	/// 
	/// </summary>
	public class NewIntro : CurrentState
	{

		/// <summary> The title music</summary>
		private AudioAdapter titleMusic;
		private ImageAdapter menuMarker;
		private ImageAdapter pic;

		private string text = "all the first borns are assigned the chore\n\n" +
"  to protect the hive from the evil four\n\n\n" +
"  this usually meant just standing tall\n\n                on a wall\n\n\n" +
"  but this time it was a different story\n\n" +
"       that ended in eternal glory\n\n\n" +
"             for all involved\n\n" +
"        a precious tale to be told\n\n\n" +
"        or so we thought at first\n\n" +
"      that we had stopped the thirst\n\n\n" +
"       but when the dust had settled\n\n" +
"     we found we had just them nettled\n\n\n" +
"     the four had multiplied to be\n\n" +
"several thousand and as far as we can see\n\n\n" +
"    we were mere insects in the face\n\n" +
"     of this threatening dark space";

		private ScreenTexts screenTexts;
		/// <summary>
		/// The text starts at y 780, below a 720-pixel screen, and scrolls up one pixel per update.
		/// </summary>
		private float y = 780;
		private float textScale = 0.5f;
		private float letterHeight;

		/// <summary> Constructor
		/// </summary>
		/// <param name="main">             main class
		/// </param>
		/// <param name="resourceAdapter">  Adapter to make resource handling easier. Wraps the
		/// XNA-code
		/// </param>
		/// <param name="screenTexts">Text printing help
		/// </param>
		/// <param name="titlePic">Title picture
		/// </param>
		/// 
		public NewIntro(Main main, ResourceAdapter resourceAdapter, ScreenTexts screenTexts, ImageAdapter menuMarker, ImageAdapter titlePic)
		{
			titleMusic = resourceAdapter.loadSound(Main.resdir + "/audio/music/new_songs/Shorty2.ogg", true);
			pic = titlePic;
			this.menuMarker = menuMarker;
			this.screenTexts = screenTexts;
			letterHeight = screenTexts.getFont().getLetterHeight();
		}

		/// <summary> Draws a new intro
		/// 
		/// </summary>
		public virtual void  draw()
		{
			// Scales the marker image to cover the full 1280x720 screen.
			float sclx = 1280f / menuMarker.getWidth();
			float scly = 720f / menuMarker.getHeight();
			menuMarker.draw(0, 0, 0.0f, 255, 0, 0, 0, 0, 0, sclx, scly);
			drawText();
			// Drawn again after the text with 6 taken from the vertical scale, so it covers only
			// the upper part of the text.
			menuMarker.draw(0, 0, 0.0f, 255, 0, 0, 0, 0, 0, sclx, scly-6f);
			pic.draw(640, 230, 0, 255, pic.getWidth() >> 1, pic.getHeight() >> 1);
		}

		private void  drawText()
		{
			screenTexts.getFont().drawText(100, y, text, textScale, 255);
		}

		/// <summary> Initializes the object
		/// 
		/// 
		/// </summary>
		public virtual void  init()
		{
			titleMusic.play(0, 0, 50);
		}

		public virtual void  reset()
		{
		}

		/// <summary> {@inheritDoc}
		/// 
		/// </summary>
		/// <param name="inputHelper">gets mouse and key states
		/// </param>
		/// <returns> Whether we should change screen mode or not
		/// </returns>
		public virtual bool update(InputHelper inputHelper)
		{
			y--;
			// The intro ends once the text has scrolled above the top by about 41 scaled lines; at
			// scale 0.5 with a 40-pixel letter that is y below -820.
			if (y < -41 * textScale * letterHeight)
			{
				return true;
			}
			return false;
		}

		/// <summary> {@inheritDoc}
		/// 
		/// </summary>
		public virtual void  restartAll()
		{
		}

		public virtual bool shouldReturnToTitle()
		{
			return false;
		}
	}
}
