/*
 * Holds one object adder per stage and drives whichever one is current, one cluster slot at a
 * time. reset picks the adder from the shmup's current background and has it build a normal or
 * boss schedule, and generateSuperStage does the same with level0. update is called every tick: it
 * asks the current adder whether the next slot may run, has it spawn that slot, and reports true
 * once the adder says the level is over. All eleven adders share one 500x10 AdderInit grid, so
 * generating a schedule for one adder overwrites whatever the previous adder left there.
 */
namespace com.welsavio.engine.game.objecthandling.adder
{
    public class Levels
    {
        private ObjectAdderI level0;
        private ObjectAdderI level1;
        private ObjectAdderI level2;
        private ObjectAdderI level3;
        private ObjectAdderI level4;
        private ObjectAdderI level5;
        private ObjectAdderI level6;
        private ObjectAdderI level7;
        private ObjectAdderI level8;
        private ObjectAdderI level9;
        private ObjectAdderI level10;
        /// <summary>
        /// The adder whose schedule update runs; it starts as level0.
        /// </summary>
        private ObjectAdderI currentLevel;
        /// <summary>
        /// Index of the next cluster slot to spawn; negative values are lead-in before slot 0.
        /// </summary>
        private int currentClusterPos;
        /// <summary>
        /// Tick counter passed to timeToUpdate; it grows by one on each update call that does not
        /// end the level.
        /// </summary>
        private int currentTimer;
        private com.welsavio.engine.adapters.ResourceAdapter resourceAdapter;
        private bool goalSignActive;
        public Levels(com.welsavio.engine.adapters.ResourceAdapter resourceAdapter, com.welsavio.engine.adapters.ParserAdapter parserAdapter, GameObjectCollection objectCollection, ScriptCollection scriptCollection)
        {
            this.resourceAdapter = resourceAdapter;
            this.createLevels(resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.currentClusterPos = 0;
            this.currentTimer = 0;
            this.currentLevel = this.level0;
        }
        public void createLevels(com.welsavio.engine.adapters.ResourceAdapter resourceAdapter, com.welsavio.engine.adapters.ParserAdapter parserAdapter, GameObjectCollection objectCollection, ScriptCollection scriptCollection)
        {
            // One shared grid with 500 cluster slots, each with room for 10 spawn entries.
            AdderInit[][] inits = new AdderInit[500][];
            for (int i = 0; i < 500; i++)
            {
                inits[i] = new AdderInit[10];
                for (int j = 0; j < 10; j++)
                {
                    inits[i][j] = new AdderInit();
                }
            }
            this.level0 = new StandardObjectAdder(inits, "0", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level1 = new StandardObjectAdder(inits, "1", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level2 = new StandardObjectAdder(inits, "2", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level3 = new StandardObjectAdder(inits, "3", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level4 = new StandardObjectAdder(inits, "4", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level5 = new StandardObjectAdder(inits, "5", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level6 = new RailWayObjectAdder(inits, "6", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level7 = new HiWayObjectAdder(inits, "7", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level8 = new StandardObjectAdder(inits, "8", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            this.level9 = new StandardObjectAdder(inits, "9", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
            // Only level9 gets a size cap, passed as 10.
            this.level9.setMaxLevelSize(10);
            this.level10 = new StandardObjectAdder(inits, "10", resourceAdapter, parserAdapter, objectCollection, scriptCollection);
        }
        public bool update(GameObjectManager gameObjectManager)
        {
            this.currentTimer++;
            bool result;
            if (this.currentLevel.timeToUpdate(this.currentTimer, gameObjectManager))
            {
                // While the position is negative the adder is not asked to spawn and the slot
                // counter just climbs, so after reset's -10 it takes ten passing ticks to reach
                // slot 0.
                if (this.currentClusterPos >= 0 && this.currentLevel.update(this.currentClusterPos, gameObjectManager))
                {
                    // Undoes this tick's increment, so once the level is finished the timer stands
                    // still. The slot is not advanced either, so every later call also returns
                    // true.
                    this.currentTimer--;
                    result = true;
                    return result;
                }
                this.currentClusterPos++;
            }
            result = false;
            return result;
        }
        public void reset(com.welsavio.engine.game.shmup.Shmup shmup, bool isBoss)
        {
            this.currentClusterPos = -10;
            // The checks run in sequence; a background that matches none of them keeps the adder
            // chosen before.
            if (shmup.currentBackground == shmup.forest)
            {
                this.currentLevel = this.level1;
            }
            if (shmup.currentBackground == shmup.lake)
            {
                this.currentLevel = this.level2;
            }
            if (shmup.currentBackground == shmup.beach)
            {
                this.currentLevel = this.level3;
            }
            if (shmup.currentBackground == shmup.construct)
            {
                this.currentLevel = this.level4;
            }
            if (shmup.currentBackground == shmup.mountain)
            {
                this.currentLevel = this.level5;
            }
            if (shmup.currentBackground == shmup.railway)
            {
                this.currentLevel = this.level6;
            }
            if (shmup.currentBackground == shmup.hiway)
            {
                this.currentLevel = this.level7;
            }
            if (shmup.currentBackground == shmup.blend)
            {
                this.currentLevel = this.level8;
            }
            if (shmup.currentBackground == shmup.crossing)
            {
                this.currentLevel = this.level9;
            }
            if (shmup.currentBackground == shmup.superSpace)
            {
                this.currentLevel = this.level10;
            }
            // level10 always builds a boss schedule, whatever isBoss says.
            if (currentLevel == level10)
            {
                currentLevel.generateBossLevel();
            }
            else if (isBoss)
            {
                currentLevel.generateBossLevel();
            }
            else
            {
                currentLevel.generateLevel();
            }
            // Asks the resource adapter to free memory once the new schedule is built.
            resourceAdapter.garbageCollect();
        }
        public void generateSuperStage()
        {
            this.currentClusterPos = -10;
            this.currentLevel = this.level0;
            this.currentLevel.generateSuperStage();
        }
        public bool isSuperStage()
        {
            return this.currentLevel.isSuperStage();
        }
        public bool isFinalStage()
        {
            return this.currentLevel == this.level10;
        }
        /// <summary>
        /// Passes the raw slot position, which may still be negative during the lead-in.
        /// </summary>
        public bool isTimeForGoalSign()
        {
            return this.currentLevel.timeForGoalSign(this.currentClusterPos);
        }
    }
}
