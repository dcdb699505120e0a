/*
 * Loads nine sound effects through a content manager and plays them on demand, each gated by one
 * sound flag. The constructor loads every asset and reads the stored "Sound" setting once. Each
 * Play method checks only that cached flag, so changing the stored setting later does not affect
 * an existing instance.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using System.IO.IsolatedStorage;

namespace GEms.Objects
{
    class Sounds
    {
        SoundEffect Awesome, Nice, Sweet, Cast, Bust, Down, Frenzy, Bomb, Special;
        /// <summary>
        /// The constructor overwrites this from the stored setting, so the true default holds only
        /// until then.
        /// </summary>
        bool soundenabled = true;

        /// <summary>
        /// Settings come from the per-assembly isolated store, where the "Sound" flag is
        /// expected to be kept.
        /// </summary>
        IsolatedStorageSettings userSettings = new IsolatedStorageSettings(IsolatedStorageFile.GetUserStoreForAssembly());

        public Sounds (ContentManager cm)
        {
                    
            Awesome = cm.Load<SoundEffect>(@"Sounds\awesome");
            Nice = cm.Load<SoundEffect>(@"Sounds\nice");
            Sweet = cm.Load<SoundEffect>(@"Sounds\sweet");
            Cast = cm.Load<SoundEffect>(@"Sounds\cast");
            Bust = cm.Load<SoundEffect>(@"Sounds\nocash");
            Down = cm.Load<SoundEffect>(@"Sounds\down");
            Frenzy = cm.Load<SoundEffect>(@"Sounds\frenzy");
            Bomb = cm.Load<SoundEffect>(@"Sounds\bomb");
            Special = cm.Load<SoundEffect>(@"Sounds\special");

            // The stored value is unboxed as a bool, so the "Sound" entry must hold a bool.
            soundenabled = (bool)userSettings["Sound"];

        }

        public void PlayCast()
        {
            if (soundenabled)
                Cast.Play();
        }
        public void PlayAwesome()
        {
            if (soundenabled)
                Awesome.Play();
        }
        public void PlayNice()
        {
            if (soundenabled)
                Nice.Play();
        }
        public void PlaySweet()
        {
            if (soundenabled)
                Sweet.Play();
        }
        public void PlayBust()
        {
            // Plays at a quarter of full volume, with pitch raised one octave (XNA pitch 1.0) and
            // centered pan. The other effects use the default volume, pitch and pan.
            if (soundenabled)
                Bust.Play(0.25f, 1f, 0f);
        }
        public void PlayDown()
        {
            if (soundenabled)
                Down.Play();
        }
        public void PlayFrenzy()
        {
            if (soundenabled)
                Frenzy.Play();
        }
        public void PlayBomb()
        {
            if (soundenabled)
                Bomb.Play();
        }
        public void PlaySpecial()
        {
            if (soundenabled)
                Special.Play();
        }

    }
}
