/*
 * Holds the active and inactive report names as two plain lists, both empty at first. Callers
 * either replace the lists or change them in place.
 */
using System;
using System.Collections.Generic;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class RdlSelection
    {
        private List<String> activeRdls = new List<String>();
        private List<String> inActiveRdls = new List<String>();

        public List<String> ActiveRdls
        {
            get { return activeRdls; }
            // Accepts any list, including null.
            set { activeRdls = value; }
        }

        public List<String> InActiveRdls
        {
            get { return inActiveRdls; }
            set { inActiveRdls = value; }
        }
    }
}
