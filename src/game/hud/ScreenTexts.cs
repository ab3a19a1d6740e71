/*
 * Draws the in-game HUD and text overlays: energy and star bars, the board and card screens,
 * tutorial prompts, combo numbers, the end credits, and a two-panel fade used for stage
 * transitions and game over. The owner calls update once per tick. That call stores the play time,
 * advances the active combo texts and steps the fade. The owner then calls drawBehindObjects
 * before the scene objects and draw after them. One of the init methods arms the fade by setting
 * the shared counters and choosing the centre image, and isFading reports whether that sequence is
 * still running.
 */
using GameDifficultyParameters = com.welsavio.engine.game.objecthandling.GameDifficultyParameters;
using ImageAdapter = com.welsavio.engine.adapters.ImageAdapter;
using ResourceAdapter = com.welsavio.engine.adapters.ResourceAdapter;

namespace com.welsavio.engine.game.hud
{
	public class ScreenTexts
	{
		
		private ImageAdapter stageTransitionText;
		
		/// <summary>
		/// Ticks to hold the closed fade before it reopens. It is counted down only after
		/// stageTransitionCounter has reached zero.
		/// </summary>
		private int stageTransitionPauseCounter = - 1;
		
		/// <summary>
		/// Runs from stageTransitionCounterMax down by 2 per update, through zero, to just below
		/// -stageTransitionCounterMax. Positive values close the fade and negative values reopen
		/// it.
		/// </summary>
		private int stageTransitionCounter = - 1;
		
		/// <summary>
		/// Starts at -2 while the counter starts at -1. Before any init call, -1 &gt;= 2 is false,
		/// so neither newFadeUpdate nor newFadeDraw reaches a division by this value.
		/// </summary>
		private int stageTransitionCounterMax = - 2;
		
		/// <summary>
		/// Selects the variant of the centre image that passes 0, 0, 0 as colour in newFadeDraw.
		/// </summary>
		private bool gameoverFade = false;
		
		private ImageAdapter failText;
		
		private ImageAdapter advanceText;
		
		private ImageAdapter readyText;
		
		private ImageAdapter noText;
		
		private ImageAdapter qrCode;
		
		private ImageAdapter fade;
		
		/// <summary>
		/// Horizontal position of the left fade panel: 0 when open and 640 when both panels meet in
		/// the middle.
		/// </summary>
		private int newFadeX;
		
		private Font font;
		
		/// <summary>
		/// Fixed pool of floating combo numbers, filled by addCombo from the first inactive slot.
		/// </summary>
		private ComboText[] comboTexts = new ComboText[30];
		
		/// <summary>
		/// The single combo readout drawn at a fixed HUD position and overwritten by each new
		/// combo.
		/// </summary>
		private ComboText lastCombo = new ComboText();
		
		private string stageStartText;
		
		private int hours;
		
		private int minutes;
		
		private int seconds;
		
		/// <summary>
		/// Time frozen by setClearTime for the credits, while hours, minutes and seconds keep
		/// following update.
		/// </summary>
		private int clearHours;
		
		private int clearMinutes;
		
		private int clearSeconds;
		
		private ImageAdapter energyFrame;
		
		private ImageAdapter energySphere;
		
		private ImageAdapter starFrame;
		
		private ImageAdapter starSphere;
		
		private ImageAdapter stageNameBkg;
		
		/// <summary>
		/// Tutorial page: values 0 to 3 select a button prompt, and any other value shows the final
		/// page.
		/// </summary>
		private int tutorialState;
		
