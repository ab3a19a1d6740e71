using com.welsavio.engine.adapters;
using com.welsavio.engine.game.audio;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.shmup.backgrounds;
using com.welsavio.engine.util;
namespace com.welsavio.engine.game.title
{
	/// <summary> The title screen
	/// 
	/// 
	/// </summary>
	public class Title : CurrentState
	{
		/// <summary> Screen texts</summary>
		private ScreenTexts screenTexts;
		/// <summary> Font for the menu texts</summary>
		private Font font;
		/// <summary> The title picture</summary>
		private ImageAdapter titlePic;
		/// <summary> The title text</summary>
		private ImageAdapter titleText;
		private ImageAdapter menuMarker;
		private int currentMenuItem;
		/// <summary>
		/// Three entries: 0 start, 1 exit, 2 about.
		/// </summary>
		private int currentMenuNumItem = 3;
		/// <summary> The delay between end of title and start of game in frames
		/// 
		/// 
		/// </summary>
		private int GAME_STARTER_TIME = 80;
		/// <summary> Tracker variable for the time between end of title and start of game.
		/// </summary>
		private int gameToStartCounter = -1;

		/// <summary>
		/// Pulses between about 70 and 128, moving 2 per frame.
		/// </summary>
		private int menuMarkerAlpha = 128;
		private int menuMarkerAlphaDir = -2;
		private Background background;
		private TimeOfDay timeOfDay;
		private AudioAdapter titleMusic;
		private SoundEffectsCollection soundEffectsCollection;
		private Main main;

		/// <summary>
		/// Positions for the five credits lines, in the order they are drawn in mode 1.
		/// </summary>
		private int[] aboutX = {440, 840, 440, 840, 640};
		private int[] aboutY = {560, 560, 590, 590, 620};

		/// <summary>
		/// Start uses index 0, exit index 2, about index 3; index 1 is never read.
		/// </summary>
		private int[] menuX = {440, 440, 640, 840};
		private int[] menuY = {570, 570, 570, 570, 570};


		/// <summary>
		/// 0 is the main menu, 1 the credits page.
		/// </summary>
		private int mode;

		private TailClusterEffect tailClusterEffect;

		/// <summary> Constructor
		/// </summary>
		/// <param name="main">             main class
		/// </param>
		/// <param name="resourceAdapter">  Adapter to make resource handling easier. Wraps the
		/// XNA-code
		/// </param>
		/// <param name="screenTexts">Text printing help
		/// </param>
		/// <param name="background">Background
		/// </param>
		/// <param name="timeOfDay">Time of day for background adjustment
		/// </param>
		/// <param name="soundEffectsCollection">Sounds we might need to play
		/// </param>
		/// <param name="menuMarker">Menu marker image
		/// </param>
		/// <param name="menuMoveSound">Menu move sound adapter
		/// </param>
		/// <param name="titlePic">Title picture
		/// </param>
		/// 
		public Title(Main main, ResourceAdapter resourceAdapter, ScreenTexts screenTexts,
				Background background, TimeOfDay timeOfDay, 
				SoundEffectsCollection soundEffectsCollection, ImageAdapter menuMarker,
				AudioAdapter menuMoveSound, TailClusterEffect tailClusterEffect,
				ImageAdapter titlePic)
		{
			this.tailClusterEffect = tailClusterEffect;
			this.main = main;
			this.screenTexts = screenTexts;
			this.background = background;
			this.timeOfDay = timeOfDay;
			this.soundEffectsCollection = soundEffectsCollection;
			this.menuMarker = menuMarker;
			font = screenTexts.getFont();
			titleText = resourceAdapter.loadImage(Main.resdir + "/title_text.png", false);
			this.titlePic = titlePic;
			titleMusic = resourceAdapter.loadSound(Main.resdir + "/audio/music/new_songs/Shorty1.ogg", true);
		}

		/// <summary> Draws a title
		/// 
		/// </summary>
		public virtual void  draw()
		{
			// The marker is stretched into two centred background layers, the second one
			// grey-tinted.
			menuMarker.draw(640, 360, 0, 255, menuMarker.getWidth() >> 1, menuMarker.getHeight() >> 1, 0, 0, 0, 7, 15);
			menuMarker.draw(640, 360, 0, 255, menuMarker.getWidth() >> 1, menuMarker.getHeight() >> 1, 128, 128, 128, 7, 7);
			tailClusterEffect.draw();

			titlePic.draw(640, 360, 0, 255, titlePic.getWidth() >> 1, titlePic.getHeight() >> 1, 255, 255, 255, 1);
			titleText.draw(640, 190, 0, 255, titleText.getWidth() >> 1, titleText.getHeight() >> 1, 255, 255, 255, 1);


			if (mode == 0)
			{
				int alpha = 96;
				float scale = 0.6f;
				if (currentMenuItem == 0)
				{
					alpha = 255;
					scale = 0.8f;
				}
				font.drawCenteredText(menuX[0], menuY[0], "start", scale, alpha);

				alpha = 96;
				scale = 0.6f;
				if (currentMenuItem == 1)
				{
					alpha = 255;
					scale = 0.8f;
				}
				font.drawCenteredText(menuX[2], menuY[1], "exit", scale, alpha);

				alpha = 96;
				scale = 0.6f;
				if (currentMenuItem == 2)
				{
					alpha = 255;
					scale = 0.8f;
				}
				font.drawCenteredText(menuX[3], menuY[2], "about", scale, alpha);
			}
			else if (mode == 1)
			{
				font.drawCenteredText(aboutX[0], aboutY[0], "code", 0.3f, 255);
				font.drawCenteredText(aboutX[1], aboutY[1], "robin vale", 0.4f, 255, 128, 0, 0);
				font.drawCenteredText(aboutX[2], aboutY[2], "sound", 0.3f, 255);
				font.drawCenteredText(aboutX[3], aboutY[3], "kim ashford", 0.4f, 255, 128, 0, 0);
				font.drawCenteredText(aboutX[4], aboutY[4], "version 1", 0.2f, 255, 128, 128, 0);
			}
		}

