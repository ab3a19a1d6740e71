using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.objecthandling.adder
{
	/// <summary> Main mission level generator. The adder adds enemies.</summary>
	public class HiWayObjectAdder : ObjectAdderI
	{
		/// <summary> Maximuim number of concurrent enemy adds for a cluster</summary>
		private int concurrent = 8;
		/** The adder data structure*/
		private AdderInit[][] adderInits;
		/// <summary> Time delay between two updates if no tempo</summary>
		private static int TIME_DELAY = 20;
		/// <summary> Upper limit for the level size</summary>
		private const int MAX_LEVEL_SIZE = 500;
		/// <summary> Number of different clusters in the current level</summary>
		private int levelSize;
		/// <summary> Cluster descriptions for the current level</summary>
		private int[][] level;
		private string[][] currentClusterType;
		private string[][] clusters;
		private string[][] clustersHeavy;
		/// <summary> The maximum number of clusters in the current cluster type</summary>
		private int maxCurrentClusterNumber;
		private int maxClusterNumber;
		private int maxClusterNumberHeavy;
		/// <summary> Parser utility</summary>
		private ParserAdapter parser;
		/// <summary> Game object collection to choose objects from</summary>
		private GameObjectCollection gameObjectCollection;
		/// <summary> Scripts to move things</summary>
		private ScriptCollection scriptCollection;
		private GameObjectVariables lastEnemyAdded;

		public HiWayObjectAdder(AdderInit[][] adderInits, string levelNumber, ResourceAdapter resourceAdapter, ParserAdapter parser, GameObjectCollection gameObjectCollection, ScriptCollection scriptCollection)
		{
			this.parser = parser;
			this.gameObjectCollection = gameObjectCollection;
			this.scriptCollection = scriptCollection;
			this.adderInits = adderInits;

			clusters = resourceAdapter.loadTextDataFileAsString(Main.resdir + "/adder/clusters" + levelNumber + ".txt");
			clustersHeavy = resourceAdapter.loadTextDataFileAsString(Main.resdir + "/adder/clusters" + levelNumber + "b.txt");

			// Cluster numbers run from 0 up to the last entry of the first column, so the last id
			// plus 1 is the count of clusters.
			maxClusterNumber = 1 + parser.toInteger(clusters[0][clusters[0].Length - 1], 10);
			maxClusterNumberHeavy = 1 + parser.toInteger(clustersHeavy[0][clustersHeavy[0].Length - 1], 10);

			maxCurrentClusterNumber = maxClusterNumber;
		}

		
		/// <summary> {@inheritDoc}</summary>
		public virtual void  generateBossLevel()
		{
		}

		/// <summary> {@inheritDoc}</summary>
		public virtual void  generateLevel()
		{
			currentClusterType = clusters;
			maxCurrentClusterNumber = maxClusterNumber;
			if (GameDifficultyParameters.clusterType == 1)
			{
				currentClusterType = clustersHeavy;
				maxCurrentClusterNumber = maxClusterNumberHeavy;
			}

			levelSize = 1;
			level = new int[5][];
			level[0] = new int[levelSize];
			level[1] = new int[levelSize];
			level[2] = new int[levelSize];
			level[3] = new int[levelSize];
			level[4] = new int[levelSize];

			// Picks one random cluster id in 0 to max-1.
			int clusterNumber = (int)(maxCurrentClusterNumber * Main.math.random());

			int i = 0;
			// A single placement at time clusterTimeDelay, at x 1400 and y 360.
			level[0][i] = (i + 1) * GameDifficultyParameters.clusterTimeDelay;
			level[1][i] = 1400;
            level[2][i] = 360;
            level[3][i] = clusterNumber;
			// Picks a random button in 0 to numberOfButtons-1 for all enemies of this cluster.
			level[4][i] = (int)(Main.math.random() * GameDifficultyParameters.numberOfButtons);

			parseAndCreateAdder();
		}

		/// <summary> Parses a String command language and creates inits</summary>
		private void  parseAndCreateAdder()
		{
			int size = 0;
			// The last placement time plus 20 slots makes room for the per-enemy delays, capped at
			// MAX_LEVEL_SIZE; adderInits must have at least that many rows.
			size = level[0][level[0].Length - 1];
			levelSize = size + 20;
			if (levelSize > MAX_LEVEL_SIZE)
			{
				levelSize = MAX_LEVEL_SIZE;
			}

			// Every slot in use is cleared before it is refilled, so no old enemies are carried
			// over.
			for (int cluster = 0; cluster < levelSize; cluster++)
			{
				for (int i = 0; i < concurrent; i++)
				{
					adderInits[cluster][i].clear();
				}
			}
			lastEnemyAdded = null;
			// One scratch init is reused for every row; addInit copies it into a slot.
			AdderInit adderInit = new AdderInit();
			for (int i = 0; i < level[0].Length; i++)
			{
				int time = level[0][i];
				int xx = level[1][i];
				int yy = level[2][i];
				int clusterNumber = level[3][i];
				// Line j describes one enemy: column 0 cluster id, column 1 delay, columns 2 and 3
				// x and y offsets, column 4 object name, column 5 script name.
				for (int j = 0; j < currentClusterType[0].Length; j++)
				{
					if (clusterNumber == parser.toInteger(currentClusterType[0][j], 10))
					{
						int delay = parser.toInteger(currentClusterType[1][j], 10);
						adderInit.variables.x = xx + parser.toInteger(currentClusterType[2][j], 10);
						adderInit.variables.y = yy + parser.toInteger(currentClusterType[3][j], 10);
						adderInit.variables.gameObject = gameObjectCollection.getObjectByName(currentClusterType[4][j]);
						adderInit.variables.script = scriptCollection.getScriptByName(currentClusterType[5][j]);
						adderInit.variables.button = gameObjectCollection.getButtonById(level[4][i]);

						// The slot index is the time plus the delay; for example time 40 and delay
						// 5 gives slot 45.
						addInit(time + delay, adderInit);
					}
				}
			}
		}

		/// <summary> Add an init element</summary>
		/// <param name="clusterNumber">the cluster number
		/// </param>
		/// <param name="init">        the init value object
		/// 
		/// </param>
		private void  addInit(int clusterNumber, AdderInit init)
		{
			// Fills the first free slot, where gameObject is null; when all 8 are taken the enemy
			// is left out without notice.
			for (int i = 0; i < concurrent; i++)
			{
				if (adderInits[clusterNumber][i].variables.gameObject == null)
				{
					adderInits[clusterNumber][i].copy(init);
					return ;
				}
			}
		}

		/// <summary> {@inheritDoc}</summary>
		public virtual void  generateSuperStage()
		{
		}

		/// <summary> {@inheritDoc}</summary>
		public virtual bool isSuperStage()
		{
			return false;
		}

		/// <summary> {@inheritDoc}</summary>
		public virtual bool update(int clusterNumber, GameObjectManager gameObjectManager)
		{
			// Returns true once the cluster index passes the end of the level.
			if (clusterNumber >= levelSize)
			{
				return true;
			}
			for (int i = 0; i < concurrent; i++)
			{
				if (adderInits[clusterNumber][i].variables.gameObject != null)
				{
					adderInits[clusterNumber][i].create(gameObjectManager);
				}
			}
			return false;
		}

		/// <summary> Calculates whether it's time to update given a timer and the delay</summary>
		/// <param name="currentTimer">the current timer
		/// </param>
		/// <param name="gameObjectManager">Reference to the game object manager
		/// </param>
		/// <returns>
		/// <code>true</code> if it's time to update objects on the screen,
		/// <code>false</code> otherwise
		/// 
		/// </returns>
		public virtual bool timeToUpdate(int currentTimer, GameObjectManager gameObjectManager)
		{
			// A cluster is processed once every 20 timer ticks.
			return (currentTimer % TIME_DELAY == 0);
		}

		/// <summary> {@inheritDoc}</summary>
		public virtual void  setMaxLevelSize(int max)
		{

		}

		/// <summary> {@inheritDoc}</summary>
		public virtual bool timeForGoalSign(int clusterNumber)
		{
			return false;
		}
	}
}
