/*
 * Runs the hexagon map screen between stages: it builds a random 20-by-8 board, lets the player
 * walk a cursor across it, and starts a stage when a tile is picked. Each cell has two layers:
 * generatedTiles holds the whole hidden map, and tiles holds what the player has played, blocked
 * or failed. The constructor loads images and fills the neighbour tables, then restartAll picks
 * start, middle and end points and calls generateWorld. Each frame, update decays the light
 * flashes and then runs one of three things: the game-over countdown, the marker glide into a
 * stage, or the current board state. A chosen tile sets the difficulty values in
 * GameDifficultyParameters from its distance to the end tile.
 */
using com.welsavio.engine.adapters;
using com.welsavio.engine.util;
using com.welsavio.engine.game.audio;
using com.welsavio.engine.game.board.cards;
using com.welsavio.engine.game.objecthandling.enemies;
using com.welsavio.engine.game.hud;
using com.welsavio.engine.game.objecthandling;
using com.welsavio.engine.game.objecthandling.util;

namespace com.welsavio.engine.game.board
{
	public class Board : CurrentState
	{
		/// <summary>
		/// Frame count loaded into gameOverCounter when lives run out; update starts the fade at 60
		/// and returns true at 30, which is 750 frames after the failure.
		/// </summary>
		private const int GAMEOVER_TIME = 780;
		public AudioAdapter gameOverMusic;
		AudioAdapter boardMusic;
		SoundEffectsCollection soundEffectsCollection;
		int hexagonWidth, hexagonHeight;
		ImageAdapter cursorImage, markerImage;
		int markerTileX = 0, markerTileY = 0;
		float markerX, markerY, markerMoveX = 0, markerMoveY = 0;
		int markerMoveSteps = 0, markerMoveStepsMax;
		/// <summary>
		/// Ten-step lift curve for the marker during its glide, indexed by how far through the move
		/// it is.
		/// </summary>
		float[] markerHeightTab;
		ImageAdapter hexagonG, hexagonB, hexagonY, hexagonC, hexagonGray, hexagonBlend;
		ImageAdapter hexagonGB, hexagonBB, hexagonYB, hexagonCB, hexagonGrayB, hexagonCrossing;
		ImageAdapter hexagonRail, hexagonRoad, hexagonBonus, hexagonHpMaxUp, hexagonS, hexagonE, hexagonStop, hexagonFail, hexagonKey;
		ImageAdapter menuMarker, life;
		const int numHorizontalTiles = 20, numVerticalTiles = 8;
		/// <summary>
		/// tiles and generatedTiles are indexed [column][row], so the first index runs 0..19 and
		/// the second 0..7.
		/// </summary>
		HexagonTile[][] tiles, generatedTiles;
		/// <summary>
		/// bkgVisibleTiles marks cells whose hidden tile is drawn faintly; tilesChecked is used
		/// only while generating, to stop setRandomStopTiles from blocking a cell again once it has
		/// been passed over.
		/// </summary>
		bool[][] bkgVisibleTiles, tilesChecked;
		/// <summary>
		/// Per-cell flash strength: it is set to 255 when a cell is revealed and lowered by 8 each
		/// frame, so a flash lasts about 32 frames.
		/// </summary>
		int[][] rayOfLightCounter;
		public ImageAdapter boardBackground;
		ImageAdapter rayOfLight, whiteHexagon;
		float zoom = 0.5f;
		int hexagon50Width, hexagon75Width, hexagon25Width;
		int hexagon75Height, hexagon50Height;
		int cursorAlpha = 200, cursorAlphaDir = -8;
		int shadowOffsetX, shadowOffsetY;
		int currentTileX = 2, currentTileY = 2;
		bool changingState = false;
		int middleX, middleY;
		bool endTileHaveBeenReached = false;
		int endX, endY;
		public HexagonTile greenTile, brownTile, yellowTile, cyanTile, grayTile, greenTileBoss, brownTileBoss, yellowTileBoss, cyanTileBoss, grayTileBoss, crossingTile, railTile, roadTile, blendTile, bonusTile, hpMaxUpTile, keyTile;
		HexagonTile startTile, stopTile, failedTile;
		public HexagonTile endTile;
		HexagonTile[] tileTypes, tileBossTypes;
		/// <summary>
		/// Neighbour offsets (dx, dy) for the six hex directions; odd columns sit half a tile
		/// lower, so each column parity needs its own table.
		/// </summary>
		int[][] ringEven, ringOdd;
		public ScreenTexts screenTexts;
		string stageStartText;
		string stageStartTextSpace, stageStartTextRailway, stageStartTextRoad, stageStartTextForest, stageStartTextDesert, stageStartTextMountains, stageStartTextLake, stageStartTextBonus, stageStartTextConstruction, stageStartTextBoss, stageStartTextBlend, stageStartTextCrossing, stageStartTextSuperSpace;
		float markerSpeed = 3.0f, markerHeight = 1;
		/// <summary>
		/// translateY scrolls the board vertically and moves one pixel per frame toward
		/// translateToY.
		/// </summary>
		int translateY = 0, translateToY;
		/// <summary>
		/// Tile the marker stood on before the current stage; hexagonFailed sends the marker back
		/// here.
		/// </summary>
		int backupX = 0, backupY = 0;
		/// <summary>
		/// Stored as a float but cast to int to size tileTypes and tileBossTypes, both of which
		/// must have one entry per type IsleGenerator can return.
		/// </summary>
		float NUM_DIFFERENT_TILE_TYPES = 5;
		int cursorTickAlpha = 255;
		float cursorTickScale = 1;
		int gameOverCounter = 0;
		bool gameOver = false;
		/// <summary>
		/// Either normalBoardState or cardState; update and draw hand off to whichever is current.
		/// </summary>
		public BoardState currentBoardState;
		public CardState cardState;
		public NormalBoardState normalBoardState;
		TailClusterEffect tailClusterEffect;
		Vector2D vector2D = new Vector2D ();

