/*
 * Gives each LanguageStatistics instance its own untyped Hashtable, named models, which starts
 * empty.
 */
using System.Collections;

namespace norlero.WizardLibrary
{
    internal partial class LanguageStatistics
    {
        private Hashtable models = new Hashtable();
    }
}
