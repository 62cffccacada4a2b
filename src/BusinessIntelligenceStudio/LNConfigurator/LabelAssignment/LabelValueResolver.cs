/*
 * Contract that turns a string value into a resolved string, given the LabelAssignmentType chosen
 * for that value.
 */
using Dorveren.BusinessIntelligenceStudio.LNConfigurator;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment
{
    public interface LabelValueResolver
    {
        string Resolve(string value, LabelAssignmentType type);
    }
}
