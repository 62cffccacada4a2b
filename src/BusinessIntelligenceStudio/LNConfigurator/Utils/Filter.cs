/*
 * Generic predicate contract deciding whether one value of type T is accepted.
 */
namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils
{
    public interface Filter<T>
    {
        bool Accept(T value);
    }
}