		/// <summary> {@inheritDoc}
		/// 
		/// </summary>
		public virtual void  reset()
		{
        }

		/// <summary> {@inheritDoc}
		/// 
		/// </summary>
		/// <param name="inputHelper">gets mouse and key states
		/// </param>
		/// <returns> <code>true</code> if the title is done and the game should start.
		/// <code>false</code> if not
		/// </returns>
		public virtual bool update(InputHelper inputHelper)
		{
			menuMarkerAlpha = menuMarkerAlpha + menuMarkerAlphaDir;
			// The direction flips at 70 and again on reaching exactly 128; since 128 is even and
			// the step is 2, the value always lands on 128.
			if ((menuMarkerAlpha <= 70) || (menuMarkerAlpha == 128))
			{
				menuMarkerAlphaDir = menuMarkerAlphaDir * - 1;
			}

			// Menu input is read only while no game start is counting down; init sets the counter
			// to -1.
			if (gameToStartCounter <= 0)
			{
				if (mode == 0)
				{
					// Fire 1 or Start picks the highlighted entry.
					if ((inputHelper.buttonUnrepeat[InputHelper.FIREBUTTON1]) || (inputHelper.buttonUnrepeat[InputHelper.STARTBUTTON]))
					{
						if (currentMenuItem == 0)
						{
							// The stage text lasts as long as the countdown so both end together.
							screenTexts.initStageStartText(GAME_STARTER_TIME, 60, "tutorial");
							gameToStartCounter = GAME_STARTER_TIME;
							soundEffectsCollection.affirmativeSound.play(0, 0, 50);
							titleMusic.stop();
						}
						else if (currentMenuItem == 1)
						{
							main.setRunning(false);
						}
						else if (currentMenuItem == 2)
						{
							mode = 1;
						}
					}
					else if (inputHelper.buttonUnrepeat[InputHelper.RIGHT])
					{
						soundEffectsCollection.menuMove.play(0, 0, 50);
						currentMenuItem++;
						currentMenuItem %= currentMenuNumItem;
					}
					else if (inputHelper.buttonUnrepeat[InputHelper.LEFT])
					{
						soundEffectsCollection.menuMove.play(0, 0, 50);
						currentMenuItem--;
						if (currentMenuItem < 0)
						{
							// Adding the count keeps the index in range, since C# % can give a
							// negative result.
							currentMenuItem += currentMenuNumItem;
						}
					}
				}
				else if (mode == 1)
				{
					// Fire 1 or fire 2 leaves the credits page.
					if ((inputHelper.buttonUnrepeat[InputHelper.FIREBUTTON1]) || (inputHelper.buttonUnrepeat[InputHelper.FIREBUTTON2]))
					{
						mode = 0;
					}
				}
			}
			else if (gameToStartCounter > 0)
			{
				gameToStartCounter--;
				// Returns true once, on the frame the countdown reaches 0.
				if (gameToStartCounter == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary> Initializes the state object. Inits tutorial lesson as well.
		/// 
		/// 
		/// </summary>
		public virtual void  init()
		{
			// Resets the countdown and all game progress, so returning to the title always starts
			// a fresh run.
			titleMusic.play(0, 0, 50);
			gameToStartCounter = -1;
			screenTexts.setTutorialText(0);
			GameDifficultyParameters.experience = 0;
			GameDifficultyParameters.next = 250;
			GameDifficultyParameters.energyMax = 0;
			GameDifficultyParameters.energy = GameDifficultyParameters.energyMax;
			GameDifficultyParameters.mainPower = GameDifficultyParameters.initialMainPower;
			GameDifficultyParameters.mainPowerScale = 1;
			GameDifficultyParameters.lives = 2;
			GameDifficultyParameters.keyCardPresented = false;
			// The start-of-stage copies must come after the values above, because they read them.
			GameDifficultyParameters.experienceAtStartOfStage = GameDifficultyParameters.experience;
			GameDifficultyParameters.mainPowerAtStartOfStage = GameDifficultyParameters.mainPower;
			GameDifficultyParameters.mainPowerScaleAtStartOfStage = GameDifficultyParameters.mainPowerScale;
			GameDifficultyParameters.nextAtStartOfStage = GameDifficultyParameters.next;
			GameDifficultyParameters.energyAtStartOfStage = GameDifficultyParameters.energy;
			GameDifficultyParameters.energyMaxAtStartOfStage = GameDifficultyParameters.energyMax;
			GameDifficultyParameters.bombAtDeath = false;
			GameDifficultyParameters.paralyzedEnemies = false;
			GameDifficultyParameters.extraWings = false;
			GameDifficultyParameters.extraPods = false;
			GameDifficultyParameters.lance = false;
			GameDifficultyParameters.tail = false;
			GameDifficultyParameters.collectedEvolutionCards = 0;
			GameDifficultyParameters.onlyPinkBullets = false;
			GameDifficultyParameters.singleButtonStage = false;
			GameDifficultyParameters.droneType = GameDifficultyParameters.DRONE_NONE;
			GameDifficultyParameters.berzerk = false;

		}

		/// <summary> {@inheritDoc}
		/// 
		/// </summary>
		/// 
		public virtual bool shouldReturnToTitle()
		{
			return false;
		}

		/// <summary> {@inheritDoc}
		/// 
		/// </summary>
		public virtual void  restartAll()
		{

		}
	}
}
