/*
 * Saves int and string tables through ResourceAdapterImpl and reads them back through its loaders.
 * The tables include negative, large, decimal, spaced and empty values. The Content directory is
 * created first; CreateDirectory does nothing if it already exists.
 */
using System.IO;
using BallsToTheWall.AdapterImpl;
using Xunit;

namespace BallsToTheWall.Tests
{
    /// <summary>
    /// This class isn't in the "game" collection, so it needs no Game1.
    /// </summary>
    public class ResourceAdapterTests
    {
        [Fact]
        public void SavedFilesReadBackThroughTheirLoaders()
        {
            Directory.CreateDirectory("Content");
            // The adapter is built with null, since only its text file methods are called.
            ResourceAdapterImpl adapter = new ResourceAdapterImpl(null);
            int[][] ints = { new[] { 0, 255, -1 }, new[] { 16, 7, 4096 } };
            string[][] strings = { new[] { "forest", "lake" }, new[] { "1.5", "x y" }, new[] { "a", "" } };

            adapter.saveTextDataFile("saved_ints.txt", ints);
            adapter.saveTextDataFileAsString("saved_strings.txt", strings);

            Assert.Equal(ints, adapter.loadTextDataFileAsInt("saved_ints.txt"));
            Assert.Equal(strings, adapter.loadTextDataFileAsString("saved_strings.txt"));
        }
    }
}
