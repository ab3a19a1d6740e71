/*
 * Builds and plays a spawn schedule for the railway stage from two text tables: a normal one, and
 * a heavy one chosen by difficulty. generateLevel rolls a list of clusters, each with a start
 * slot, a fixed spawn point, a cluster id and a button index. parseAndCreateAdder then expands
 * every cluster into entries of the shared AdderInit grid, one entry per matching enemy line in
 * the table. At play time update spawns every filled entry of one slot, and timeToUpdate holds
 * back the next slot until the last spawned enemy sets okToAddnextEnemy, or uses a fixed tick
 * interval when no enemy is tracked.
 */
using System;

namespace com.welsavio.engine.game.objecthandling.adder
{
    public class RailWayObjectAdder : ObjectAdderI
    {
        AdderInit[][] adderInits;
        int levelSize;
        /// <summary>
        /// The table in use, either clusters or clustersHeavy, indexed [column][line].
        /// </summary>
        String[][] currentClusterType;
        String[][] clusters;
        String[][] clustersHeavy;
        int[][] level;
        /// <summary>
        /// Entries used per slot; the shared grid offers 10, and only the first 8 are filled or
        /// read.
        /// </summary>
        int concurrent = 8;
        int maxCurrentClusterNumber;
        int maxClusterNumber;
        int maxClusterNumberHeavy;
        com.welsavio.engine.adapters.ParserAdapter parser;
        GameObjectCollection gameObjectCollection;
        ScriptCollection scriptCollection;
        /// <summary>
        /// The last enemy spawned; while it is set, its okToAddnextEnemy flag paces the schedule.
        /// </summary>
        GameObjectVariables lastEnemyAdded;
        public RailWayObjectAdder(AdderInit[][] adderInits, String levelNumber, com.welsavio.engine.adapters.ResourceAdapter resourceAdapter, com.welsavio.engine.adapters.ParserAdapter parser, GameObjectCollection gameObjectCollection, ScriptCollection scriptCollection)
        {
            this.parser = parser;
            this.gameObjectCollection = gameObjectCollection;
            this.scriptCollection = scriptCollection;
            this.adderInits = adderInits;
            this.clusters = resourceAdapter.loadTextDataFileAsString(Main.resdir + "/adder/clusters" + levelNumber + ".txt");
            this.clustersHeavy = resourceAdapter.loadTextDataFileAsString(Main.resdir + "/adder/clusters" + levelNumber + "b.txt");
            // The cluster id on the last line is taken as the highest id, so the lines must be
            // sorted ascending; with ids 0..7 this gives 8 choices.
            this.maxClusterNumber = 1 + parser.toInteger(clusters[0][clusters[0].Length - 1], 10);
            this.maxClusterNumberHeavy = 1 + parser.toInteger(clustersHeavy[0][clustersHeavy[0].Length - 1], 10);
            // Starts with the normal table's count until generateLevel picks a table.
            this.maxCurrentClusterNumber = maxClusterNumber;
        }
        public void generateBossLevel()
        {

        }

        public void generateLevel()
        {
            this.levelSize = 10;
            this.currentClusterType = clusters;
            maxCurrentClusterNumber = maxClusterNumber;
            if (GameDifficultyParameters.clusterType == 1)
            {
                this.currentClusterType = this.clustersHeavy;
                maxCurrentClusterNumber = maxClusterNumberHeavy;
            }
            // Number of clusters: 10 plus a random share of levelMaxLength.
            this.levelSize = 10 + (int)(Main.math.random() * GameDifficultyParameters.levelMaxLength);
            // Rows of the rolled schedule: start slot, spawn x, spawn y, cluster id and button
            // index.
            this.level = new int[5][];
            this.level[0] = new int[levelSize];
            this.level[1] = new int[levelSize];
            this.level[2] = new int[levelSize];
            this.level[3] = new int[levelSize];
            this.level[4] = new int[levelSize];
            int lastRandom = -1;
            int curRandom = -1;
            for (int i = 0; i < this.levelSize; i++)
            {
                // Clusters start at evenly spaced slots; with a delay of 30 they begin at 30, 60,
                // 90 and so on.
                this.level[0][i] = (i + 1) * GameDifficultyParameters.clusterTimeDelay;
                this.level[1][i] = 1400;
                this.level[2][i] = 360;
                // Rerolls until the id differs from the previous cluster's, so neighbouring
                // clusters never repeat; the loop can only end if the table holds at least two
                // ids.
                while (true)
                {
                    int rand = (int)(this.maxCurrentClusterNumber * Main.math.random());
                    curRandom = rand;
                    if (rand != lastRandom)
                    {
                        break;
                    }
                }
                this.level[3][i] = curRandom;
                this.level[4][i] = (int)(Main.math.random() * GameDifficultyParameters.numberOfButtons);
                lastRandom = level[3][i];
            }
            parseAndCreateAdder();
        }

