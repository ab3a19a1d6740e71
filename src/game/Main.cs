/*
 * Main stores the shared adapters in static fields, builds every screen of the game, and then
 * drives a state machine over intro, title, shmup and board. Until Start is pressed, update only
 * polls input and draw only shows a "press start" screen. After that, each update advances a clock
 * counted in frames, blocks input while screen text is fading, counts down a logo overlay, runs
 * the pause menu, and moves to the next state whenever the current state's update returns true.
 * draw renders the current state, the screen texts, the pause menu and the fading logo, in that
 * order, so later layers cover earlier ones. restartAll resets the board and the clock and goes
 * back to the title.
 */
namespace com.welsavio.engine.game {
	
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.board.cards;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.shmup;
using com.welsavio.engine.game.title;
using com.welsavio.engine.util;
using com.welsavio.engine.game.audio;
using com.welsavio.engine.game.intro;

// -- Main class of this game
public class Main
{

	// provides mathematic operations used in the game
    public static MathAdapter math;
    /// <summary>
    /// Static, so other classes reach it through Main, just as CannonBottom reads Main.math.
    /// </summary>
    public static ConfigurationAdapter config;
    public static ParserAdapter parser;

    private InputAdapter inputAdapter;  

    private InputHelper inputHelper;

    /// <summary>
    /// Set by the constructor. Static, so it is shared by every Main instance.
    /// </summary>
    public static int screenWidth;
    public static int screenHeight;

    /// <summary>
    /// Only setRunning changes this flag, and isRunning reports it.
    /// </summary>
    private bool running = true;

    /// <summary>
    /// Prefix for every resource path built in the constructor.
    /// </summary>
    public static string resdir = null;

    private Board board;
    private Shmup shmup;
    private Title title;
    private ScreenTexts screenText;

    /// <summary>
    /// Always one of intro, title, shmup or board. A state is switched only together with an init
    /// call on the new state.
    /// </summary>
    private CurrentState currentState;

    private bool gamePaused;

    private AudioAdapter menuMoveSound;

    private ImageAdapter menuMarker;

    /// <summary>
    /// While paused, this swings between 1.3 and 1.7 in steps of menuMarkerScaleDir, one step per
    /// update.
    /// </summary>
    private float menuMarkerScale = 1.5f;

    private float menuMarkerScaleDir = 0.01f;

    /// <summary>
    /// Index into menuX and menuY: 0 is "continue" and 1 is "exit", matching the labels drawn in
    /// drawPause.
    /// </summary>
    private int currentMenuItem;

    private int[] menuX={ 550, 550 };
    private int[] menuY = { 360, 410 };
    /// <summary>
    /// Divisor for the wrap-around in updatePause, so it must equal the length of menuX and menuY.
    /// </summary>
    private int currentMenuNumItem = 2;

    /// <summary>
    /// time counts updates, and 60 of them make one second of the clock. Carries roll into sec, min
    /// and hr.
    /// </summary>
    private int time;
    private int sec;
    private int min;
    private int hr;

    private ImageAdapter dortevikLogo;

    /// <summary>
    /// The logo overlay lasts 300 updates. Its alpha stays at 255 until the timer falls below 128,
    /// and then it fades.
    /// </summary>
    private int dortevikLogoTimer = 300;
    private int dortevikLogoAlpha = 255;

    private NewIntro intro;

    /// <summary>
    /// Stays false until the first Start press, and it is never set back.
    /// </summary>
    private bool controllSelected = false;
    private ImageAdapter titlePic;

    /// <summary>
    /// The static adapters are assigned first so they are in place before any game object is built.
    /// Shmup needs the board, and Title reads shmup's background and time of day, so this order of
    /// construction matters.
    /// </summary>
    public Main(int screenWidth, int screenHeight, string resourceDirectory, ResourceAdapter resourceAdapter, ConfigurationAdapter configurationAdapter, InputAdapter inputAdapter, MathAdapter mathAdapter, ParserAdapter parserAdapter)
    {
        Main.screenWidth = screenWidth;
        Main.screenHeight = screenHeight;
        resdir = resourceDirectory;
        this.inputAdapter = inputAdapter;
        config = configurationAdapter;
        math = mathAdapter;
        parser = parserAdapter;

        menuMoveSound = resourceAdapter.loadSound(resdir + "/audio/sfx/menu_move.wav", false);

        menuMarker = resourceAdapter.loadImage(resdir+"/menu_marker.png", false);

        SoundEffectsCollection soundEffectsCollection = new SoundEffectsCollection(resourceAdapter);
        
        CardManager cardManager = new CardManager(resourceAdapter, soundEffectsCollection);
        
        screenText = new ScreenTexts(resourceAdapter);

        GameObjectCollection gameObjectCollection = new GameObjectCollection(resourceAdapter, screenText);
        
        // The same effect instance is handed to both the board and the title.
        TailClusterEffect tailClusterEffect = new TailClusterEffect(gameObjectCollection.buttonA); //Allocation here

        board = new Board(resourceAdapter, screenText, soundEffectsCollection, menuMarker, cardManager, tailClusterEffect);
        
        shmup = new Shmup(board, gameObjectCollection, resourceAdapter, parserAdapter, screenText, soundEffectsCollection, cardManager);
        
        titlePic = resourceAdapter.loadImage(resdir + "/title_pic.png", false);

        intro = new NewIntro(this, resourceAdapter, screenText, menuMarker, titlePic);
        
        title = new Title(this, resourceAdapter, screenText, shmup.currentBackground, shmup.currentTimeOfDay, soundEffectsCollection, menuMarker, menuMoveSound, tailClusterEffect, titlePic);

        dortevikLogo = resourceAdapter.loadImage(resdir + "/dortevik_logo.png", false);

        // A super stage is generated here at startup, and again on each move from title to shmup.
        shmup.generateSuperStage();
        
        currentState = intro;

        // The intro starts current and gets its init call here.
        currentState.init();

        inputHelper = new InputHelper();

        
    }

