/*
 * Builds a level as a list of timed enemy clusters and turns it into a table of spawn slots that
 * is replayed as the game clock advances. One of the generate methods fills level with cluster
 * choices. parseAndCreateAdder then expands each choice into the matching lines of a cluster file
 * and writes them into adderInits. That table is indexed by time step, with up to concurrent slots
 * per step. update is called with successive step numbers to create the stored objects, and
 * reports the end of the level once the step reaches levelSize.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.adder
{
	/**
	 * adder that produce new enemies
	 * */
	public class StandardObjectAdder : ObjectAdderI {
		/// <summary>
		/// Ticks between steps; timeToUpdate is true on every 20th tick.
		/// </summary>
		public static int TIME_DELAY = 20;
				
		private int maxLevelSize = 99999;
		/// <summary>
		/// Slots per time step; each row of adderInits must have at least this many entries.
		/// </summary>
		private int concurrent = 10;
		private AdderInit[][] adderInits;
		private int levelSize;
		private string[][] currentClusterType;
		private string[][] clusters;
		private string[][] clustersHeavy;
		private string[][] clustersBoss;
		private int[][] level;
		private com.welsavio.engine.adapters.ParserAdapter parser;
		private GameObjectCollection gameObjectCollection;
		private ScriptCollection scriptCollection;
		private int maxCurrentClusterNumber;
		private int maxClusterNumber;
		private int maxClusterNumberHeavy;
		private int maxClusterNumberBoss;
		private bool superStage;
		
		public StandardObjectAdder(AdderInit[][] adderInits,
				string levelNumber, com.welsavio.engine.adapters.ResourceAdapter resourceAdapter,
				ParserAdapter parser, GameObjectCollection gameObjectCollection,
				ScriptCollection scriptCollection) {
			this.parser = parser;
			this.gameObjectCollection = gameObjectCollection;
			this.scriptCollection = scriptCollection;
			// Each cluster file line is one enemy, in six columns: cluster id, time offset, x
			// offset, y offset, object name and script name.
			clusters = resourceAdapter
					.loadTextDataFileAsString(Main.resdir + "/adder/clusters"
							+ levelNumber + ".txt");
			// The heavy and boss files share that layout; every loaded array is indexed
			// [column][line], so [0] holds each line's id.
			clustersHeavy = resourceAdapter
					.loadTextDataFileAsString(Main.resdir + "/adder/clusters"
							+ levelNumber + "b.txt");
			clustersBoss = resourceAdapter
					.loadTextDataFileAsString(Main.resdir + "/adder/clusters"
							+ levelNumber + "boss.txt");
			// The id on the last line is taken as the highest cluster id, so the files must keep
			// ids sorted ascending.
			maxClusterNumber = 1 + parser.toInteger(clusters[0][clusters[0].Length - 1], 10);
			maxClusterNumberHeavy = 1 + parser.toInteger(clustersHeavy[0][clustersHeavy[0].Length - 1], 10);
			maxClusterNumberBoss = 1 + parser.toInteger(clustersBoss[0][clustersBoss[0].Length - 1], 10);
			// Adding 1 turns the last id into a count, so random choices run from 0 up to that id.
			maxCurrentClusterNumber = maxClusterNumber;
			this.adderInits = adderInits;
		}

		/// <summary>
		/// A single cluster 0 from the normal file at the first step; superStage also suppresses
		/// the goal sign.
		/// </summary>
		public void generateSuperStage() {
			superStage = true;
			currentClusterType = clusters;
			maxCurrentClusterNumber = maxClusterNumber;
			levelSize = 1;
			level = new int[5][];
			level[0] = new int[levelSize]; // cluster timer
			level[1] = new int[levelSize]; // x place
			level[2] = new int[levelSize]; // y place
			level[3] = new int[levelSize]; // cluster type
			level[4] = new int[levelSize]; // button type
			int j = 0;
			level[0][j] = (j + 1) * GameDifficultyParameters.clusterTimeDelay;
			level[1][j] = 1400;
			level[2][j] = 360;
			level[3][j] = 0;
			level[4][j] = (int) (Main.math.random() * GameDifficultyParameters.numberOfButtons);
			parseAndCreateAdder();
		}
		
		/// <summary>
		/// A single cluster 0 taken from the boss file.
		/// </summary>
		public void generateBossLevel() {
			superStage = false;
			currentClusterType = clustersBoss;
			maxCurrentClusterNumber = maxClusterNumberBoss;
			levelSize = 1;
			level = new int[5][];
			level[0] = new int[levelSize]; // cluster timer
			level[1] = new int[levelSize]; // x place
			level[2] = new int[levelSize]; // y place
			level[3] = new int[levelSize]; // cluster type
			level[4] = new int[levelSize]; // button type
			int j = 0;
			level[0][j] = (j + 1) * GameDifficultyParameters.clusterTimeDelay;
			level[1][j] = 1400;
			level[2][j] = 360;
			level[3][j] = 0;
			level[4][j] = (int) (Main.math.random() * GameDifficultyParameters.numberOfButtons);
			parseAndCreateAdder();
		}
		
		public void generateLevel() {
			superStage = false;
			currentClusterType = clusters;
			maxCurrentClusterNumber = maxClusterNumber;
			// clusterType 1 swaps in the heavy file and its id count.
			if (GameDifficultyParameters.clusterType == 1) {
				currentClusterType = clustersHeavy;
				maxCurrentClusterNumber = maxClusterNumberHeavy;
			}
				
			// Here levelSize counts clusters and is capped by setMaxLevelSize; parseAndCreateAdder
			// later reuses the field for time steps.
			levelSize = 35 + (int) (Main.math.random() * GameDifficultyParameters.levelMaxLength);
			if (levelSize > maxLevelSize) {
				levelSize = maxLevelSize;
			}
			level = new int[5][];
			level[0] = new int[levelSize]; // cluster timer
			level[1] = new int[levelSize]; // x place
			level[2] = new int[levelSize]; // y place
			level[3] = new int[levelSize]; // cluster type
			level[4] = new int[levelSize]; // button type
			int old = -1;
			int option = -1;
			for (int i = 0; i < levelSize; i++) {
				// Clusters start one clusterTimeDelay apart, all at the same base point 1400, 360.
				level[0][i] = (i + 1) * GameDifficultyParameters.clusterTimeDelay;
				level[1][i] = 1400;
				level[2][i] = 360;
				if (i < 3) { // first 3 clusters are empty and just for help display
					option = 0;
				} else {
					do { // dont produce same cluster as last
						option = (int) (maxCurrentClusterNumber * Main.math.random());
					} while (option == old);
				}
				level[3][i] = option;
				level[4][i] = (int) (Main.math.random() * GameDifficultyParameters.numberOfButtons);
				old = level[3][i];
			}
			parseAndCreateAdder();
		}

		/// <summary>
		/// levelSize becomes the last cluster's start plus 20 steps of slack, capped at 500: 40
		/// clusters with delay 10 end at 400, giving 420. Only those rows are cleared, and
		/// adderInits also needs a row for every clusterTimer + time offset.
		/// </summary>
		private void parseAndCreateAdder() {
			int cEnd = 0;
			cEnd = level[0][level[0].Length - 1];
			levelSize = cEnd + 20;
			if (levelSize > 500) {
				levelSize = 500;
			}
			for (int i = 0; i < levelSize; i++) {
				for (int j = 0; j < concurrent; j++) {
					adderInits[i][j].clear();
				}
			}
			// One scratch AdderInit is refilled for every matching line and passed to addInit,
			// which calls copy on a free slot.
			AdderInit init = new AdderInit();		
			for (int i = 0; i < level[0].Length; i++) {
				int clusterTimer = level[0][i];
				int x = level[1][i];
				int y = level[2][i];
				int type = level[3][i];
				// Every line whose id matches the chosen type is added, so one cluster can spawn
				// several enemies at different time offsets.
				for (int j = 0; j < currentClusterType[0].Length; j++) {
					if (type == parser.toInteger(currentClusterType[0][j], 10)) {
						int time = parser.toInteger(currentClusterType[1][j], 10);
						init.variables.x = x + parser.toInteger(currentClusterType[2][j], 10);
						init.variables.y = y + parser.toInteger(currentClusterType[3][j], 10);
						init.variables.gameObject = gameObjectCollection.getObjectByName(currentClusterType[4][j]);
						init.variables.script = scriptCollection.getScriptByName(currentClusterType[5][j]);
						// The button comes from the cluster choice, so all enemies of one cluster
						// share it.
						init.variables.button = gameObjectCollection.getButtonById(level[4][i]);
						addInit(clusterTimer + time, init);
					}
				}
			}
		}

		/// <summary>
		/// Takes the first slot with no gameObject; when all concurrent slots at that step are
		/// taken, the entry is dropped.
		/// </summary>
		private void addInit(int clusterNumber, AdderInit init) {
			for (int i = 0; i < concurrent; i++) {
				if (adderInits[clusterNumber][i].variables.gameObject == null) {
					adderInits[clusterNumber][i].copy(init);
					return;
				}
			}
		}

		/// <summary>
		/// Slots are not cleared after creating, so calling again with the same step creates the
		/// same objects again.
		/// </summary>
		public bool update(int clusterNumber, GameObjectManager gameObjectManager) {
			if (clusterNumber >= levelSize) {
				return true;
			}
			for (int i = 0; i < concurrent; i++) {
				if (adderInits[clusterNumber][i].variables.gameObject != null) {
					adderInits[clusterNumber][i]
							.create(gameObjectManager);
				}
			}
			return false;
		}

		/// <summary>
		/// True during the last 30 steps, for example above 390 when levelSize is 420, and never in
		/// a super stage.
		/// </summary>
		public bool timeForGoalSign(int clusterNumber) {
			return clusterNumber > (levelSize - 30) && !superStage;
		}

		public bool isSuperStage() {
			return superStage;
		}

		/// <summary>
		/// Depends only on the timer; gameObjectManager is not read.
		/// </summary>
		public bool timeToUpdate(int currentTimer,
				GameObjectManager gameObjectManager) {
			return currentTimer % StandardObjectAdder.TIME_DELAY == 0;
		}

		/// <summary>
		/// Takes effect at the next generateLevel.
		/// </summary>
		public void setMaxLevelSize(int max) {
			maxLevelSize = max;		
		}
	}
}
