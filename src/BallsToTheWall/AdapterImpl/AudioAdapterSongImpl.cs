/*
 * Wraps an XNA Song as an AudioAdapter: play loops it through the static MediaPlayer at a quarter
 * volume, and both stop methods stop playback at once.
 */
namespace BallsToTheWall.AdapterImpl {

	using MediaPlayer = Microsoft.Xna.Framework.Media.MediaPlayer;
	using Song = Microsoft.Xna.Framework.Media.Song;
	using AudioAdapter = com.welsavio.engine.adapters.AudioAdapter;

	internal class AudioAdapterSongImpl : AudioAdapter {
		private Song sound;
		
		public AudioAdapterSongImpl(Song sound) {
			this.sound = sound;
		}
		
		public virtual void play(int posX, int posY, int prio) {
			// MediaPlayer settings are global, so they also apply to whatever it plays afterwards.
			MediaPlayer.IsRepeating = true;
			MediaPlayer.Volume = 0.25f;
			MediaPlayer.Play(sound);
		}
		
		public virtual void fadeAndStop() {
			MediaPlayer.Stop();
		}
		
		public virtual void stop() {
			MediaPlayer.Stop();
		}
	}

}
