/*
 * Holds one trigram string paired with its integer score.
 */
namespace norlero.WizardLibrary
{
    public class Trigram
    {
        public string t;
        public int score;
        public Trigram(string t, int s)
        {
            this.t = t;
            this.score = s;
        }
    }
}
