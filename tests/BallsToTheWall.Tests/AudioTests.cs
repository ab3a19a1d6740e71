/*
 * Checks sound and music through the shared game fixture. Every AudioAdapter field of the board's
 * sound effect collection is played once. Then MediaPlayer's state and active song are traced from
 * the board to a picked stage.
 */
using System.Reflection;
using com.welsavio.engine.adapters;
using com.welsavio.engine.game.audio;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace BallsToTheWall.Tests
{
    [Collection("game")]
    public class AudioTests
    {
        private GameFixture g;

        public AudioTests(GameFixture g)
        {
            this.g = g;
        }

        [Fact]
        public void EverySoundEffectPlaysItsCue()
        {
            // The collection is read from the board's private field, so the test plays the
            // adapters that the board holds.
            SoundEffectsCollection sounds = GameFixture.Field<SoundEffectsCollection>(g.Board, "soundEffectsCollection");
            int played = 0;
            // GetFields returns only public fields, and every one of them whose type is
            // AudioAdapter is played and counted.
            foreach (FieldInfo field in typeof(SoundEffectsCollection).GetFields())
            {
                if (field.FieldType == typeof(AudioAdapter))
                {
                    ((AudioAdapter)field.GetValue(sounds)).play(0, 0, 50);
                    // The fixture's Step waits while fewer than eight voices are free, so playing
                    // many effects back to back doesn't use up the device.
                    g.Step();
                    played++;
                }
            }
            // Nineteen is a floor rather than an exact count, so the test fails only if too few
            // adapter fields are found.
            Assert.True(played >= 19);
        }

        [Fact]
        public void EachScreenStartsItsSongAndPickingAStageEndsTheBoardMusic()
        {
            g.ToBoard();
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            Song boardSong = MediaPlayer.Queue.ActiveSong;

            // Picking a stage must stop the board's song before the state has changed to Shmup.
            g.PickTile("greenTile");
            Assert.Equal(MediaState.Stopped, MediaPlayer.State);

            Assert.True(g.StepUntil("Shmup"));
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
            // NotSame shows that the stage started a song of its own rather than resuming the
            // board's.
            Assert.NotSame(boardSong, MediaPlayer.Queue.ActiveSong);
        }
    }
}
