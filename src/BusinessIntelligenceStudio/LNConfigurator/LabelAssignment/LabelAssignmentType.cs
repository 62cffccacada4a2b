/*
 * Five distinct power-of-two values, so label assignment kinds can be combined as flags.
 */
using System;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment
{
    [Flags]
    public enum LabelAssignmentType
    {
        Other = 1,
        Reference = 2,
        Expression = 4,
        DataReference = 8,
        Static = 16
    }
}
