using com.welsavio.engine.adapters;

namespace com.welsavio.engine.game.shmup.backgrounds {
    public class BackgroundImageCollection {
        ImageAdapter[] images;
        string[] filenames;
        public BackgroundImageCollection(ResourceAdapter resourceAdapter) {
            // Only the first column of the resource list is read; each entry there is both a
            // lookup name and a file under the backgrounds folder.
            string[][] resourcesTextfile = resourceAdapter.loadTextDataFileAsString(Main.resdir + "/backgrounds/resources.txt");
            images = new ImageAdapter[resourcesTextfile[0].Length];
            filenames = new string[resourcesTextfile[0].Length];
            for (int i = 0; i < resourcesTextfile[0].Length; i++) {
                this.filenames[i] = resourcesTextfile[0][i];
                this.images[i] = resourceAdapter.loadImage(Main.resdir + "/backgrounds/" + this.filenames[i], false);
            }
        }
        /// <summary>
        /// Exact, case-sensitive match on the listed name; returns null when the name is not
        /// listed.
        /// </summary>
        public ImageAdapter getImageByName(string name) {
            for (int i = 0; i < filenames.Length; i++) {
                if (name.Equals(filenames[i])) {
                    return images[i];
                }
            }
            return null;
        }
    }
}