		public Board(ResourceAdapter resourceAdapter, ScreenTexts screenTexts, SoundEffectsCollection soundEffectsCollection, ImageAdapter menuMarker, CardManager cardManager, TailClusterEffect tailClusterEffect)
		{
			this.tailClusterEffect = tailClusterEffect;
			this.screenTexts = screenTexts;
			this.menuMarker = menuMarker;
			// Both board states are built before restartAll runs at the end of the constructor,
			// because restartAll calls cardState.clear.
			normalBoardState = new NormalBoardState (this);
			cardState = new CardState (this, cardManager, menuMarker);
			currentBoardState = normalBoardState;
			boardMusic = resourceAdapter.loadSound(Main.resdir + "/audio/music/new_songs/Alex Sample - Circles of Time.ogg", true);
			gameOverMusic = resourceAdapter.loadSound(Main.resdir + "/audio/music/new_songs/Alex Sample - Floppy in action.ogg", true);
			this.soundEffectsCollection = soundEffectsCollection;
			stageStartTextSpace = "tutorial";
			stageStartTextRailway = "rails";
			stageStartTextForest = "forest";
			stageStartTextDesert = "sands";
			stageStartTextMountains = "mountains";
			stageStartTextLake = "lake";
			stageStartTextBonus = "star collection";
			stageStartTextConstruction = "city";
			stageStartTextRoad = "hiway";
			stageStartTextBoss = "key holder";
			stageStartTextBlend = "popcorn";
			stageStartTextCrossing = "crossing";
			stageStartTextSuperSpace = "finally";
			stageStartText = stageStartTextSpace;
			// With markerMoveStepsMax 30 and 15 steps left, the index is 15*9/30 = 4, giving 1.2;
			// the lift rises from 1.05 to 1.25 mid-move and settles at 1.0 on the last step.
			markerHeightTab = new float[10];
			markerHeightTab [0] = 1.0f;
			markerHeightTab [1] = 1.05f;
			markerHeightTab [2] = 1.1f;
			markerHeightTab [3] = 1.15f;
			markerHeightTab [4] = 1.2f;
			markerHeightTab [5] = 1.25f;
			markerHeightTab [6] = 1.2f;
			markerHeightTab [7] = 1.15f;
			markerHeightTab [8] = 1.1f;
			markerHeightTab [9] = 1.05f;

			// Even column: up, up-right, down-right, down, down-left, up-left map to
			// (0,-1),(1,-1),(1,0),(0,1),(-1,0),(-1,-1); the odd table shifts the side neighbours
			// one row down.
			ringEven = new int[6][];
			ringOdd = new int[6][];

			for (var i = 0; i < 6; i++) {
				ringEven [i] = new int[2];
				ringOdd [i] = new int[2];
			}

			ringEven [0] [0] = 0;
			ringEven [0] [1] = -1;
			ringEven [1] [0] = 1;
			ringEven [1] [1] = -1;
			ringEven [2] [0] = 1;
			ringEven [2] [1] = 0;
			ringEven [3] [0] = 0;
			ringEven [3] [1] = 1;
			ringEven [4] [0] = -1;
			ringEven [4] [1] = 0;
			ringEven [5] [0] = -1;
			ringEven [5] [1] = -1;

			ringOdd [0] [0] = 0;
			ringOdd [0] [1] = -1;
			ringOdd [1] [0] = 1;
			ringOdd [1] [1] = 0;
			ringOdd [2] [0] = 1;
			ringOdd [2] [1] = 1;
			ringOdd [3] [0] = 0;
			ringOdd [3] [1] = 1;
			ringOdd [4] [0] = -1;
			ringOdd [4] [1] = 1;
			ringOdd [5] [0] = -1;
			ringOdd [5] [1] = 0;

			life = resourceAdapter.loadImage (Main.resdir + "/hudandtext/life.png", false);
			boardBackground = resourceAdapter.loadImage (Main.resdir + "/board/board.png", false);
			rayOfLight = resourceAdapter.loadImage (Main.resdir + "/board/ray.png", false);
			whiteHexagon = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_white.png", false);
			cursorImage = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_cursor.png", false);
			markerImage = resourceAdapter.loadImage (Main.resdir + "/board/marker.png", false);
			hexagonG = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_0.png", false);
			hexagonB = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_1.png", false);
			hexagonY = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_2.png", false);
			hexagonC = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_3.png", false);
			hexagonGray = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_4.png", false);
			hexagonBlend = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_6.png", false);
			hexagonGB = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_0_boss.png", false);
			hexagonBB = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_1_boss.png", false);
			hexagonYB = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_2_boss.png", false);
			hexagonCB = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_3_boss.png", false);
			hexagonGrayB = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_4_boss.png", false);
			hexagonCrossing = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_crossing.png", false);
			hexagonRail = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_rail.png", false);
			hexagonRoad = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_road.png", false);
			hexagonBonus = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_bonus.png", false);
			hexagonHpMaxUp = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_hpmaxup.png", false);
			hexagonKey = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_5.png", false);
			hexagonS = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_start.png", false);
			hexagonE = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_end.png", false);
			hexagonStop = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_stop.png", false);
			hexagonFail = resourceAdapter.loadImage (Main.resdir + "/board/hexagon_fail.png", false);
			// All layout sizes come from the first hexagon image, so every tile image is expected
			// to share its size. For a 128-pixel width, the half, three-quarter and quarter widths
			// are 64, 96 and 32.
			hexagonWidth = hexagonG.getWidth ();
			hexagonHeight = hexagonG.getHeight ();
			hexagon50Width = hexagonWidth >> 1;
			hexagon75Width = (hexagonWidth * 3) >> 2;
			hexagon25Width = (hexagonWidth) >> 2;
			hexagon50Height = hexagonHeight >> 1;
			hexagon75Height = (hexagonHeight * 3) >> 2;
			shadowOffsetX = 0;
			shadowOffsetY = hexagonHeight >> 3;
			tiles = new HexagonTile[numHorizontalTiles][];
			generatedTiles = new HexagonTile[numHorizontalTiles][];
			tilesChecked = new bool[numHorizontalTiles][];
			bkgVisibleTiles = new bool[numHorizontalTiles][];
			rayOfLightCounter = new int[numHorizontalTiles][]; 
			for (var i = 0; i < numHorizontalTiles; i++) {
				tiles [i] = new HexagonTile[numVerticalTiles];
				generatedTiles [i] = new HexagonTile[numVerticalTiles];
				tilesChecked [i] = new bool[numVerticalTiles];
				bkgVisibleTiles [i] = new bool[numVerticalTiles];
				rayOfLightCounter [i] = new int[numVerticalTiles];
			}
			greenTile = new HexagonTile (hexagonG);
			brownTile = new HexagonTile (hexagonB);
			yellowTile = new HexagonTile (hexagonY);
			cyanTile = new HexagonTile (hexagonC);
			grayTile = new HexagonTile (hexagonGray);
			greenTileBoss = new HexagonTile (hexagonGB);
			brownTileBoss = new HexagonTile (hexagonBB);
			yellowTileBoss = new HexagonTile (hexagonYB);
			cyanTileBoss = new HexagonTile (hexagonCB);
			grayTileBoss = new HexagonTile (hexagonGrayB);
			crossingTile = new HexagonTile (hexagonCrossing);
			railTile = new HexagonTile (hexagonRail);
			roadTile = new HexagonTile (hexagonRoad);
			blendTile = new HexagonTile (hexagonBlend);
			bonusTile = new HexagonTile (hexagonBonus);
			hpMaxUpTile = new HexagonTile (hexagonHpMaxUp);
			keyTile = new HexagonTile (hexagonKey);
			startTile = new HexagonTile (hexagonS);
			endTile = new HexagonTile (hexagonE);
			stopTile = new HexagonTile (hexagonStop);
			failedTile = new HexagonTile (hexagonFail);
			// The order here (green, cyan, brown, yellow, gray) is shared with tileBossTypes, so
			// index i in one table matches index i in the other in generateBosses.
			tileTypes = new HexagonTile[(int) NUM_DIFFERENT_TILE_TYPES];

			tileTypes[0] = greenTile;
			tileTypes[1] = cyanTile;
			tileTypes[2] = brownTile;
			tileTypes[3] = yellowTile;
			tileTypes[4] = grayTile;

			tileBossTypes = new HexagonTile[(int) NUM_DIFFERENT_TILE_TYPES];
			tileBossTypes [0] = greenTileBoss;
			tileBossTypes [1] = cyanTileBoss;
			tileBossTypes [2] = brownTileBoss;
			tileBossTypes [3] = yellowTileBoss;
			tileBossTypes [4] = grayTileBoss;

			// Runs last because it needs the arrays, tile objects and board states built above.
			restartAll ();
		}