        private void parseAndCreateAdder()
        {
            int maxClusterTime = 0;
            // Slots run up to the last cluster's start plus 20, so 12 clusters spaced 30 apart
            // give 360 + 20 = 380 slots. Anything over 500 is cut down to the grid's size.
            maxClusterTime = level[0][level[0].Length - 1];
            levelSize = maxClusterTime + 20;
            if (levelSize > 500)
            {
                levelSize = 500;
            }
            // Empties the slots this level will use, since the grid still holds the previous
            // level's entries.
            for (int cluster = 0; cluster < levelSize; cluster++)
            {
                for (int i = 0; i < concurrent; i++)
                {
                    adderInits[cluster][i].clear();
                }
            }
            lastEnemyAdded = null;
            // One scratch init is filled for each enemy and then copied into the grid by addInit.
            AdderInit aInit = new AdderInit();
            for (int i = 0; i < level[0].Length; i++)
            {
                int time = level[0][i];
                int lx = level[1][i];
                int ly = level[2][i];
                int clusterType = level[3][i];
                // Each line of the cluster file is one enemy. Lines whose column-0 id matches
                // belong to this cluster, with column 1 as the slot offset, columns 2-3 as the
                // position offset, and columns 4-5 as the object and script names.
                for (int j = 0; j < currentClusterType[0].Length; j++)
                {
                    if (clusterType == parser.toInteger(currentClusterType[0][j], 10))
                    {
                        int clusterStart = parser.toInteger(currentClusterType[1][j], 10);

                        aInit.variables.x = lx + parser.toInteger(currentClusterType[2][j], 10);
                        aInit.variables.y = ly + parser.toInteger(currentClusterType[3][j], 10);

                        aInit.variables.gameObject = gameObjectCollection.getObjectByName(currentClusterType[4][j]);
                        aInit.variables.script = scriptCollection.getScriptByName(currentClusterType[5][j]);
                        // Every enemy in a cluster shares the button rolled for that cluster.
                        aInit.variables.button = gameObjectCollection.getButtonById(level[4][i]);

                        // Each enemy lands in the slot at its cluster's start plus its own offset.
                        addInit(time + clusterStart, aInit);

                    }

                }


            }
        }

        /// <summary>
        /// Copies init into the first empty entry of the slot; if all eight entries are taken, the
        /// enemy is dropped.
        /// </summary>
        private void addInit(int clusterNumber, AdderInit init)
        {
            for (int i = 0; i < concurrent; i++)
            {
                if (adderInits[clusterNumber][i].variables.gameObject == null)
                {
                    adderInits[clusterNumber][i].copy(init);
                    return;
                }
            }
        }

        public void generateSuperStage()
        {

        }

        public bool isSuperStage()
        {
            return false;
        }

        public bool update(int clusterNumber, GameObjectManager gameObjectManager)
        {
            // Past the last slot the level counts as finished, and clearing the tracked enemy
            // sends timeToUpdate back to fixed-interval pacing.
            if (clusterNumber >= levelSize)
            {
                lastEnemyAdded = null;
                return true;
            }
            for (int i = 0; i < concurrent; i++)
            {
                if (adderInits[clusterNumber][i].variables.gameObject != null)
                {
                    // Entries are spawned in order, so the last filled one becomes the tracked
                    // enemy; entries stay filled after spawning.
                    int adressId = adderInits[clusterNumber][i].create(gameObjectManager);
                    lastEnemyAdded = gameObjectManager.getEnemyVariables(adressId);
                }
            }
            return false;
        }

        public bool timeToUpdate(int currentTimer, GameObjectManager gameObjectManager)
        {
            if (lastEnemyAdded == null)
            {
                // With no tracked enemy, a slot runs every TIME_DELAY ticks.
                return currentTimer % StandardObjectAdder.TIME_DELAY == 0;
            }
            else
            {
                // If the tracked enemy has been removed, it no longer holds the next one back.
                if (lastEnemyAdded.gameObject == null)
                {
                    return true;
                }
                return lastEnemyAdded.okToAddnextEnemy;
            }
        }

        public void setMaxLevelSize(int max)
        {

        }

        /// <summary>
        /// True during the last 20 slots, the tail parseAndCreateAdder adds after the final
        /// cluster; with 380 slots this holds from slot 361 on.
        /// </summary>
        public bool timeForGoalSign(int clusterNumber)
        {
            return (clusterNumber > levelSize - 20);
        }
    }
}
