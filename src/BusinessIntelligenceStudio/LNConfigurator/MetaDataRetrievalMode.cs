/*
 * Flags enum whose two members take implicit values 0 and 1.
 */
using System;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    [Flags]
    public enum MetaDataRetrievalMode
    {
        D,
        R
    }
}