		/// <summary>
		/// Builds generatedTiles from the island map, sprinkles stop tiles beside each cell away
		/// from the start-middle-end path, then overlays rail, road, bosses and bonuses in that
		/// order.
		/// </summary>
		void generateWorld ()
		{
			var isleMap = new int[numHorizontalTiles][];

			for (var i = 0; i < numHorizontalTiles; i++) {
				isleMap [i] = new int[numVerticalTiles];
			}
			var isleGenerator = new IsleGenerator (isleMap, numHorizontalTiles, numVerticalTiles);
			isleGenerator.generate (5);

			// Both grids and the checked flags are wiped before generation; stop placement relies
			// on null meaning still free.
			for (var i = 0; i < numVerticalTiles; i++) {
				for (var j = 0; j < numHorizontalTiles; j++) {
					generatedTiles [j] [i] = null;
					tiles [j] [i] = null;
					bkgVisibleTiles [j] [i] = false;
					tilesChecked [j] [i] = false;
				}
			}

			// A cell already set to stopTile by an earlier neighbour's setRandomStopTiles call is
			// skipped, so blocked cells keep their stop tile.
			for (var i = 0; i < numVerticalTiles; i++) {
				for (var j = 0; j < numHorizontalTiles; j++) {
					if (generatedTiles [j] [i] == null) {
						int type = isleGenerator.getType (j, i);
						generatedTiles [j] [i] = tileTypes [type];
						setRandomStopTiles(generatedTiles, j, i);
					}
				}
			}

			// Rails go down before the road so the road can turn rail cells into crossings. Bosses
			// and bonuses replace only the five plain types, so they never land on rail, road or
			// stop cells.
			drawRailWay ();
			drawRoad();
			generateBosses ();
			generateBonuses ();

			for (var i = 0; i < numVerticalTiles; i++) {
				for (var j = 0; j < numHorizontalTiles; j++) {
					if (generatedTiles [j] [i] == null) {
						generatedTiles [j] [i] = stopTile;
					}
				}
			}
		}

		/// <summary>
		/// Cuts a full-height road down one column from 6 to 18, overwriting stop tiles as well; a
		/// rail cell becomes a crossing.
		/// </summary>
		void drawRoad (){
			int x = (int) (Main.math.random () * 13) + 6;
			for (var y = numVerticalTiles - 1; y >= 0 ; y--) {
				if (generatedTiles [x] [y] == railTile) {
					generatedTiles[x][y] = crossingTile;
				}
				else if (generatedTiles [x] [y] != endTile && generatedTiles [x] [y] != startTile) {
					generatedTiles[x][y] = roadTile;
				}
			}
		}

		/// <summary>
		/// Lays a diagonal rail starting at column 2 or 4 on the bottom row. Fifteen steps of half
		/// a row each give one cell on row 7 and two neighbouring columns on each row from 6 to 0.
		/// Starting at column 4, the rail reaches column 18.
		/// </summary>
		void drawRailWay ()
		{
			int x = ((int) (Main.math.random () * 2) + 1) * 2;
			for (float y = numVerticalTiles - 1; y >= 0 ; y-=0.5f) {
				int yy = (int)y;
				if(x % 1 == 1){
					yy--;
				}
				// Unlike the road, the rail leaves stop cells in place.
				if (generatedTiles[x][yy] != endTile && generatedTiles[x][yy] != startTile && generatedTiles[x][yy] != stopTile) {
					generatedTiles[x][yy] = railTile;
				}
				x++;
			}
		}

		/// <summary>
		/// Two passes: the first places bonusTile, the second hpMaxUpTile. Each pass picks one
		/// random cell of each plain type and gives up after 50 misses, so each bonus kind appears
		/// at most five times.
		/// </summary>
		void generateBonuses(){
			HexagonTile bonus=bonusTile;
			bool found = false;
			int tryCounter = 0;
			for (var k = 0; k < 2; k++) {
				for (var i = 0; i < tileTypes.Length; i++) {
					tryCounter = 0;
					while (!found) {
						int xx = (int)(Main.math.random () * numHorizontalTiles);
						int yy = (int)(Main.math.random () * numVerticalTiles);
						if (generatedTiles [xx] [yy] == tileTypes [i]) {
							generatedTiles [xx] [yy] = bonus;
							found = true;
						}
						tryCounter++;
						if(tryCounter == 50){
							found = true;
						}
					}
					found = false;
				}
				bonus = hpMaxUpTile;
			}
		}
		
		/// <summary>
		/// Two passes each turn one random cell of every plain type into the matching boss tile,
		/// for at most ten bosses. Each pick gives up after 50 misses.
		/// </summary>
		void generateBosses(){
			bool found = false;
			int tryCounter = 0;
			for (var j = 0; j < 2; j++) {
				for (var i = 0; i < tileTypes.Length; i++) {
					tryCounter = 0;
					while (!found) {
						int xx = (int)(Main.math.random () * numHorizontalTiles);
						int yy = (int)(Main.math.random () * numVerticalTiles);
						if (generatedTiles [xx] [yy] == tileTypes [i]) {
							generatedTiles [xx] [yy] = tileBossTypes [i];
							found = true;
						}
						tryCounter++;
						if(tryCounter == 50){
							found = true;
						}
					}
					found = false;
				}
			}
		}

		/// <summary>
		/// True when the cell lies on the two-leg path start→middle→end, which setRandomStopTiles
		/// keeps free of stop tiles.
		/// </summary>
		bool isOnLine (int xx, int yy)
		{
			if (isOnline (xx, yy, currentTileX, currentTileY, middleX, middleY)) {
				return true;
			}
			return isOnline (xx, yy, middleX, middleY, endX, endY);
		}
		
		/// <summary>
		/// Walks columns x0..x1 and interpolates the row, reaching y1 one column early because the
		/// divisor is (x1-1)-x0. The row value and the row above both count as hits. With
		/// restartAll's ranges, x0 is always below x1 and the divisor is at least 3. Example:
		/// (2,3)→(10,6) has a divisor of 7, and column 9 gives row 3+3 = 6, so rows 6 and 5 match.
		/// </summary>
		bool isOnline (int xx, int yy, int x0, int y0, int x1, int y1)
		{
			float xxx = 0;
			float length = (x1 - 1) - x0;
			for (var x = x0; x <= x1; x++) {
				float y = (((y1 - y0) * xxx) / length);
				if (x == xx) {
					if (y0 + (int)y == yy || y0 + (int)y - 1 == yy) {
						return true;
					}
				}
				xxx++;
			}
			return false;
		}
		
		/// <summary>
		/// Returns true on the frame control should leave the board: when the game-over countdown
		/// hits 30, or when the fade after the marker glide ends.
		/// </summary>
		public bool update(InputHelper inputHelper)
		{	
			rayOfLightRunner ();
			if (gameOverCounter > 0) {
				gameOverCounter--;
				if(gameOverCounter == 60){
					screenTexts.initGameOverFade(gameOverCounter);
				}
				if (gameOverCounter == 30) {
					return true;
				}
				else {
					return false;
				}
			} 
			else if (changingState) {
				// Steps run from markerMoveStepsMax down to 0 with movement; below zero the marker
				// rests at normal height while the stage text fades.
				if (markerMoveSteps >= 0) {
					markerX += markerMoveX;
					markerY += markerMoveY;
					markerHeight = markerHeightTab [(markerMoveSteps * 9) / markerMoveStepsMax];
				} else {
					markerHeight = 1;
				}
				markerMoveSteps--;
				if (markerMoveSteps == 0) {
					// Load new stage, with different difficulty parameters. And do a dramatic fade to black.
					setStageStartText ();
					screenTexts.initStageStartText (ScreenTexts.FADE1_TIME, 60, stageStartText);
				}
				// The count keeps going negative after arrival; at -FADE1_TIME the board is reset
				// for the next visit and the stage starts.
				if (markerMoveSteps <= -ScreenTexts.FADE1_TIME) {
					reset ();
					return true;
				}
				else{
					return false;
				}
			} 
			else {
				currentBoardState.update (inputHelper);
				return false;
			}
		} 
		
