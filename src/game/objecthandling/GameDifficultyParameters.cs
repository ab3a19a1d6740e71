/*
 * Keeps game-wide state as static fields, so every game object reads and writes the same values:
 * lives, energy, experience and power progression, copies of those values taken at the start of a
 * stage, difficulty tuning numbers, and flags for collected upgrades. Of the code here, SerialAim
 * scales its firing window by bulletPatternEnd and MountainBossScript clears scrollBackground. No
 * code here resets these fields, so a value set during one stage stays in place until some other
 * code writes it again.
 */
namespace com.welsavio.engine.game.objecthandling
{
    public class GameDifficultyParameters
    {
        /// <summary>
        /// droneType holds one of these codes; -1 means no drone and the others run in sequence
        /// from 0.
        /// </summary>
        public const int DRONE_NONE = -1;
        public const int DRONE_SINGLE_EXTRA = 0;
        public const int DRONE_DOUBLE_EXTRA = 1;
        public const int DRONE_BULLET_CONVERTER = 2;
        public const int DRONE_BULLET_MAGNET = 3;
        public const int DRONE_CARD_SEAKER = 4;
        public const int DRONE_ = 5;

        /// <summary>
        /// Same scheme as the drone codes: -1 means none, and real levels start at 0.
        /// </summary>
        public const int MAP_REVEAL_NONE = -1;
        public const int MAP_REVEAL_1 = 0;

        public const int ORBIT_NUKE_NONE = -1;
        public const int ORBIT_NUKE_1 = 0;
        public const int ORBIT_NUKE_2 = 1;

        public static int lives = 2;
        public static int energy = 0;
        public static int energyMax = 3;
        public static int experience = 0;
        public static float enemyBulletSpeedMultiplier = 1;

        public static float initialMainPower = 1f;
        /// <summary>
        /// Copied once when the type is initialised, so later changes to initialMainPower do not
        /// reach mainPower.
        /// </summary>
        public static float mainPower = initialMainPower;
        public static float mainPowerScale = 1.0f;
        public static int next = 250;

        /// <summary>
        /// Start-of-stage copies of energy, energyMax, experience, mainPower, mainPowerScale and
        /// next; the ones with no initializer start at 0.
        /// </summary>
        public static int energyAtStartOfStage = 0;
        public static int energyMaxAtStartOfStage = 3;
        public static int experienceAtStartOfStage;
        public static float mainPowerAtStartOfStage;
        public static float mainPowerScaleAtStartOfStage;
        public static int nextAtStartOfStage = 0;

        public static int undeadCounter;
        public static int paralyzedEnemiesCounter;

        public static float mainPowerIncrese = 0.1f;
        public static float mainPowerScaleIncrese = 0.05f;
        public static float nextMultiplier = 1.4f;

        public static int clusterTimeDelay = 5;

        public static int clusterType = 0;
        public static float levelMaxLength = 20f;

        // GameObject changes that determine difficulty settings.
        public static float numberOfHits = 1;
        public static float numBullets = 2;
        /// <summary>
        /// SerialAim.init multiplies each pattern's endTime by this value, so the default of 2
        /// turns an endTime of 90 into 180.
        /// </summary>
        public static float bulletPatternEnd = 2f;
        public static float numberOfButtons = 2;

        public static bool bombAtDeath = false;
        public static bool paralyzedEnemies = false;
        public static bool extraWings = false;
        public static bool extraPods = false;
        public static bool lance = false;
        public static bool tail = false;
        public static bool onlyPinkBullets = false;
        public static bool singleButtonStage = false;

        /// <summary>
        /// Holds one of the DRONE_ codes above.
        /// </summary>
        public static int droneType = DRONE_NONE;

        public static bool berzerk = false;
        public static int collectedEvolutionCards = 0;
        public static int collectedTipCards = 0;
        public static int mapReveal = MAP_REVEAL_NONE;
        public static int orbitNuke = ORBIT_NUKE_NONE;
        public static bool unlock = false;
        public static bool keyCardPresented = false;

        /// <summary>
        /// Starts true; MountainBossScript sets it to false once the boss has slid into place.
        /// </summary>
        public static bool scrollBackground = true;
    }
}