		public ScreenTexts(ResourceAdapter resourceAdapter)
		{
			// Every slot is created inactive up front, so update, drawBehindObjects and addCombo
			// can test active on each element.
			for (int a = 0; a < comboTexts.Length; a++)
			{
				comboTexts[a] = new ComboText();
				comboTexts[a].active = false;
			}
			qrCode = resourceAdapter.loadImage(Main.resdir + "/hudandtext/boqr.png", false);
			failText = resourceAdapter.loadImage(Main.resdir + "/hudandtext/fail.png", false);
			advanceText = resourceAdapter.loadImage(Main.resdir + "/hudandtext/advance.png", false);
			readyText = resourceAdapter.loadImage(Main.resdir + "/hudandtext/ready.png", false);
			fade = resourceAdapter.loadImage(Main.resdir + "/hudandtext/new_fade_bkg.png", false);
			energyFrame = resourceAdapter.loadImage(Main.resdir + "/hudandtext/energy_frame.png", false);
			energySphere = resourceAdapter.loadImage(Main.resdir + "/hudandtext/energy_sphere.png", false);
			starFrame = resourceAdapter.loadImage(Main.resdir + "/hudandtext/star_frame.png", false);
			starSphere = resourceAdapter.loadImage(Main.resdir + "/hudandtext/star_sphere.png", false);
			stageNameBkg = resourceAdapter.loadImage(Main.resdir + "/hudandtext/stagename_bkg.png", false);
			
			font = new Font(resourceAdapter);
		}
		
		public virtual void  setClearTime()
		{
			clearHours = hours;
			clearMinutes = minutes;
			clearSeconds = seconds;
		}
		
		/// <summary>
		/// Draws one slot per point of energyMax, starting at x 100 and stepping by the frame width
		/// minus 4, so neighbours overlap by 4 pixels. Slots below the current energy get the
		/// filled sphere. With a 36-pixel frame, energy 2 of 3 puts spheres at 100 and 132 and an
		/// empty frame at 164.
		/// </summary>
		public virtual void  drawStarsHud(int energyAlpha, int starsAlpha)
		{
			int x1 = 100;
			int offsetY = 50;
			
			if (GameDifficultyParameters.energyMax > 0)
			{
				for (int a = 0; a < GameDifficultyParameters.energyMax; a++)
				{
					if (GameDifficultyParameters.energy > a)
					{
						energySphere.draw(x1 + a * (energyFrame.getWidth() - 4), offsetY, 0, energyAlpha);
					}
					else
					{
						energyFrame.draw(x1 + a * (energyFrame.getWidth() - 4), offsetY, 0, energyAlpha);
					}
				}
			}
			
			int x2 = 33;
			// The float cast keeps the ratio fractional. For example, experience 30 with next 120
			// gives 0.25, which is passed as the horizontal scale of the star fill so it covers a
			// quarter of the bar.
			float percentage = (float) GameDifficultyParameters.experience / GameDifficultyParameters.next;
			starSphere.draw(x1 + x2, 720 - offsetY - (starFrame.getHeight() >> 1), 0, starsAlpha, 0, starSphere.getHeight() >> 1, 255, 255, 255, percentage, 1f);
			
			// The frame is drawn after the fill so it lies on top. Its origin is at its full
			// height, so y 670 is its bottom edge.
			starFrame.draw(x1, 720 - offsetY, 0, starsAlpha, 0, starFrame.getHeight());
		}
		
		/// <summary>
		/// Arms the fade with the fail image in its 0, 0, 0 colour form, a fixed 10-tick hold and
		/// no stage name.
		/// </summary>
		public virtual void  initGameOverFade(int gameOverCounter)
		{
			stageTransitionText = failText;
			gameoverFade = true;
			stageTransitionCounter = gameOverCounter;
			stageTransitionCounterMax = gameOverCounter;
			stageTransitionPauseCounter = 10;
			stageStartText = "";
		}
		
		/// <summary>
		/// Arms the fade with the ready image. time sets both the closing and the reopening length,
		/// pauseTime sets the hold between them, and stageStartText is shown under the image. time
		/// is later used as a divisor, so it must be non-zero.
		/// </summary>
		public virtual void  initStageStartText(int time, int pauseTime, System.String stageStartText)
		{
			stageTransitionText = readyText;
			gameoverFade = false;
			stageTransitionCounter = time;
			stageTransitionCounterMax = time;
			stageTransitionPauseCounter = pauseTime;
			this.stageStartText = stageStartText;
		}
		
		/// <summary>
		/// Arms the fade like the stage start, but with the fail or advance image. stageStartText
		/// is left as it was, and newFadeDraw only draws it for the ready image.
		/// </summary>
		public virtual void  initStageEndText(bool fail, int time, int pauseTime)
		{
			gameoverFade = false;
			if (fail)
			{
				stageTransitionText = failText;
			}
			else
			{
				stageTransitionText = advanceText;
			}
			stageTransitionCounter = time;
			stageTransitionCounterMax = time;
			stageTransitionPauseCounter = pauseTime;
		}
		
