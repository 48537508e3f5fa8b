/*
 * Plays the embedded notify or success sound resource. Each call creates a new SoundPlayer, and
 * Play returns without waiting for the sound to finish.
 */
using System.Windows.Forms;
using System.Media;

namespace weibo
{
    class Sounds
    {
        public static void notify()
        {
            SoundPlayer p = new SoundPlayer(Properties.Resources.notify);
            p.Play();
        }
        public static void success()
        {
            SoundPlayer p = new SoundPlayer(Properties.Resources.success);
            p.Play();
        }
    }
}
