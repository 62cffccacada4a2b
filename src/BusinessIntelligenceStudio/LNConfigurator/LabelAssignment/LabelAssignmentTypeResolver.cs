/*
 * Contract that classifies a string value as a LabelAssignmentType, which as a flags enum may
 * combine several kinds.
 */
using Dorveren.BusinessIntelligenceStudio.LNConfigurator;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment
{
    public interface LabelAssignmentTypeResolver
    {
        LabelAssignmentType Resolve(string value);
    }
}
