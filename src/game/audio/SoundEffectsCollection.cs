/*
 * Loads the sound effects when constructed, through the resource adapter, and keeps each one in a
 * public field for the game's objects to play. All twenty files come from the audio/sfx folder
 * under Main.resdir, and every load passes false as its second argument. No other state is held,
 * so one instance is built and later code only reads its fields.
 */
using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.audio
{
    /// <summary>
    /// The fields are filled only in the constructor, and nothing here changes them afterwards.
    /// </summary>
    public class SoundEffectsCollection
    {
        public AudioAdapter largeExplosion;
        public AudioAdapter megaBossExplosion;
        public AudioAdapter explosion;
        public AudioAdapter enemyFire1;
        public AudioAdapter enemyFire2;
        public AudioAdapter enemyFire3;
        public AudioAdapter laser;
        public AudioAdapter levelup;
        public AudioAdapter mainBulletHit;
        public AudioAdapter shieldHit;
        public AudioAdapter menuMove;
        public AudioAdapter selectStage;
        public AudioAdapter shieldStarPickup;
        public AudioAdapter playerDead;
        public AudioAdapter affirmativeSound;
        public AudioAdapter cardPickup;
        public AudioAdapter shieldMaxUp;
        public AudioAdapter starPickup;
        public AudioAdapter gain;
        public AudioAdapter fail;

        /// <summary>
        /// Each field gets its own loadSound call, and the file name, not the field name, decides
        /// which sound plays. The calls run in sequence, so every effect is loaded before the
        /// constructor returns.
        /// </summary>
        public SoundEffectsCollection(ResourceAdapter resourceAdapter)
        {
            explosion = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/boom1.wav", false);
            largeExplosion = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/expl1.wav", false);
            megaBossExplosion = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/large_explosion.wav", false);
            enemyFire1 = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/enemy_fire_1.wav", false);
            enemyFire2 = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/enemy_fire_2.wav", false);
            enemyFire3 = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/enemy_fire_3.wav", false);
            laser = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/enemy_fire_laser.wav", false);
            levelup = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/weapon_up1.wav", false);
            mainBulletHit = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/hit.wav", false);
            shieldHit = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/mainplayer-shield-hit.wav", false);
            menuMove = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/menu_move.wav", false);
            selectStage = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/select-stage-button.wav", false);
            shieldStarPickup = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/shield-star-pickup.wav", false);
            starPickup = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/star-pickup.wav", false);
            playerDead = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/Mainplayer-dead.wav", false);
            // affirmativeSound loads the same file as selectStage through a second call, so the
            // two fields play the same sound.
            affirmativeSound = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/select-stage-button.wav", false);
            cardPickup = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/generic_bells.wav", false);
            shieldMaxUp = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/shield-max-up.wav", false);
            gain = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/gain.wav", false);
            fail = resourceAdapter.loadSound(Main.resdir + "/audio/sfx/Sam Example - Fail_level.wav", false);
        }
    }

}
