/*
 * Keeps a shared word list and deals letters for play from it. LoadWords sets the list, and this
 * must happen before any other call reads it. GetRandomWord picks an unused entry at random and
 * Scramble shuffles it. getRandomLetter and LoadRandomLetters put scrambled words into a string
 * queue, and letters are taken from its front. CheckWord tests whether a string is in the list,
 * GetPoints scores one lowercase letter, and all state is static, including one Random shared by
 * every pick.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Microsoft.Xna.Framework;
using System;
using Android.Views;
using System.IO.IsolatedStorage;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Xml.Serialization;
using WordRumbleAN.FFWS;
using System.Xml.Serialization.Advanced;
using System.Web.Services.Configuration;
using Microsoft.Xna.Framework.Content;
using WordRumbleAN;
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.Linq;

namespace WordRumble.Classes
{
    public struct WordItem
    {
        public string letter { get; set; }
        public int points { get; set; }
    };
    public struct Word
    {
        public string word { get; set; }
        public bool used { get; set; }
    };

    public static class Words
    {
        public static List<Word> all_words;
        /// <summary>
        /// Points for a through z in alphabet order, indexed by a letter's character code minus 97.
        /// </summary>
        private static int[] LetterPoints =
        {
            1,3,3,2,1,4,2,4,1,8,5,1,3,1,1,3,10,1,1,1,1,4,4,8,4,10
        };
        private static string CurrentScrambledWord = "";
        /// <summary>
        /// Index of the last word GetRandomWord picked; because it starts at 0, the first pick
        /// skips index 0 unless that entry is the only unused one.
        /// </summary>
        private static int lastindex = 0;
        /// <summary>
        /// One generator for every pick, so picks made within the clock's resolution still differ.
        /// </summary>
        private static Random rnd = new Random(GetRandomSeed());
        public static void LoadWords(List<Word> words)
        {
            all_words = words;
        }
        public static int GetPoints(string letter)
        {
            // Only the first character counts, and it must be a to z: "c" is 99, minus 97 gives
            // index 2, which is 3 points. An uppercase or other character falls outside the array
            // and throws, as does an empty string.
            return LetterPoints[Convert.ToInt16(letter[0]) - 97];
        }

        public static string Scramble(string oldWord)
        {

            string stirredWord = "";
            string newWord = oldWord;
        retry:
            stirredWord = "";
            newWord = oldWord;

            while (newWord.Length > 0)
            {
                int pos = rnd.Next(0, newWord.Length);
                stirredWord += newWord[pos];
                newWord = newWord.Remove(pos, 1);
            }
            // A word with fewer than two distinct letters, such as "aa", can only shuffle back
            // into itself, so only words with two or more distinct letters retry.
            if (stirredWord == oldWord && oldWord.Distinct().Count() > 1) goto retry;
            return stirredWord;
        }
        public static string GetRandomWord(bool scrambled)
        {
            // An empty list, or one whose every entry is used, gives "".
            int unused = all_words.Count(p => !p.used);
            if (unused == 0) return "";
            string word = "";
            while (word == "")
            {
                int pos = rnd.Next(0, all_words.Count);
                Word entry = all_words[pos];
                // The last word picked is taken again only when it is the only unused entry.
                if (entry.used == false & (pos != lastindex || unused == 1))
                {
                    word = entry.word;
                    lastindex = pos;
                }
            }
            if (scrambled) word = Scramble(word);
            return word;

        }

        private static int GetRandomSeed()
        {
            DateTime dt = DateTime.Now;
            DateTime dt2 = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0, 0);
            // Ticks from now back to the start of the hour, so the value is zero or negative. An
            // hour holds up to 36,000,000,000 ticks, which is beyond int range, so the cast keeps
            // only the low 32 bits.
            return (int)(dt2 - dt).Ticks;
        }

        /// <summary>
        /// When the queue is empty, it refills with a scrambled random word and then deals that
        /// word's first letter; with no word to pick it deals "a".
        /// </summary>
        public static string getRandomLetter()
        {
            string letter = "a";
            if (CurrentScrambledWord.Length >= 1)
            {
                letter = CurrentScrambledWord[0].ToString();
                CurrentScrambledWord = CurrentScrambledWord.Substring(1, CurrentScrambledWord.Length - 1);
            }
            else
            {
                CurrentScrambledWord = GetRandomWord(true);
                if (CurrentScrambledWord.Length >= 1) letter = getRandomLetter();
            }
            return letter;
        }
        public static bool CheckWord(string word)
        {
            bool result = false;

            var match = (from p in all_words
                         where p.word == word
                         select p).FirstOrDefault();
            // Word is a struct, so no match yields a default entry whose word is null; the
            // comparison is exact and case-sensitive.
            if (match.word != null) result = true;
            return result;
        }
        public static void LoadRandomLetters(int times)
        {

            for (int i = 0; i < times; i++)
            {
                // Appends whole scrambled words to the letter queue; an empty result adds nothing.
                CurrentScrambledWord += GetRandomWord(true);
            }
        }
    }
}
