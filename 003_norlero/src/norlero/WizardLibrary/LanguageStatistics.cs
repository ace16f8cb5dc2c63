namespace norlero.WizardLibrary
{
    internal partial class LanguageStatistics
    {
        /// <summary>
        /// Hands out the models field itself, so callers change the shared table.
        /// </summary>
        public System.Collections.Hashtable Models {
            get { return models; }
        }
    }
}