		public virtual void  newFadeUpdate()
		{
			// Closing phase, with max 90: the counter goes 90, 88 and so on. At 88, newFadeX = (90
			// - 88) * 640 / 90 = 14, and it reaches 640 at counter 0.
			if (stageTransitionCounter > 0)
			{
				stageTransitionCounter -= 2;
				newFadeX = ((stageTransitionCounterMax - stageTransitionCounter) * 640 / stageTransitionCounterMax);
			}
			else
			{
				stageTransitionPauseCounter--;
				// After the hold runs out, reopening mirrors closing. Counter -30 gives (90 - 30)
				// * 640 / 90 = 426, and -90 gives 0. At -90 the test still passes once more, so
				// the counter ends at -92 and the sequence stops.
				if (stageTransitionPauseCounter <= 0 && stageTransitionCounter >= - stageTransitionCounterMax)
				{
					stageTransitionCounter -= 2;
					newFadeX = ((stageTransitionCounterMax + stageTransitionCounter) * 640 / stageTransitionCounterMax);
				}
			}
		}
		
		public virtual void  newFadeDraw()
		{
			if (stageTransitionCounter >= 0 || stageTransitionCounter >= - stageTransitionCounterMax)
			{
				// Alpha of the centre image rises as (max - counter) * 255 / max while closing and
				// falls as (max + counter) * 255 / max while reopening. It peaks at 255 when the
				// panels meet.
				int a = ((stageTransitionCounterMax + stageTransitionCounter) * 255 / stageTransitionCounterMax);
				if (stageTransitionCounter >= 0)
				{
					a = ((stageTransitionCounterMax - stageTransitionCounter) * 255 / stageTransitionCounterMax);
				}
				// The two panels sit symmetrically about x 640: one at newFadeX, drawn with a -1
				// factor, and one at 1280 - newFadeX. They coincide in the middle when newFadeX is
				// 640.
				fade.draw(newFadeX, 0, 0, 255, 0, 0, 255, 255, 255, - 1, 1);
				fade.draw(1280 - newFadeX, 0, 0, 255, 0, 0, 255, 255, 255);
				if ((System.Object) stageTransitionText != (System.Object) noText)
				{
					if (gameoverFade)
					{
						stageTransitionText.draw(640, 274, 0, a, stageTransitionText.getWidth() >> 1, stageTransitionText.getHeight() >> 1, 0, 0, 0);
					}
					else
					{
						stageTransitionText.draw(640, 274, 0, a, stageTransitionText.getWidth() >> 1, stageTransitionText.getHeight() >> 1);
					}
				}
				
				// The stage name and its background plate appear only with the ready image.
				if ((System.Object) stageTransitionText == (System.Object) readyText && a >= 0)
				{
					// The plate widens with the text. A measured length of 600 gives a horizontal
					// scale of 3, and anything under 200 keeps scale 1.
					float length = font.getTextLen(stageStartText, 0.6f) / 200;
					if (length < 1)
					{
						length = 1;
					}
					stageNameBkg.draw(640, 590, 0, a, stageNameBkg.getWidth() >> 1, stageNameBkg.getHeight() >> 1, 255, 255, 255, length, 1);
					font.drawCenteredText(640, 590, stageStartText, 0.6f, a);
				}
			}
		}
		
		public static int FADE1_TIME = 90;
		
		/// <summary>
		/// Must run once per tick, because the fade only advances here. lastCombo.slowUpdate is
		/// called whether or not lastCombo is active.
		/// </summary>
		public virtual void  update(int hours, int minutes, int seconds)
		{
			this.hours = hours;
			this.minutes = minutes;
			this.seconds = seconds;
			for (int a = 0; a < comboTexts.Length; a++)
			{
				if (comboTexts[a].active)
				{
					comboTexts[a].update();
				}
			}
			lastCombo.slowUpdate();
			newFadeUpdate();
		}
		