    /// <summary>
    /// Runs one frame of game logic. update must come before draw in a frame for the state switches
    /// made here to be drawn.
    /// </summary>
    public void update()
    {
    	// Until Start is pressed nothing else updates, not even the play clock.
    	if(!controllSelected) {
    		inputHelper.update(inputAdapter);
    		if(inputHelper.buttonUnrepeat[InputHelper.STARTBUTTON]) {
    			controllSelected = true;
    		}
    		return;
    	}
    	
        // The clock keeps running through the intro and the logo countdown; only the pause stops
        // it.
        if (!gamePaused)
        {
            time++;
            if (time == 60)
            {
                time = 0;
                sec++;
                if (sec == 60)
                {
                    sec = 0;
                    min++;
                    if (min == 60)
                    {
                        min = 0;
                        hr++;
                    }
                }
            }
        }
        

        // Clearing input while text fades means presses made during a fade never reach a state or
        // the pause menu.
        if (!screenText.isFading())
        {
            inputHelper.update(inputAdapter);
        }
        else
        {
            inputHelper.clear();
        }

        // Pressing Fire or Start during the intro skips it: the logo timer is set to 0, the input
        // is updated twice more, and the title is reset and initialised. The return keeps the
        // title's own update from running in this frame.
        if (currentState == intro )
        {
            if (inputHelper.buttonUnrepeat[InputHelper.FIREBUTTON1] || inputHelper.buttonUnrepeat[InputHelper.STARTBUTTON])
            {
                dortevikLogoTimer = 0;
                inputHelper.update(inputAdapter);
                inputHelper.update(inputAdapter);
                currentState = title;
                currentState.reset();
                currentMenuItem = 0;
                currentState.init();
                return;
            }
        }

        // The pause menu is reached only once the logo has finished. Until then every update
        // returns early after ticking the logo timer.
        if (dortevikLogoTimer == 0)
        {
            if (gamePaused)
            {
                updatePause();
                return;
            }
        }
        else
        {
            // Example: when the timer reaches 127, alpha = 254. At 50, alpha = 100. At 0, alpha =
            // 0, and the overlay stops drawing.
            dortevikLogoTimer--;
            if (dortevikLogoTimer < 128)
            {
                dortevikLogoAlpha = dortevikLogoTimer * 2;
            }
            return;
        }
        

        // Screen texts receive the clock values each frame.
        screenText.update(hr, min, sec);

        // A true result means the current state is finished. The branch below picks the next
        // state: intro goes to title, title goes to shmup, and shmup and board alternate unless
        // one of them asks to return to the title.
        if (currentState.update(inputHelper))
        {
            if (currentState == intro)
            {
                currentState = title;
                currentState.reset();
                currentMenuItem = 0;
            }
            else if (currentState == title)
            {
                currentState = shmup;
                shmup.generateSuperStage();
            }
            else if (currentState == shmup)
            {
                // restartAll already switches to the title and calls init there, so the init below
                // then runs on the title a second time.
                if (currentState.shouldReturnToTitle())
                {
                    restartAll();
                }
                else
                {
                    currentState = board;
                }
            }
            else if (currentState == board)
            {
                if (currentState.shouldReturnToTitle())
                {
                    restartAll();
                }
                else
                {
                    currentState = shmup;
                    currentState.reset();
                }
            }

            currentState.init();
        }


        // Start pauses only during shmup or board. The pause menu takes over from the next update,
        // through the gamePaused branch above.
        if (currentState == shmup || currentState == board)
        {
            if (inputHelper.buttonUnrepeat[InputHelper.STARTBUTTON])
            {
                gamePaused = true;
            }
        }
    }



