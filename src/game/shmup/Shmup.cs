/*
 * Game state for the scrolling shooter stage. The constructor loads every background, time-of-day
 * layer and music track and builds the object manager and level list. reset then picks background,
 * music and boss mode from the board's current ground tile and advances the time-of-day cycle.
 * init starts the chosen music and resets the object manager, after which update and draw run each
 * frame. gameUpdate returns true when the stage should end: on player death, a finished super
 * stage, or a cleared non-final stage. Clearing the final stage instead switches to a credits
 * scene that runs until the credits text reports completion.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.board.cards;
using com.welsavio.engine.game.board;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.game.objecthandling.adder;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.audio;
using com.welsavio.engine.game.objecthandling.main;
using com.welsavio.engine.game.shmup.backgrounds;
using com.welsavio.engine.util;

namespace com.welsavio.engine.game.shmup {

  public class Shmup : CurrentState {
    /// <summary>
    /// Set only when the credits text finishes. gameUpdate then returns true and
    /// shouldReturnToTitle reports it.
    /// </summary>
    bool gameOver=false;
    GoalSign goalSign;
    SoundEffectsCollection soundEffectsCollection;
    /// <summary>
    /// A separate InputHelper handed to the player during the credits in place of the real input.
    /// </summary>
    InputHelper nullInputHelper=new InputHelper();
    CardManager cardManager;
    AudioAdapter constructLevelMusic,hiwayLevelMusic,trainLevelMusic,forestLevelMusic,lakeLevelMusic,
      beachLevelMusic,bossMusic,antagonistMusic;
    AudioAdapter mountainLevelMusic;
    public AudioAdapter currentMusic;
    /// <summary>
    /// Recorded by reset and read by init when it resets the object manager.
    /// </summary>
    bool bossLevel=false;
    bool finalCredits=false;
    int finalCreditsCounter=0;
    /// <summary>
    /// The antagonist and player objects are driven with their own variables objects during the
    /// credits only.
    /// </summary>
    GameObject myBrother;
    MainPlayer me;
    GameObjectVariables myBrotherVariables=new GameObjectVariables();
    GameObjectVariables myVariables=new GameObjectVariables();

    //parts of the engine
    GameObjectManager gameObjectManager;
    Levels levels;
    Board board;

    //objects that are not part of the gameObjectManager on the board
    public BackgroundType mountain, lake, beach, forest;
    public Construct construct;
    public Railway railway;
    public Space space;
    public RailwayCrossing crossing;
    public Hiway hiway;
    public Blend blend;
    public SuperSpace superSpace;
    public Sunset sunset;
    public Foggy foggy;
    public Dawn dawn,mist;
    public Night night;
    public Background currentBackground;
    public TimeOfDay currentTimeOfDay;

    public ScreenTexts screenTexts;

    /// <summary>
    /// The background is drawn with brightness. brightness2 is the countdown that takes over only
    /// once it reaches the playfield level.
    /// </summary>
    float brightness=1.0f;
    float brightness2=2.0f;//for less flicker.
    float playfieldBrightness=.7f;

    public Shmup(Board board, GameObjectCollection gameObjectCollection,
         ResourceAdapter resourceAdapter, ParserAdapter parserAdapter, ScreenTexts screenTexts,
         SoundEffectsCollection soundEffectsCollection,CardManager cardManager) {
      this.cardManager=cardManager;
      this.screenTexts=screenTexts;
      this.board=board;

      goalSign=new GoalSign(resourceAdapter.loadImage(Main.resdir+"/other/goal_sign.png",false));

      ImageAdapter bclouds=resourceAdapter.loadImage(Main.resdir+"/beach/bclouds.png",false);
      ImageAdapter sfull=resourceAdapter.loadImage(Main.resdir+"/space/space.png",false);

      ImageAdapter rtop=resourceAdapter.loadImage(Main.resdir+"/construct/rail_top.png",false);
      ImageAdapter rbottom=resourceAdapter.loadImage(Main.resdir+"/construct/rail_bottom.png",false);
      ImageAdapter rails=resourceAdapter.loadImage(Main.resdir+"/railway/rails.png",false);

      //hiway
      ImageAdapter road=resourceAdapter.loadImage(Main.resdir+"/hiway/road.png",false);
      ImageAdapter mountainTopHiway=resourceAdapter.loadImage(Main.resdir+"/hiway/hiway_mountain.png",false);

      //time of day.
      ImageAdapter foggy=resourceAdapter.loadImage(Main.resdir+"/timeofday/foggy.png",false);
      ImageAdapter sunset=resourceAdapter.loadImage(Main.resdir+"/timeofday/sunset.png",false);
      ImageAdapter dawn=resourceAdapter.loadImage(Main.resdir+"/timeofday/dawn.png",false);
      ImageAdapter mist=resourceAdapter.loadImage(Main.resdir+"/timeofday/mist.png",false);
      ImageAdapter night=resourceAdapter.loadImage(Main.resdir+"/timeofday/night.png",false);

      ImageAdapter moon=resourceAdapter.loadImage(Main.resdir+"/timeofday/moon.png",false);
      ImageAdapter cloud=resourceAdapter.loadImage(Main.resdir+"/timeofday/cloud.png",false);
      ImageAdapter star=resourceAdapter.loadImage(Main.resdir+"/timeofday/star.png",false);

      // One image collection is shared by every BackgroundObjectCollection built below.
      BackgroundImageCollection backgroundImageCollection=new BackgroundImageCollection(resourceAdapter);

      //mountain
      BackgroundObjectCollection backgroundObjectCollectionMountain=new BackgroundObjectCollection("mountains.txt",backgroundImageCollection,resourceAdapter,parserAdapter);
      mountain = new BackgroundType(backgroundObjectCollectionMountain);

      //lake
      BackgroundObjectCollection backgroundObjectCollectionLake=new BackgroundObjectCollection("lake.txt",backgroundImageCollection,resourceAdapter,parserAdapter);
      lake = new BackgroundType(backgroundObjectCollectionLake);

      //beach
      BackgroundObjectCollection backgroundObjectCollectionBeach=new BackgroundObjectCollection("desert.txt",backgroundImageCollection,resourceAdapter,parserAdapter);
      beach = new BackgroundType(backgroundObjectCollectionBeach);

      //forest
      BackgroundObjectCollection backgroundObjectCollectionForest=new BackgroundObjectCollection("forest.txt",backgroundImageCollection,resourceAdapter,parserAdapter);
      forest = new BackgroundType(backgroundObjectCollectionForest);

      //construction
      BackgroundObjectCollection backgroundObjectCollectionConstruct=new BackgroundObjectCollection("construct.txt",backgroundImageCollection,resourceAdapter,parserAdapter);
      construct = new Construct(rtop,rbottom,backgroundObjectCollectionConstruct);

      BackgroundObjectCollection backgroundObjectCollectionRailway=new BackgroundObjectCollection("railway.txt",backgroundImageCollection,resourceAdapter,parserAdapter);
      railway = new Railway(rails,backgroundObjectCollectionRailway);

      //space
      space = new Space(sfull);

      //hiway
      hiway = new Hiway(road,bclouds,moon,mountainTopHiway);

      blend = new Blend(foggy,star);

      crossing = new RailwayCrossing(rails,bclouds,moon);

      //blue-ish space
      superSpace = new SuperSpace(sfull,star); 
      
      // Only the starting background. reset overwrites it whenever the current tile matches one of
      // its cases.
      currentBackground=lake;

      //time of day
      this.sunset=new Sunset(sunset,star);
      this.foggy=new Foggy(foggy);
      this.dawn=new Dawn(dawn,cloud,moon);
      // mist reuses the Dawn class with the mist image.
      this.mist=new Dawn(mist,cloud,moon);
      this.night=new Night(night,moon,star);
      // Starting at mist means the first reset advances the cycle to sunset.
      currentTimeOfDay=this.mist;

      this.soundEffectsCollection=soundEffectsCollection;            

      ImageAdapter emptyForDrawing=resourceAdapter.createEmptyImage();
      gameObjectManager=new GameObjectManager(this,soundEffectsCollection,gameObjectCollection,screenTexts,cardManager,emptyForDrawing);

      ScriptCollection scriptCollection=new ScriptCollection();      

      levels=new Levels(resourceAdapter,parserAdapter,gameObjectCollection,scriptCollection);

      constructLevelMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - Base 8.ogg",true);
      forestLevelMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - Moving Forward.ogg",true);
      // Lake levels share the forest track.
      lakeLevelMusic=forestLevelMusic;
      mountainLevelMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - Spies in my Eyes.ogg",true);
      beachLevelMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - Lemmy's Lane.ogg",true);
      trainLevelMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - Hossovan Aliens.ogg",true);
      bossMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - Beat The Boss.ogg",true);
      hiwayLevelMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - Go Away.ogg",true);   
      antagonistMusic=resourceAdapter.loadSound(Main.resdir+"/audio/music/new_songs/Lee Varnum - The Heat is on.ogg",true);
      // Stays the antagonist track until reset or generateSuperStage replaces it.
      currentMusic=antagonistMusic;

      myBrother=gameObjectManager.getObjectCollection().antagonist;
      me=gameObjectCollection.playerObject;
    }

    public bool update(InputHelper inputHelper) {
      return gameUpdate(inputHelper);
    }

    public bool gameUpdate(InputHelper inputHelper) {

      // Scrolling is gated by a global flag, which reset sets back to true.
      if(GameDifficultyParameters.scrollBackground==true)
        currentBackground.update();

      // During the credits the normal game loop is skipped entirely, and the state returns true
      // only once the credits have set gameOver.
      if(finalCredits==true) {
        updateFinalCredits();
        if(gameOver==true)
          return true;
        else
          return false;
      }

      bool gameFinishedOrLost=gameObjectManager.update(inputHelper,levels.isSuperStage());

      gameObjectManager.checkCollisions(inputHelper,levels.isSuperStage());

      // Death is checked before level completion, so a lost stage always fails the board hexagon,
      // even on the frame the level would have ended.
      if(gameFinishedOrLost==true&&gameObjectManager.playerDead==true) {
        currentMusic.stop();
        board.hexagonFailed();
        //sort of cheats to show you have lost all energy and got a Game-Over drawn
        GameDifficultyParameters.energy=0;
        GameDifficultyParameters.energyMax=0;
        return true;
      } else if(gameFinishedOrLost==true&&levels.isSuperStage()==true) {
        currentMusic.stop();
        return true;
      }

      // Because && short-circuits, levels.update runs every frame, but the enemy and fade checks
      // run only once it returns true. All three must hold in the same frame.
      if(levels.update(gameObjectManager)==true&&gameObjectManager.allEnemiesCleared()==true&&gameObjectManager.stageFinishedFadeDone()==true) {
        GameDifficultyParameters.energy=0;
        GameDifficultyParameters.energyMax=0;
        // The final stage returns false so this state keeps running into the credits scene, using
        // the board's game-over music.
        if(levels.isFinalStage()==true) {
          finalCredits=true;
          finalCreditsCounter=0;
          currentMusic.stop();
          currentMusic=board.gameOverMusic;
          currentMusic.play(0,0,0);
          // Places the player at (250,360) and the antagonist at (1000,360) for the credits scene.
          me.x=250;
          me.y=360;
          GameDifficultyParameters.energy=0;
          myBrotherVariables.x=1000;
          myBrotherVariables.y=360;
          myBrotherVariables.facing=-15;
          return false;
        } else
          return true;
      }

      goalSign.update(levels.isTimeForGoalSign());

      return false;
    }

    void updateFinalCredits() {
      // Bobs the antagonist 30 px around y 360. Counter 0 gives 360, and the sine argument
      // advances by 0.5 per frame.
      float sin=Main.math.sin((float)finalCreditsCounter/2)*30+360;
      myBrotherVariables.y=sin;
      // The player keeps updating, but with the separate InputHelper rather than real input.
      me.updatePlayerAction(nullInputHelper);
      me.update(gameObjectManager,myVariables);

      finalCreditsCounter++;
    }

    public void draw() {
      if(levels.isTimeForGoalSign()==true) {
        // brightness2 starts at 2 and drops 0.005 per frame. It reaches the 0.7 playfield level
        // after 260 frames, from then on drives brightness, and is floored at 0.3 after 80 more
        // frames.
        brightness2-=.005f;
        if(brightness2<=playfieldBrightness)
          brightness=brightness2;
        if(brightness<.3f)
          brightness=.3f;
      }

      // The background and goal sign are drawn before the credits check, so they also appear
      // behind the credits.
      currentBackground.draw(currentTimeOfDay,brightness);

      goalSign.draw(levels.isTimeForGoalSign());

      if(finalCredits==true) {
        drawFinalCredits();
        return;
      }

      gameObjectManager.draw();

      int x=100;
      int yCardsCounter=50;
      int yCardsCounterOffset=22;
      // HUD alpha is sampled at (100,72) and (100,648), which is 50+22 px in from the top and
      // bottom of a 720-high playfield.
      int alpha=gameObjectManager.getAlphaForHud(x,yCardsCounter+yCardsCounterOffset);
      int alpha2=gameObjectManager.getAlphaForHud(x,720-yCardsCounter-yCardsCounterOffset);

      screenTexts.drawStarsHud(alpha,alpha2);//draws all cards.

      // The tutorial text appears only on the space background, which generateSuperStage selects.
      if(currentBackground==space)
        screenTexts.drawTutorialText();
    }

    void drawFinalCredits() {
      myBrother.draw(myBrotherVariables);
      me.draw(myVariables);
      if(screenTexts.drawFinalCredits(finalCreditsCounter)) {
        gameOver=true;
      }
    }

    public void reset() {
      GameDifficultyParameters.scrollBackground=true;

      // Forest music is the default, so blend, crossing and end tiles keep it.
      currentMusic=forestLevelMusic;

      // The tile checks are separate ifs with no else; if no tile matches, the previous background
      // stays.
      if(board.getCurrentGroundType()==board.greenTile) {
        currentBackground=forest;
        currentMusic=forestLevelMusic;
      }

      if(board.getCurrentGroundType()==board.cyanTile) {
        currentBackground=lake;
        currentMusic=lakeLevelMusic;
      }

      if(board.getCurrentGroundType()==board.yellowTile) {
        currentBackground=beach;
        currentMusic=beachLevelMusic;
      }

      if(board.getCurrentGroundType()==board.brownTile) {
        currentBackground=construct;
        currentMusic=constructLevelMusic;
      }

      if(board.getCurrentGroundType()==board.grayTile) {
        currentBackground=mountain;
        currentMusic=mountainLevelMusic;
      }

      if(board.getCurrentGroundType()==board.railTile) {
        currentBackground=railway;
        currentMusic=trainLevelMusic;
      }

      if(board.getCurrentGroundType()==board.roadTile) {
        currentBackground=hiway;
        currentMusic=hiwayLevelMusic;
      }

      if(board.getCurrentGroundType()==board.blendTile) {
        currentBackground=blend;
      }

      if(board.getCurrentGroundType()==board.crossingTile) {
        currentBackground=crossing;
      }

      if(board.getCurrentGroundType()==board.endTile) {
        currentBackground=superSpace;
      }

      bool isBossLevel=false;

      // Boss tiles reuse the regular backgrounds, and their music is switched to bossMusic below.
      if(board.getCurrentGroundType()==board.greenTileBoss) {
        currentBackground=forest;
        isBossLevel=true;
      }

      if(board.getCurrentGroundType()==board.cyanTileBoss) {
        currentBackground=lake;
        isBossLevel=true;
      }

      if(board.getCurrentGroundType()==board.yellowTileBoss) {
        currentBackground=beach;
        isBossLevel=true;
      }

      if(board.getCurrentGroundType()==board.brownTileBoss) {
        currentBackground=construct;
        isBossLevel=true;
      }

      if(board.getCurrentGroundType()==board.grayTileBoss) {
        currentBackground=mountain;
        isBossLevel=true;
      }

      //changes time of day
      if(currentTimeOfDay==dawn) {
        currentTimeOfDay=foggy;
      } else if(currentTimeOfDay==foggy) {
        currentTimeOfDay=mist;
      } else if(currentTimeOfDay==mist) {
        currentTimeOfDay=sunset;
      } else if(currentTimeOfDay==sunset) {
        currentTimeOfDay=night;
      } else if(currentTimeOfDay==night) {
        currentTimeOfDay=dawn;
      }

      if(isBossLevel==true)
        currentMusic=bossMusic;

      this.bossLevel=isBossLevel;
      levels.reset(this,isBossLevel);
      currentBackground.reset();
      goalSign.reset();
      // Restoring both values restarts the goal-sign dimming from full playfield brightness.
      brightness=playfieldBrightness;
      brightness2=2;
    }

    /// <summary>
    /// Does not call reset. A later init plays currentMusic and resets the manager again using
    /// levels.isSuperStage().
    /// </summary>
    public void generateSuperStage() {
      currentBackground=space;
      levels.generateSuperStage();
      currentMusic=antagonistMusic;
      gameObjectManager.reset(false,true);
    }

    public void init() {
      currentMusic.play(0,0,50);
      // Clearing gameOver and finalCredits makes a new run start in normal play.
      gameOver=false;
      gameObjectManager.reset(bossLevel,levels.isSuperStage());
      finalCredits=false;
    }

    public bool shouldReturnToTitle() {
      return gameOver;
    }

    public void restartAll() {
    }
  }
}