		/// <summary>
		/// Draws the floating combo numbers. draw later adds the fixed readout and the fade over
		/// the scene.
		/// </summary>
		public virtual void  drawBehindObjects()
		{
			for (int a = 0; a < comboTexts.Length; a++)
			{
				if (comboTexts[a].active)
				{
					comboTexts[a].draw(font);
				}
			}
		}
		
		public virtual void  draw()
		{
			if (lastCombo.active)
			{
				lastCombo.draw(getFont());
			}
			newFadeDraw();
		}
		
		public virtual Font getFont()
		{
			return font;
		}
		
		/// <summary>
		/// The header and quit hint sit near the bottom at y 592 and 640. The three page lines
		/// start at y 80 and are spaced 48 and then 50 apart.
		/// </summary>
		public virtual void  drawTutorialText()
		{
			float fontSize = 0.5f;
			float offsetY = 80;
			float optionY = 48;
			float moreY = 50;
			font.drawCenteredText(640, 640 - optionY, "tutorial", fontSize);
			font.drawCenteredText(640, 640, "press start to quit", fontSize * 0.8f);
			
			if (tutorialState == 0)
			{
				font.drawCenteredText(640, offsetY, "enemy has a A button", fontSize * 0.8f);
				font.drawCenteredText(640, offsetY + optionY, "press and hold A to shoot at it", fontSize);
				font.drawCenteredText(640, offsetY + optionY + moreY, "their tails are their energy", fontSize * 0.8f);
			}
			else if (tutorialState == 1)
			{
				font.drawCenteredText(640, offsetY, "enemy has a B button", fontSize * 0.8f);
				font.drawCenteredText(640, offsetY + optionY, "press and hold B to shoot at it", fontSize);
				font.drawCenteredText(640, offsetY + optionY + moreY, "purple bullets will turn into stars", fontSize * 0.8f);
			}
			else if (tutorialState == 2)
			{
				font.drawCenteredText(640, offsetY, "enemy has a C button", fontSize * 0.8f);
				font.drawCenteredText(640, offsetY + optionY, "press and hold C to shoot at it", fontSize);
				font.drawCenteredText(640, offsetY + optionY + moreY, "stars give you more power", fontSize * 0.8f);
			}
			else if (tutorialState == 3)
			{
				font.drawCenteredText(640, offsetY, "enemy has a D button", fontSize * 0.8f);
				font.drawCenteredText(640, offsetY + optionY, "press and hold D to shoot at it", fontSize);
				font.drawCenteredText(640, offsetY + optionY + moreY, "yellow bullets will not turn into stars", fontSize * 0.8f);
			}
			else
			{
				font.drawCenteredText(640, offsetY, "enemy is destroyed", fontSize * 0.8f);
				font.drawCenteredText(640, offsetY + optionY, "pickup cards", fontSize * 0.8f);
				font.drawCenteredText(640, offsetY + optionY + moreY, "use cards at the game board", fontSize * 0.8f);
			}
		}
		
		public virtual void  setTutorialText(int i)
		{
			tutorialState = i;
		}
		