		/// <summary>
		/// Decays every active flash by 8 per frame, which draws use as alpha; from 255 it reaches
		/// 7 after 31 frames and ends on the 32nd.
		/// </summary>
		public void rayOfLightRunner ()
		{
			for (int j = 0; j < numVerticalTiles; j++) {
				for (int i = 0; i < numHorizontalTiles; i++) {
					if (rayOfLightCounter[i][j] > 0) {
						rayOfLightCounter[i][j] -= 8;
					}
				}
			}
		}
		
		/// <summary>
		/// Each frame of normal board play: one-shot requests from GameDifficultyParameters, cursor
		/// animation, scrolling, cursor movement, and tile selection.
		/// </summary>
		public void normalBoardStateUpdate (InputHelper inputHelper){
			if (GameDifficultyParameters.mapReveal == GameDifficultyParameters.MAP_REVEAL_1) {
				mapReveal (0);
			}
			if (GameDifficultyParameters.orbitNuke == GameDifficultyParameters.ORBIT_NUKE_1) {
				orbitalNuke ();
			}
			if(GameDifficultyParameters.unlock){
				unlock();
			}
			// Cursor alpha swings by 8 per frame and turns around once it reaches 120 or 240.
			cursorAlpha += cursorAlphaDir;
			if (cursorAlpha <= 120 || cursorAlpha >= 240) {
				cursorAlphaDir *= -1;
			}
			// The expanding tick fades by 4 and grows by 0.02 per frame; after about 64 frames
			// (scale near 2.28) it restarts at full alpha and scale 1.
			cursorTickAlpha -=4;
			cursorTickScale += 0.02f;
			if (cursorTickAlpha <= 0) {
				cursorTickAlpha = 255;
				cursorTickScale = 1;
			}
			// Scroll eases one pixel per frame toward the target that updateCursor sets.
			if (translateToY > translateY) {
				translateY++;
			} else if (translateToY < translateY) {
				translateY--;
			}
			updateCursor (inputHelper);
			if (inputHelper.buttonUnrepeat [InputHelper.FIREBUTTON1]) {
				// Key tiles around the end tile cannot be chosen until unlock turns one into a
				// blend tile.
				if(getTile (generatedTiles, currentTileX, currentTileY) == keyTile){
					return;
				}
				// A cell can be chosen when it is unplayed, is the end tile, or failed before (a
				// retry). Choosing copies the hidden tile into tiles and reveals its ring.
				if (getTile (tiles, currentTileX, currentTileY) == null || getTile (tiles, currentTileX, currentTileY) == endTile || getTile (tiles, currentTileX, currentTileY) == failedTile) {
					tiles [currentTileX] [currentTileY] = generatedTiles [currentTileX] [currentTileY];
					showStopHexagonsAndMakeSouroundingVisible(false, currentTileX, currentTileY);
					// Life and star tiles are used up on the spot without a stage or marker move;
					// the copy into tiles above keeps them from being chosen again.
					if (getTile (generatedTiles, currentTileX, currentTileY) == hpMaxUpTile) {
						GameDifficultyParameters.lives ++;
						soundEffectsCollection.shieldMaxUp.play(0, 0, 50);
						return;
					}
					else if (getTile (generatedTiles, currentTileX, currentTileY) == bonusTile) {
						GameDifficultyParameters.experience += 500;
						// Level-up keeps the overflow: with experience 800 and next 1000, a star
						// gives 1300, leaving 300 and raising next by nextMultiplier.
						if(GameDifficultyParameters.experience >= GameDifficultyParameters.next){
							GameDifficultyParameters.experience -= GameDifficultyParameters.next;
							GameDifficultyParameters.next = (int)(GameDifficultyParameters.next * GameDifficultyParameters.nextMultiplier);
							GameDifficultyParameters.mainPowerScale += GameDifficultyParameters.mainPowerScaleIncrese;
							GameDifficultyParameters.mainPower += GameDifficultyParameters.mainPowerIncrese;
							soundEffectsCollection.levelup.play(0, 0, 50);
						}
						else{
							soundEffectsCollection.starPickup.play(0, 0, 50);
						}
						return;
					}
					soundEffectsCollection.affirmativeSound.play(0, 0, 50);
					// Starts the glide: the unit vector from the marker to the chosen tile times
					// markerSpeed gives the step per frame. A 96-pixel distance at speed 3 takes
					// 32 steps.
					changingState = true;
					float fromX = getXForTile (markerTileX, markerTileY, zoom, false);
					float fromY = getYForTile (markerTileX, markerTileY, zoom, false);
					float toX = getXForTile (currentTileX, currentTileY, zoom,false);
					float toY = getYForTile (currentTileX, currentTileY, zoom,false);
					float vectorLen = vector2D.vectorLen (toX, toY, fromX, fromY);
					float x1 = (toX - fromX) / vectorLen;
					float y1 = (toY - fromY) / vectorLen;
					markerMoveX = x1 * markerSpeed;
					markerMoveY = y1 * markerSpeed;
					markerMoveSteps = (int)(vectorLen / markerSpeed);
					markerMoveStepsMax = markerMoveSteps;
					boardMusic.fadeAndStop();
					return;
				}
			} else if (inputHelper.buttonUnrepeat [InputHelper.FIREBUTTON4]) {
				currentBoardState = cardState;
				cardState.prepareForView();
			}
		}

