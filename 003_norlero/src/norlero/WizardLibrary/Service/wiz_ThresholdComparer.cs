/*
 * Treats two thresholds as equal when their Id values match, for sets, dictionaries or Distinct;
 * all other fields are ignored.
 */
using System.Collections.Generic;

namespace norlero.WizardLibrary.Service
{
    public class wiz_ThresholdComparer : IEqualityComparer<wiz_Threshold>
    {
        public bool Equals(wiz_Threshold thresholdX, wiz_Threshold thresholdY)
        {
            //Check whether the Ids are equal.
            return thresholdX.Id == thresholdY.Id;
        }

        public int GetHashCode(wiz_Threshold threshold)
        {
            return threshold.Id.GetHashCode();
        }
    }
}