		/// <summary>
		/// Two stretched menuMarker bars frame the top and bottom. Control hints, the clock from
		/// the last update and the player stats are drawn over them.
		/// </summary>
		public virtual void  drawBoardHud(ImageAdapter markerImage, ImageAdapter menuMarker)
		{
			menuMarker.draw(640, 60, 0, 224, menuMarker.getWidth() >> 1, 0, 0, 0, 0, 7, 1.8f);
			menuMarker.draw(640, 590, 0, 224, menuMarker.getWidth() >> 1, 0, 0, 0, 0, 7, 1.8f);
			font.drawText(960, 634, "A select", 0.5f);
			font.drawText(720, 634, "D cards", 0.5f);
			font.drawText(500, 634, "E move", 0.5f);
			
			
			font.drawTwoDigitNumber(hours, 94, 634, 0.5f, 255);
			font.drawTwoDigitNumber(minutes, 150, 634, 0.5f, 255);
			font.drawTwoDigitNumber(seconds, 206, 634, 0.5f, 255);
			
			font.drawText(100, 108, "lives", 0.5f);
			// More than three lives are shown as a number. Up to three are shown as markers spaced
			// a quarter of the marker width apart.
			if (GameDifficultyParameters.lives > 3)
			{
				font.drawNumber(GameDifficultyParameters.lives, 215, 100, 0.8f, 255);
			}
			else
			{
				for (int a = 0; a < GameDifficultyParameters.lives; a++)
				{
					markerImage.draw(210 + a * (markerImage.getWidth() >> 2), 100, 0, 255, 0, (markerImage.getHeight() >> 1), 255, 255, 255, 0.5f);
				}
			}
			
			font.drawText(360, 108, "level", 0.5f, 255, 255, 255, 0);
			// The level counts power steps. With initial power 10, a step of 2 and current power
			// 16, (16 - 10) / 2 + 1 gives level 4.
			font.drawNumber((int) (1 + (GameDifficultyParameters.mainPower - GameDifficultyParameters.initialMainPower) / (GameDifficultyParameters.mainPowerIncrese)), 487, 100, 0.8f, 255);
			
			font.drawText(574, 108, "exp", 0.5f, 255, 255, 255, 0);
			font.drawNumber(GameDifficultyParameters.experience, 656, 100, 0.8f, 255);
			
			font.drawText(860, 108, "next", 0.5f, 255, 255, 255, 0);
			font.drawNumber(GameDifficultyParameters.next, 963, 100, 0.8f, 255);
		}
		
		public virtual void  drawCardHud(ImageAdapter menuMarker, System.String title, System.String description)
		{
			menuMarker.draw(640, 60, 0, 224, menuMarker.getWidth() >> 1, 0, 0, 0, 0, 7, 1.8f);
			menuMarker.draw(640, 590, 0, 224, menuMarker.getWidth() >> 1, 0, 0, 0, 0, 7, 1.8f);
			font.drawText(990, 100, "B back", 0.5f);
			// The use hint is drawn at full strength when a title is given, and at alpha 112
			// otherwise.
			if (title != "")
			{
				font.drawText(100, 100, "A use", 0.5f);
			}
			else
			{
				font.drawText(100, 100, "A use", 0.5f, 112);
			}
			font.drawCenteredText(640, 100, title, 1f);
			font.drawCenteredText(640, 634, description, 0.4f, 255, 255, 255, 0);
		}
		
		public virtual void  drawGameOver(ImageAdapter menuMarker)
		{
			menuMarker.draw(640, 250, 0, 224, menuMarker.getWidth() >> 1, 0, 0, 0, 0, 7, 4.5f);
			font.drawCenteredText(640, 360, "game over", 1f);
		}
		
		/// <summary>
		/// Scrolls the alternate ending. Each line sits at 760 - counter + i, with i being the
		/// running offset passed in. The QR image's own height is added before the last 200-pixel
		/// gap, and the method returns true once that final offset has risen to y -40 or above.
		/// </summary>
		public virtual bool drawFinalMotherBeaten(int i, float counter)
		{
			font.drawCenteredText(640, 760 - counter + i, "it is done", 1f, 255, 255, 255, 255);
			i += 50;
			font.drawCenteredText(640, 760 - counter + i, "it is done", 0.5f, 255, 255, 255, 255);
			i += 30;
			font.drawCenteredText(640, 760 - counter + i, "i have saved my son", 0.5f, 255, 255, 255, 255);
			i += 730;
			font.drawCenteredText(640, 760 - counter + i, "well played", 0.5f, 255, 255, 255, 255);
			i += 50;
			font.drawCenteredText(560, 760 - counter + i, "total time", 0.4f, 255, 255, 255, 255);
			i += 45;
			font.drawTwoDigitNumber(clearHours, 640, 760 - (int) counter + i, 0.6f, 255);
			font.drawTwoDigitNumber(clearMinutes, 700, 760 - (int) counter + i, 0.6f, 255);
			font.drawTwoDigitNumber(clearSeconds, 760, 760 - (int) counter + i, 0.6f, 255);
			i += 730;
			font.drawCenteredText(640, 760 - counter + i, "northwind studio", 0.5f, 255, 255, 255, 255);
			i += 30;
			font.drawCenteredText(640, 760 - counter + i, "says thank you for", 0.5f, 255, 255, 255, 255);
			i += 30;
			font.drawCenteredText(640, 760 - counter + i, "playing to the true end", 0.5f, 255, 255, 255, 255);
			i += 200;
			qrCode.draw(640, 760 - (int) counter + i, 0, 255, qrCode.getWidth() / 2, 0);
			i += qrCode.getHeight() + 200;
			if (760 - counter + i <= - 40)
			{
				return true;
			}
			return false;
		}
		