    /// <summary>
    /// Draws in layers: the current state, then the screen texts, then the pause menu, then the
    /// logo, so each layer covers the ones before it.
    /// </summary>
    public void draw()
    {
    	if(!controllSelected) {
    		// Five faint copies of the title picture at alpha 64, shifted from x 630 to 650 in
    		// steps of 5, smear it sideways behind the prompt.
    		titlePic.draw(640, 300, 0, 64, titlePic.getWidth() >> 1, titlePic.getHeight() >> 1, 255, 255, 255, 10f);
    		titlePic.draw(635, 300, 0, 64, titlePic.getWidth() >> 1, titlePic.getHeight() >> 1, 255, 255, 255, 10f);
    		titlePic.draw(645, 300, 0, 64, titlePic.getWidth() >> 1, titlePic.getHeight() >> 1, 255, 255, 255, 10f);
    		titlePic.draw(630, 300, 0, 64, titlePic.getWidth() >> 1, titlePic.getHeight() >> 1, 255, 255, 255, 10f);
    		titlePic.draw(650, 300, 0, 64, titlePic.getWidth() >> 1, titlePic.getHeight() >> 1, 255, 255, 255, 10f);
    		
    		// A dark, stretched marker placed behind the "press start" text.
    		menuMarker.draw(640, 300, 0, 160, menuMarker.getWidth() >> 1, menuMarker.getHeight() >> 1, 0, 0, 0, 7f, 2f);
    		screenText.getFont().drawCenteredText(640, 300, "press start", 1f);
    		return;
    	}
    	
        currentState.draw();
        screenText.draw();

        if (gamePaused)
        {
            drawPause();
        }

        // The logo is drawn last, so it covers the game until its timer reaches 0.
        if (dortevikLogoTimer > 0)
        {
            menuMarker.draw(640, 360, 0, dortevikLogoAlpha, menuMarker.getWidth() >> 1, menuMarker.getHeight() >> 1, 0, 0, 0, 7f, 15f);
            menuMarker.draw(640, 360, 0, dortevikLogoAlpha, menuMarker.getWidth() >> 1, menuMarker.getHeight() >> 1, 128, 128, 128, 7f, 7f);

            dortevikLogo.draw(640, 360, 0, dortevikLogoAlpha, dortevikLogo.getWidth() >> 1, dortevikLogo.getHeight() >> 1);
            
        }
        
        

        
    }

    /// <summary>
    /// Animates the menu marker, applies confirm, and moves the selection. This runs instead of the
    /// state's update while paused.
    /// </summary>
    void updatePause()
    {
        menuMarkerScale += menuMarkerScaleDir;

        if (menuMarkerScale >= 1.7 || menuMarkerScale <= 1.3)
        {
            menuMarkerScaleDir *= -1;
        }

        // Start or Fire unpauses. If "exit" is selected, the game restarts at the title. If
        // "continue" is selected, play resumes, and the up/down checks below still run in this
        // same frame.
        if (inputHelper.buttonUnrepeat[InputHelper.STARTBUTTON] || inputHelper.buttonUnrepeat[InputHelper.FIREBUTTON1])
        {
            gamePaused = false;


            if (currentMenuItem == 1)
            {
                restartAll();
                return;
            }
        }

        if (inputHelper.buttonUnrepeat[InputHelper.DOWN])
        {
            menuMoveSound.play(0, 0, 50);
            currentMenuItem++;
            // Wraps forward. Example: from item 1, 1+1 = 2, and 2 % 2 = 0.
            currentMenuItem %= currentMenuNumItem;
        }
        else if (inputHelper.buttonUnrepeat[InputHelper.UP])
        {
            menuMoveSound.play(0, 0, 50);
            currentMenuItem--;
            // Wraps backward. Example: from item 0, 0-1 = -1, and -1+2 = 1.
            if (currentMenuItem < 0)
            {
                currentMenuItem += currentMenuNumItem;
            }
        }



    }

    /// <summary>
    /// Draws a dark backdrop, then the pulsing highlight offset from the selected item's
    /// menuX/menuY, then the title text and both options.
    /// </summary>
    void drawPause()
    {
        menuMarker.draw(640, 250, 0, 224, menuMarker.getWidth() >> 1, 0, 0, 0, 0, 7f, 4.5f);
        menuMarker.draw(menuX[currentMenuItem] + 90, menuY[currentMenuItem] - 25, 0, 128, menuMarker.getWidth() >> 1, 0, 255, 255, 255, menuMarkerScale, 1f);

        screenText.getFont().drawCenteredText(640, 300, "game paused", 1f);

        screenText.getFont().drawCenteredText(640, menuY[0], "continue", 0.7f);
        screenText.getFont().drawCenteredText(640, menuY[1], "exit", 0.7f);
    }

    public bool isRunning()
    {
        return this.running;
    }

    public void setRunning(bool running)
    {
        this.running = running;
    }

    /// <summary>
    /// Zeroes the clock, which restartAll uses before going back to the title.
    /// </summary>
    void clearTime()
    {
        time = 0;
        hr = 0;
        sec = 0;
        min = 0;
    }

    /// <summary>
    /// board.restartAll runs before the switch to the title, and the menu index is reset so a later
    /// pause opens on "continue".
    /// </summary>
    void restartAll()
    {
        board.restartAll();

        clearTime();
        currentState = title;
        currentState.reset();
        currentMenuItem = 0;
        currentState.init();
    }


}
}