		/// <summary>
		/// Clears the request flag, then opens only the first key tile found scanning row by row:
		/// it becomes a selectable blend tile with a flash.
		/// </summary>
		void unlock(){
			GameDifficultyParameters.unlock = false;
			for (var j = 0; j < numVerticalTiles; j++) {
				for (var i = 0; i < numHorizontalTiles; i++) {
					if(generatedTiles [i] [j] == keyTile){
						rayOfLightCounter [i] [j] = 255;
						generatedTiles [i] [j] = blendTile;
						tiles [i] [j] = null;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Reveals the ring around the current tile and, while level is 0 or more, the ring around
		/// each of those. The request is set to MAP_REVEAL_NONE first so the per-frame check in
		/// normalBoardStateUpdate fires only once.
		/// </summary>
		void mapReveal(int level)
		{
			GameDifficultyParameters.mapReveal = GameDifficultyParameters.MAP_REVEAL_NONE;//only once!
			int x = currentTileX;
			int y = currentTileY;
			for (var i = 0; i < 6; i++) {
				var souroundingTile = getSouroundingTile (i, x);
				if (getTile (generatedTiles, x + souroundingTile [0], y + souroundingTile [1]) != null) {
					bkgVisibleTiles [x + souroundingTile [0]] [y + souroundingTile [1]] = true;
					if (getTile (generatedTiles, x + souroundingTile [0], y + souroundingTile [1]) == stopTile) {
						tiles [x + souroundingTile [0]] [y + souroundingTile [1]] = stopTile;
					}
					// The second ring is revealed around each in-bounds first-ring cell; only
					// cells newly revealed here get a flash.
					if (level >= 0) {
						int xx = x + souroundingTile [0];
						int yy = y + souroundingTile [1];
						for (var j = 0; j < 6; j++) {
							souroundingTile = getSouroundingTile (j, xx);
							if (getTile (generatedTiles, xx + souroundingTile [0], yy + souroundingTile [1]) != null) {
								if (bkgVisibleTiles [xx + souroundingTile [0]] [yy + souroundingTile [1]] == false) {
									rayOfLightCounter [xx + souroundingTile [0]] [yy + souroundingTile [1]] = 255;
								}
								bkgVisibleTiles [xx + souroundingTile [0]] [yy + souroundingTile [1]] = true;
								if (getTile (generatedTiles, xx + souroundingTile [0], yy + souroundingTile [1]) == stopTile) {
									tiles [xx + souroundingTile [0]] [yy + souroundingTile [1]] = stopTile;
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Reveals the area, then turns the current cell and its six neighbours into start tiles in
		/// both layers if they are plain stage tiles, so they count as cleared without being
		/// played.
		/// </summary>
		void orbitalNuke ()
		{
			mapReveal (0);
			GameDifficultyParameters.orbitNuke = GameDifficultyParameters.ORBIT_NUKE_NONE;
			int x = currentTileX;
			int y = currentTileY;
			nukeTile (x, y);
			for (var i = 0; i < 6; i++) {
				var souroundingTile = getSouroundingTile (i, x);
				nukeTile (x + souroundingTile [0], y + souroundingTile [1]);
			}
		}
		
		/// <summary>
		/// getTile returns null outside the board, and isOrdinaryStageTile(null) is false, so edge
		/// neighbours are skipped without an index error.
		/// </summary>
		void nukeTile (int x, int y)
		{
			HexagonTile tile = getTile (generatedTiles, x, y);
			if(tile != null){
				bkgVisibleTiles [x] [y] = true;
			}
			if(isOrdinaryStageTile(tile)){
				tiles[x][y] = startTile;
				generatedTiles[x][y] = startTile;
			}
		}

		/// <summary>
		/// A null tile counts as a boss here, so setStageStartText shows the boss text for an empty
		/// cell.
		/// </summary>
		bool isBossTile(HexagonTile tile){
			if (tile == null) {
				return true;
			} 
			else if (tile == brownTileBoss || tile == cyanTileBoss || tile == yellowTileBoss || tile == grayTileBoss || tile == greenTileBoss) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// The eight tile kinds a nuke may clear: the five plain types plus rail, road and
		/// crossing. Boss, bonus, key, end, start and stop tiles are left alone.
		/// </summary>
		bool isOrdinaryStageTile(HexagonTile tile){
			if (tile == brownTile || tile == cyanTile || tile == yellowTile || tile == grayTile || tile == greenTile || tile == railTile || tile == roadTile || tile == crossingTile) {
				return true;
			}
			return false;
		}

		void setStageStartText(){//This is what ends up on the text after a stage have been choosen. Descrbibing its elements.
			// Checks run in order and later matches win; tiles not listed here leave the previous
			// text in place.
			HexagonTile stage = tiles [currentTileX] [currentTileY];
			if(stage == greenTile){
				stageStartText = stageStartTextForest;
			}
			if(stage == bonusTile){
				stageStartText = stageStartTextBonus;
			}
			if(stage == brownTile){
				stageStartText = stageStartTextConstruction;
			}
			if(stage == cyanTile){
				stageStartText = stageStartTextLake;
			}
			if(stage == yellowTile){
				stageStartText = stageStartTextDesert;
			}
			if(stage == grayTile){
				stageStartText = stageStartTextMountains;
			}
			if (stage == railTile) {
				stageStartText = stageStartTextRailway;
			}
			if (stage == roadTile) {
				stageStartText = stageStartTextRoad;
			}
			if(stage == blendTile){
				stageStartText = stageStartTextBlend;
			}
			if(stage == crossingTile){
				stageStartText = stageStartTextCrossing;
			}
			if(stage == endTile){
				stageStartText = stageStartTextSuperSpace;
			}
			// Checked last so boss tiles override any earlier match.
			if(isBossTile(stage)){
				stageStartText = stageStartTextBoss;
			}
		}

		/// <summary>
		/// Handles the ring around (x, y). With makeAllKeyTiles set, every in-bounds neighbour
		/// becomes a visible key tile, which restartAll uses to wall off the end tile. Otherwise
		/// stop neighbours are copied into tiles, where they block the cursor, and every neighbour
		/// is revealed.
		/// </summary>
		void showStopHexagonsAndMakeSouroundingVisible (bool makeAllKeyTiles, int x, int y)
		{
			for (var i = 0; i < 6; i++) {
				var souroundingTile = getSouroundingTile (i, x);
				if(makeAllKeyTiles && getTile(generatedTiles, x + souroundingTile [0], y + souroundingTile [1]) != null){
					generatedTiles [x + souroundingTile [0]] [y + souroundingTile [1]] = keyTile;
					bkgVisibleTiles [x + souroundingTile [0]] [y + souroundingTile [1]] = true;
				}
				else{
					if (getTile (generatedTiles, x + souroundingTile [0], y + souroundingTile [1]) == stopTile) {
						tiles [x + souroundingTile [0]] [y + souroundingTile [1]] = stopTile;
					}
					if (getTile (generatedTiles, x + souroundingTile [0], y + souroundingTile [1]) != null) {
						// Only newly revealed non-stop cells flash; stop cells are revealed
						// quietly.
						if (bkgVisibleTiles [x + souroundingTile [0]] [y + souroundingTile [1]] == false && getTile (generatedTiles, x + souroundingTile [0], y + souroundingTile [1]) != stopTile) {
							rayOfLightCounter [x + souroundingTile [0]] [y + souroundingTile [1]] = 255;
							}
						bkgVisibleTiles [x + souroundingTile [0]] [y + souroundingTile [1]] = true;
					}
				}
			}
		}

		public HexagonTile getCurrentGroundType ()
		{
			return tiles[currentTileX][currentTileY];
		}

		/// <summary>
		/// For each neighbour that is in bounds, not yet checked and off the path, a coin flip
		/// either places a stop on a still-empty cell or marks the neighbour checked so it can
		/// never be blocked.
		/// </summary>
		void setRandomStopTiles (HexagonTile[][] tiles, int x, int y)
		{
			for (var i = 0; i < 6; i++) {
				var souroundingTile = getSouroundingTile (i, x);
				if (isTileChecked (x + souroundingTile [0], y + souroundingTile [1]) == false && isOnLine (x + souroundingTile [0], y + souroundingTile [1]) == false) {
					if (Main.math.random () >= 0.5) {
						if (getTile (tiles, x + souroundingTile [0], y + souroundingTile [1]) == null) {
							tiles [x + souroundingTile [0]] [y + souroundingTile [1]] = stopTile;
						}
					}
					else{
						setTileChecked (x + souroundingTile [0], y + souroundingTile [1]);
					}
				}
			}
		}

		void setTileChecked (int x, int y)
		{
			tilesChecked [x] [y] = true;
		}

		/// <summary>
		/// Out-of-range cells count as checked, which keeps setRandomStopTiles from writing outside
		/// the arrays.
		/// </summary>
		bool isTileChecked (int x, int y)
		{
			if (x < 0 || x >= numHorizontalTiles) {
				return true;
			}
			if (y < 0 || y >= numVerticalTiles) {
				return true;
			}
			return tilesChecked [x] [y];
		}

		/// <summary>
		/// Picks the neighbour table by the column's parity, since odd columns are drawn half a
		/// tile lower.
		/// </summary>
		int[] getSouroundingTile (int i, int x){
			if (x % 2 == 0) {
				return ringEven[i];
			}
			return ringOdd[i];
		}

		/// <summary>
		/// Works out the target cell from this frame's presses and moves only if noAdjacentTile
		/// allows it; it also sets the scroll target so the cursor's row sits at screen y 360.
		/// </summary>
		void updateCursor (InputHelper inputHelper)
		{
			int x = currentTileX;
			int y = currentTileY;
			// xBase1 is 0 on odd columns and -1 on even; xBase0 is 0 on even columns and -1 on
			// odd.
			int xBase1 = -1;
			if (x % 2 == 1) {
				xBase1 = 0;
			}
			int xBase0 = -1;
			if (x % 2 == 0) {
				xBase0 = 0;
			}
			// Left first tries the lower-left neighbour (from even x: (x-1, y)) and, if that
			// cannot be entered, switches to the upper-left one; the final check below decides
			// whether the move happens.
			if (inputHelper.buttonUnrepeat [InputHelper.LEFT]) {
				if (noAdjacentTile (x - 1, y - xBase0)) {
					x--;
					y = (y - xBase0) - 1;
				} else {
					x--;
					y -= xBase0;
				}
			} else if (inputHelper.buttonUnrepeat [InputHelper.RIGHT]) {
				if (noAdjacentTile (x + 1, y + xBase1)) {
					x++;
					y = y + xBase1 + 1;
				} else {
					x++;
					y += xBase1;
				}
			}
			// Up or down can add to a sideways move in the same frame.
			if (inputHelper.buttonUnrepeat [InputHelper.UP]) {
				y--;
			} else if (inputHelper.buttonUnrepeat [InputHelper.DOWN]) {
				y++;
			}
			if (noAdjacentTile (x, y) == false) {
				currentTileX = x;
				currentTileY = y;
			}
			// Uses the unscrolled Y, so translateToY is the scroll that puts this tile at 360.
			translateToY = 360 - (int)getYForTileWithoutTranslate (currentTileX, currentTileY, zoom, false);
		}
		
		/// <summary>
		/// True when the cell cannot be entered: it is a stop, it is off the board, or it is empty
		/// with no connecting neighbour. Cells already holding a non-end tile can always be
		/// entered.
		/// </summary>
		bool noAdjacentTile (int x, int y)
		{
			if (getTile (tiles, x, y) == stopTile) {
				return true;
			}
			if (x < 0 || x >= numHorizontalTiles) {
				return true;
			}
			if (y < 0 || y >= numVerticalTiles) {
				return true;
			}
			// xBase1 is -1 on even and 1 on odd columns, so together with (x±1, y) and (x, y±1)
			// these are the six neighbours in ringEven and ringOdd.
			if (tiles [x] [y] == null) {
				int xBase1 = -1;
				if (x % 2 == 1) {
					xBase1 = 1;
				}
				if (tilePresent (getTile (tiles, x + 1, y))) {
					return false;
				}
				if (tilePresent (getTile (tiles, x + 1, y + xBase1))) {
					return false;
				}
				if (tilePresent (getTile (tiles, x - 1, y))) {
					return false;
				}
				if (tilePresent (getTile (tiles, x - 1, y + xBase1))) {
					return false;
				}
				if (tilePresent (getTile (tiles, x, y + 1))) {
					return false;
				}
				if (tilePresent (getTile (tiles, x, y - 1))) {
					return false;
				}
				return true;
			} else if (tiles [x] [y] == endTile) {
				bool found = true;
				int xBase0 = -1;
				if (x % 2 == 1) {
					xBase0 = 1;
				}
				if (tilePresent (getTile (tiles, x + 1, y))) {
					found = false;
				}
				if (tilePresent (getTile (tiles, x + 1, y + xBase0))) {
					found = false;
				}
				if (tilePresent (getTile (tiles, x - 1, y))) {
					found = false;
				}
				if (tilePresent (getTile (tiles, x - 1, y + xBase0))) {
					found = false;
				}
				if (tilePresent (getTile (tiles, x, y + 1))) {
					found = false;
				}
				if (tilePresent (getTile (tiles, x, y - 1))) {
					found = false;
				}
				if (found == false) {
					endTileHaveBeenReached = true;
				}
				return found;
			}
			return false;
		}

		/// <summary>
		/// Whether a neighbour lets the cursor through: failed, empty and stop cells do not, and
		/// the end tile does only after it has been reached.
		/// </summary>
		bool tilePresent (HexagonTile tile)
		{
			if (tile == failedTile) {
				return false;
			}
			if (tile == endTile) {
				return endTileHaveBeenReached;
			}
			if (tile == null || tile == stopTile) {
				return false;
			}
			else {
				return true;
			}
		}
		
		void setTile (int x, int y, HexagonTile tile)
		{
			tiles [x] [y] = tile;
		}
		
		/// <summary>
		/// Range-checked read that returns null outside the grid; neighbour lookups rely on it at
		/// the board edges.
		/// </summary>
		HexagonTile getTile (HexagonTile[][] tiles, int x, int y)
		{
			if (x < 0 || x >= numHorizontalTiles) {
				return null;
			}
			if (y < 0 || y >= numVerticalTiles) {
				return null;
			}
			return tiles [x] [y];
		}

		/// <summary>
		/// Background at double scale, then the trail effect, then whatever the current board state
		/// draws.
		/// </summary>
		public void draw ()
		{
			boardBackground.draw (0, 0, 0, 255, 0, 0, 255, 255, 255, 2.0f, 2.0f);
			tailClusterEffect.draw ();
			currentBoardState.draw ();
		}

		/// <summary>
		/// Draws in layers: faint hidden tiles, shadows of played tiles, an empty-cell cursor
		/// shadow, played tiles plus the end tile, the marker, then the cursor, rays and HUD.
		/// </summary>
		public void drawNormalBoard(bool drawHudAndrays){
			for (var j = 0; j < numVerticalTiles; j++) {
				for (var i = 0; i < numHorizontalTiles; i++) {
					// Hidden tiles appear faintly only once revealed; stop cells are never drawn.
					if(generatedTiles[i][j] != stopTile && bkgVisibleTiles[i][j]){
						generatedTiles [i] [j].drawTransp (zoom, getXForTile (i, j, zoom, false), getYForTile (i, j, zoom, false));
					}
				}
			}
			// The shadow pass uses the shadow Y offset and is drawn before the tiles so they cover
			// it.
			for (var j = 0; j < numVerticalTiles; j++) {
				for (var i = 0; i < numHorizontalTiles; i++) {
					if (tiles [i] [j] != null && tiles[i][j] != stopTile) {
						tiles [i] [j].drawShadowed (zoom, getXForTile (i, j, zoom, true), getYForTile (i, j, zoom, true));
					}
				}
			}
			// A dim cursor shadow shows only over a cell that has not been played.
			if (tiles [currentTileX] [currentTileY] == null) {
				cursorImage.draw ((int)getXForTile (currentTileX, currentTileY, zoom, true), (int)getYForTile (currentTileX, currentTileY, zoom, true), 0, 80, 0, 0, 0, 0, 0, zoom);
			}
			for (var j = 0; j < numVerticalTiles; j++) {
				for (var i = 0; i < numHorizontalTiles; i++) {
					if (tiles [i] [j] != null && tiles[i][j] != stopTile) {
						tiles [i] [j].draw (zoom, getXForTile (i, j, zoom, false), getYForTile (i, j, zoom, false));
					}
					else if(generatedTiles [i] [j] == endTile){
						generatedTiles [i] [j].draw (zoom, getXForTile (i, j, zoom, false), getYForTile (i, j, zoom, false));
					}
				}
			}
			// While lifted, a faint marker shadow drops by (height-1)*85 pixels, about 21 at the
			// 1.25 peak. markerY is stored with translateY at zero (see reset and restartAll), so
			// the scroll is added here.
			if (markerHeight != 1) {
				markerImage.draw ((int)markerX + (int)(hexagon50Width * zoom), (int)markerY + (int)(hexagon50Height * zoom) + (int)((markerHeight - 1) * 85) + translateY, 0, 150, markerImage.getWidth () / 2, markerImage.getHeight () / 2, 0, 0, 0, zoom);
			}
			markerImage.draw ((int)markerX + (int)(hexagon50Width * zoom), (int)markerY + (int)(hexagon50Height * zoom) + translateY, 0, 255, markerImage.getWidth () / 2, markerImage.getHeight () / 2, 255, 255, 255, zoom*markerHeight);

			// During game over only the board, marker and game-over text are drawn.
			if (gameOverCounter > 0) {

				screenTexts.drawGameOver(menuMarker);

				return;
			}
			if (changingState == false) {
				cursorImage.draw ((int)getXForTile (currentTileX, currentTileY, zoom, false), (int)getYForTile (currentTileX, currentTileY, zoom, false), 0, cursorAlpha, 0, 0, 255, 255, 255, zoom);
				drawCursorTick ();
			}
			
			// Callers can pass false to draw the board without rays and HUD.
			if (!drawHudAndrays) {
				return;	
			}
			
			rayOfLightDraw ();
			screenTexts.drawBoardHud(life, menuMarker);
		}

		void rayOfLightDraw ()
		{
			for (int j = 0; j < numVerticalTiles; j++) {
				for (int i = 0; i < numHorizontalTiles; i++) {
					if (rayOfLightCounter [i] [j] > 0) {
						// Rays grow as they fade: at 255 the scale is zoom, and at 63 it is zoom *
						// (1 + 192/192) = 2 * zoom.
						float scale = zoom * (1 + (float)(255 - rayOfLightCounter[i][j]) / 192);
						float x = getXForTile (i, j, zoom, false);
						float y = getYForTile (i, j, zoom, false);
						whiteHexagon.draw ((int) x, (int) y, 0, rayOfLightCounter [i] [j], 0, 0, 255, 255, 255, zoom);
						// Three rays, pivoted at their base, point from the top centre and the two
						// lower corners, turned -120 and 120.
						rayOfLight.draw ((int) x + (int) (zoom * hexagon50Width), (int) y, 0, rayOfLightCounter [i] [j], rayOfLight.getWidth () >> 1, rayOfLight.getHeight () , 255, 255, 255, zoom, scale);
						rayOfLight.draw ((int) x + (int) (zoom * hexagon25Width) - 8, (int) y + (int) (zoom * hexagon75Height), -120, rayOfLightCounter [i] [j], rayOfLight.getWidth () >> 1, rayOfLight.getHeight () , 255, 255, 255, zoom, scale);
						rayOfLight.draw ((int) x + (int) (zoom * hexagon75Width) + 8, (int) y + (int) (zoom * hexagon75Height), 120, rayOfLightCounter [i] [j], rayOfLight.getWidth () >> 1, rayOfLight.getHeight () , 255, 255, 255, zoom, scale);
					}
				}
			}
		}
		/// <summary>
		/// Pivots at the image centre so the growing tick expands around the tile centre.
		/// </summary>
		void drawCursorTick(){
			cursorImage.draw ((int)(zoom * (cursorImage.getWidth () >> 1)) + (int)getXForTile (currentTileX, currentTileY, zoom, false), (int)(zoom * (cursorImage.getHeight () >> 1)) + (int)getYForTile (currentTileX, currentTileY, zoom, false), 0, cursorTickAlpha, cursorImage.getWidth () >> 1, cursorImage.getHeight () >> 1, 255, 255, 255, zoom*cursorTickScale);
		}
		
		/// <summary>
		/// Columns step by three quarters of a hex width so neighbours interlock, plus a 72-pixel
		/// margin; the shadow flag does not change X. For a 128-pixel width at zoom 0.5, column 3
		/// gives 3*96*0.5 + 72 = 216.
		/// </summary>
		float getXForTile (int x, int y, float zoom, bool shadowOffset)
		{
			float xx;
			if (shadowOffset) {
				xx = zoom * (x * (hexagon75Width));
			} else {
				xx = zoom * (x * (hexagon75Width));
			}
			return xx + 64 + 8;
		}

		/// <summary>
		/// Row times hex height, plus half a height on odd columns, plus the shadow offset if
		/// asked, then scaled and moved down 84 pixels. For a 112-pixel height at zoom 0.5, cell
		/// (1,2) gives (224+56)*0.5 + 84 = 224.
		/// </summary>
		float getYForTileWithoutTranslate (int x, int y, float zoom, bool shadowOffset)
		{
			float yy = (y * hexagonHeight);
			if (shadowOffset) {
				yy = ((yy + ((x % 2) * hexagon50Height) + shadowOffsetY) * zoom);
			} else {
				yy = ((yy + ((x % 2) * hexagon50Height)) * zoom);
			}
			return yy + 64 + 20;
		}
		
		/// <summary>
		/// Same as getYForTileWithoutTranslate with the current scroll added before the margin.
		/// </summary>
		float getYForTile (int x, int y, float zoom, bool shadowOffset)
		{
			float yy = (y * hexagonHeight);
			if (shadowOffset) {
				yy = translateY + ((yy + ((x % 2) * hexagon50Height) + shadowOffsetY) * zoom);
			} else {
				yy = translateY + ((yy + ((x % 2) * hexagon50Height)) * zoom);
			}
			return yy + 64 + 20;
		}
		
		/// <summary>
		/// Runs once the glide and fade finish, getting the board ready for the chosen tile's
		/// stage.
		/// </summary>
		public void reset ()
		{
			translateY = 0;
			// The old marker tile is saved before the marker moves, so hexagonFailed can send it
			// back.
			backupX = markerTileX;
			backupY = markerTileY;
			// Runs while currentTileX/Y still point at the chosen tile, so the difficulty matches
			// its distance to the end tile.
			changeDifficulty ();
			changingState = false;
			zoom = 0.5f;
			markerTileX = currentTileX;
			markerTileY = currentTileY;
			markerX = getXForTile (markerTileX, markerTileY, zoom, false);
			markerY = getYForTile (markerTileX, markerTileY, zoom, false);
			markerHeight = 1;
			// Records the progress values as they stood when this stage began.
			GameDifficultyParameters.experienceAtStartOfStage = GameDifficultyParameters.experience;
			GameDifficultyParameters.mainPowerAtStartOfStage = GameDifficultyParameters.mainPower;
			GameDifficultyParameters.mainPowerScaleAtStartOfStage = GameDifficultyParameters.mainPowerScale;
			GameDifficultyParameters.nextAtStartOfStage = GameDifficultyParameters.next;
			GameDifficultyParameters.energyAtStartOfStage = GameDifficultyParameters.energy;
			GameDifficultyParameters.energyMaxAtStartOfStage = GameDifficultyParameters.energyMax;
			GameDifficultyParameters.keyCardPresented = false;

		}
		
		/// <summary>
		/// Plays board or game-over music and clears the per-stage modifiers.
		/// </summary>
		public void init ()
		{
			if (gameOver == false) {
				boardMusic.play (0, 0, 50);
			} else {
				gameOverMusic.play (0, 0, 50);
			}
			// translateY is zeroed first because getYForTile adds it; the result puts the marker's
			// row at screen y 360.
			translateY = 0;
			translateY = 360 - (int)getYForTile (markerTileX, markerTileY, zoom,false);
			GameDifficultyParameters.bombAtDeath = false;
			GameDifficultyParameters.paralyzedEnemies = false;
			GameDifficultyParameters.onlyPinkBullets = false;
			GameDifficultyParameters.singleButtonStage = false;
			GameDifficultyParameters.droneType = GameDifficultyParameters.DRONE_NONE;
			GameDifficultyParameters.berzerk = false;
		}

		/// <summary>
		/// Sets stage difficulty from the on-screen distance between the chosen tile and the end
		/// tile, capped at 700: the closer the tile, the harder the stage.
		/// </summary>
		void changeDifficulty ()
		{
			float currentX = getXForTile (currentTileX, currentTileY, zoom, false);
			float currentY = getYForTile (currentTileX, currentTileY, zoom, false);
			float endTileX = getXForTile (endX, endY, zoom, false);
			float endTileY = getYForTile (endX, endY, zoom, false);
			float length = vector2D.vectorLen (endTileX, endTileY, currentX, currentY);
			if (length > 700) {
				length = 700;
			}
			GameDifficultyParameters.levelMaxLength = 10f;
			GameDifficultyParameters.clusterTimeDelay = 4;
			GameDifficultyParameters.numberOfHits = 1f;
			GameDifficultyParameters.numBullets = 1f;
			GameDifficultyParameters.bulletPatternEnd = 1f;
			GameDifficultyParameters.numberOfButtons = 2f; 
			GameDifficultyParameters.clusterType = 0;
			Popcorn.popcornShouldFire = false;
			// lenScore runs from 0 (700 or more away, base values) to 7 (under 100 away), and each
			// threshold adds to the last. A distance of 250 gives 5: max length 30, 2 bullets,
			// pattern end 2, cluster type 1, 3 buttons, delay 3, with popcorn firing.
			int lenScore = 7 - (int)(length / 100);
			if (lenScore > 0) {
				GameDifficultyParameters.levelMaxLength = 20f;
				GameDifficultyParameters.numBullets = 1.2f;
				GameDifficultyParameters.bulletPatternEnd = 1.2f;
				Popcorn.popcornShouldFire = true;
			}
			if (lenScore > 1) {
				GameDifficultyParameters.numBullets = 1.5f; 
				GameDifficultyParameters.bulletPatternEnd = 1.5f;
				GameDifficultyParameters.numberOfButtons = 3f; 
			}
			if (lenScore > 2) {
				GameDifficultyParameters.numBullets = 1.8f;
				GameDifficultyParameters.clusterTimeDelay = 3;
				GameDifficultyParameters.bulletPatternEnd = 1.8f;
			}
			if (lenScore > 3) {
				GameDifficultyParameters.clusterType = 1;
				GameDifficultyParameters.numBullets = 2; 
				GameDifficultyParameters.bulletPatternEnd = 2;
			}
			if (lenScore > 4) {
				GameDifficultyParameters.levelMaxLength = 30f;
			}
			if (lenScore > 5) {
				GameDifficultyParameters.numberOfButtons = 4f;
				GameDifficultyParameters.numBullets = 2.2f;
			}
		}

		/// <summary>
		/// Called when a stage is lost: the marker goes back to its previous tile and the cell
		/// becomes a failed tile, which can be chosen again but no longer connects neighbours.
		/// </summary>
		public void hexagonFailed ()
		{
			markerTileX = backupX;
			markerTileY = backupY;
			markerX = getXForTile (markerTileX, markerTileY, zoom, false);
			markerY = getYForTile (markerTileX, markerTileY, zoom, false);
			setTile (currentTileX, currentTileY, failedTile);
			// Game over starts only once lives drop below zero.
			if (GameDifficultyParameters.lives < 0) {
				gameOverCounter = GAMEOVER_TIME;
				gameOver = true;
			} 
		}

		public bool shouldReturnToTitle ()
		{
			return gameOver;
		}

		/// <summary>
		/// Starts a new board: it clears state, picks the key points, generates the world, then
		/// places the start and the key-ringed end tile.
		/// </summary>
		public void restartAll ()
		{
			translateY = 0;
			cardState.clear();
			currentBoardState = normalBoardState;
			changingState = false;
			endTileHaveBeenReached = false;
			gameOverCounter = 0;
			gameOver = false;
			// End column 16..18, start column 1..2, middle column 7..12, all three rows 1..6.
			// These must be set before generateWorld because isOnLine reads them.
			endX = numHorizontalTiles - 2 - (int)(Main.math.random () * 3);
			endY = (int)(Main.math.random () * (numVerticalTiles - 2)) + 1;
			currentTileX = (int)(Main.math.random () * 2) + 1;
			currentTileY = (int)(Main.math.random () * (numVerticalTiles - 2)) + 1;
			middleX = (int)(Main.math.random () * 6) + (numHorizontalTiles >> 1) - 3;
			middleY = (int)(Main.math.random () * (numVerticalTiles - 2)) + 1;
		    generateWorld();
			// Start is placed after generation, overwriting whatever was generated there, and set
			// in both layers so it is played and visible.
			tiles [currentTileX] [currentTileY] = startTile;
			bkgVisibleTiles [currentTileX] [currentTileY] = true;
			generatedTiles [currentTileX] [currentTileY] = startTile;
			generatedTiles [endX] [endY] = endTile;
			showStopHexagonsAndMakeSouroundingVisible (false, currentTileX, currentTileY);
			// The end tile's whole ring becomes key tiles, so the end can be reached only after
			// unlock opens one of them.
			showStopHexagonsAndMakeSouroundingVisible (true, endX, endY);
			markerTileX = currentTileX;
			markerTileY = currentTileY;
			backupX = markerTileX;
			backupY = markerTileY;
			markerX = getXForTile (markerTileX, markerTileY, zoom, false);
			markerY = getYForTile (markerTileX, markerTileY, zoom, false);
		}

		/// <summary>
		/// Switches back from the card view; does nothing in normal state.
		/// </summary>
		public void changeBoardState(){
			if (currentBoardState == cardState) {
				currentBoardState = normalBoardState;
			} 
		}
	}
}