		public virtual bool drawFinalCredits(int finalCreditsCounter)
		{
			// Dividing by 1.5 scrolls the credits two pixels per three ticks.
			float counter = finalCreditsCounter / 1.5f;
			int i = 0;
			// When tail is set, the other sequence is drawn instead and its end flag is returned.
			if (GameDifficultyParameters.tail)
			{
				return drawFinalMotherBeaten(i, counter);
			}
			// Lines start at y 760, below the 720 bottom edge the star HUD uses, and rise as
			// counter grows.
			font.drawCenteredText(640, 760 - counter + i, "why", 1f, 255, 255, 0, 255);
			i += 50;
			font.drawCenteredText(640, 760 - counter + i, "why", 0.5f, 255, 255, 0, 255);
			i += 30;
			font.drawCenteredText(640, 760 - counter + i, "just die", 0.5f, 255, 255, 0, 255);
			i += 150;
			font.drawCenteredText(640, 760 - counter + i, "never", 1f, 255, 255, 64, 0);
			i += 50;
			font.drawCenteredText(640, 760 - counter + i, "never", 0.5f, 255, 255, 64, 0);
			i += 30;
			font.drawCenteredText(640, 760 - counter + i, "too clever", 0.5f, 255, 255, 64, 0);
			i += 730;
			font.drawCenteredText(640, 760 - counter + i, "well played", 0.5f, 255, 255, 255, 255);
			i += 50;
			font.drawCenteredText(560, 760 - counter + i, "total time", 0.4f, 255, 255, 255, 255);
			i += 45;
			font.drawTwoDigitNumber(clearHours, 640, 760 - (int) counter + i, 0.6f, 255);
			font.drawTwoDigitNumber(clearMinutes, 700, 760 - (int) counter + i, 0.6f, 255);
			font.drawTwoDigitNumber(clearSeconds, 760, 760 - (int) counter + i, 0.6f, 255);
			i += 730;
			font.drawCenteredText(640, 760 - counter + i, "northwind studio", 0.5f, 255, 255, 255, 255);
			i += 30;
			font.drawCenteredText(640, 760 - counter + i, "says thank you", 0.5f, 255, 255, 255, 255);
			i += 30;
			font.drawCenteredText(640, 760 - counter + i, "for playing", 0.5f, 255, 255, 255, 255);
			
			// i totals 1925 here, so the method returns true when 760 - counter + 1925 <= -40.
			// That means counter >= 2725, first reached at finalCreditsCounter 4088.
			if (760 - counter + i <= - 40)
			{
				return true;
			}
			return false;
		}
		
		public virtual void  setComboNumber(int combos, float x, float y)
		{
			addCombo(combos, x, y);
		}
		
		/// <summary>
		/// The fixed readout is always reset to the newest count. The floating copy takes the first
		/// inactive of the 30 slots, 60 pixels above the given point. When all slots are active,
		/// only the readout changes.
		/// </summary>
		private void  addCombo(int combos, float x, float y)
		{
			lastCombo.active = true;
			lastCombo.x = 150;
			lastCombo.y = 620;
			lastCombo.alpha = 255;
			lastCombo.scale = 1;
			lastCombo.number = combos;
			for (int a = 0; a < comboTexts.Length; a++)
			{
				if (!comboTexts[a].active)
				{
					comboTexts[a].active = true;
					comboTexts[a].x = x;
					comboTexts[a].y = y - 60;
					comboTexts[a].alpha = 255;
					comboTexts[a].scale = 1;
					comboTexts[a].number = combos;
					return ;
				}
			}
		}
		
		/// <summary>
		/// True from an init call until reopening ends. Before any fade, the initial counter of -1
		/// against a max of -2 makes it false.
		/// </summary>
		public virtual bool isFading()
		{
			return stageTransitionCounter >= - stageTransitionCounterMax;
		}
	}
}
