/*
 * Plays cues from a shared sound bank through a ring of 48 slots that all instances share, along
 * with the slot index and the bank itself. soundBank must be set before the first play, because
 * playSound reads it without any check.
 */
namespace BallsToTheWall.AdapterImpl {
    using com.welsavio.engine.adapters;

    using Microsoft.Xna.Framework.Audio;

    class AudioAdapterImpl : AudioAdapter
    {
	    public static int MAX_CHANNELS = 48;
	    public static int[] prios = new int[MAX_CHANNELS];
	    public static Cue[] cues = new Cue[MAX_CHANNELS];
	    public static int cueIndex = 0;
	    public static SoundBank soundBank;

		private string fileName;

		public AudioAdapterImpl(string fileName) 
		{
			this.fileName = fileName;
		}
		
		/// <summary>
		/// Only the slot under cueIndex is examined. An empty or finished slot is reused. A slot
		/// that is still playing is replaced only if prio is at least its stored priority;
		/// otherwise the sound is dropped and cueIndex stays where it is.
		/// </summary>
		public void play(int posX, int posY, int prio) 
		{
			if (cues[cueIndex] == null)
			{
				playSound (prio);
				return;
			} 
            
			if (!cues[cueIndex].IsPlaying)
			{
				cues[cueIndex].Dispose ();
				playSound (prio);
				return;
			}
						
			if (prio >= prios[cueIndex])
			{
				cues[cueIndex].Dispose ();
				playSound (prio);
			}    	
		}

		private void playSound (int prio)
		{
			cues[cueIndex] = soundBank.GetCue(fileName);
			cues[cueIndex].Play();
			prios[cueIndex] = prio;
			cueIndex++;
			if (cueIndex == cues.Length) 
			{
				cueIndex = 0;
			}
		}
		
        public void fadeAndStop()
        {

        }

        public void stop()
        {

        }
    }
}
