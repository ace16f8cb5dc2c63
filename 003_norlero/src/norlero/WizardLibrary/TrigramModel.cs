using System;
using System.Collections;
using System.Collections.Generic;

namespace norlero.WizardLibrary
{
    public class TrigramModel
    {
        /// <summary>
        /// holds the trigrams and their scores
        /// </summary>
        private Trigram[] trigrams;

        /// <summary>
        /// retrieve the trigrams
        /// </summary>
        public Trigram[] Trigrams
        {
            get { return trigrams; }
        }

        /// <summary>
        /// create an Ngram model
        /// </summary>
        /// <param name="trigramsAndCounts">An array of 3 digit strings and their counts.
        /// Intended for use with created from Perl Text::Ngram module</param>
        public TrigramModel(Hashtable trigramsAndCounts)
        {
            List<string> tgrams = new List<string>();
            List<int> counts = new List<int>();

            foreach(string key in trigramsAndCounts.Keys)
            {
                tgrams.Add(key);
                counts.Add((int)trigramsAndCounts[key]);
            }

            string[] tgramsArr = tgrams.ToArray();
            int[] countsArr = counts.ToArray();
            // Sorts counts ascending and moves the trigrams with them. Reversing both gives
            // descending counts. Example: {abc:5, xyz:9} becomes xyz(9), abc(5). Equal counts come
            // out in no fixed order.
            Array.Sort(countsArr, tgramsArr);
            Array.Reverse(tgramsArr);
            Array.Reverse(countsArr);

            List<Trigram> trilist = new List<Trigram>();

            for(int i = 0; i < tgramsArr.Length; i++)
            {
                trilist.Add(new Trigram(tgramsArr[i], countsArr[i]));
            }

            trigrams = trilist.ToArray();
        }

        /// <summary>
        /// create an Ngram model
        /// </summary>
        /// <param name="tgrams">An ordered list of the most common trigrams</param>
        public TrigramModel(string[] tgrams)
        {
            List<string> tgramsList = new List<string>();
            List<int> counts = new List<int>();
            int i = 0;

            // Each trigram's score is its input position. Example: [the, and, ing] becomes ing 2,
            // and 1, the 0. So the first trigram given ends up last, with score 0.
            foreach(string tg in tgrams)
            {
                tgramsList.Add(tg);
                counts.Add(i++);
            }

            string[] tgramsArr = tgramsList.ToArray();
            int[] countsArr = counts.ToArray();
            Array.Sort(countsArr, tgramsArr);
            Array.Reverse(tgramsArr);
            Array.Reverse(countsArr);

            List<Trigram> trilist = new List<Trigram>();

            for(int j = 0; j < tgramsArr.Length; j++)
            {
                trilist.Add(new Trigram(tgramsArr[j], countsArr[j]));
            }

            trigrams = trilist.ToArray();
        }

        /// <summary>
        /// Check to see if this class contains the given trigram
        /// </summary>
        /// <param name="trigram"></param>
        /// <returns></returns>
        public bool HasTrigram(string trigram)
        {
            // Linear, case-sensitive ordinal comparison.
            foreach (Trigram t in trigrams)
                if (t.t == trigram) return true;

            return false;
        }

        /// <summary>
        /// Return the score for the given trigram
        /// </summary>
        /// <param name="trigram"></param>
        /// <returns></returns>
        public int GetScore(string trigram)
        {
            // On duplicates, the first entry in the sorted array wins.
            foreach (Trigram t in trigrams)
            {
                if (t.t == trigram)
                    return t.score;
            }

            // Throws for unknown trigrams, so call HasTrigram first.
            throw new Exception("No score found for '" + trigram + "'");
        }
    }


}
