/*
 * Contract building an IAddIn from a title, a tree of named panels, and the context and store
 * factories.
 */
using System.Collections.Generic;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public interface AddInFactory
    {
        IAddIn createAddIn(string title, List<NamedNode<AddInPanel>> rootNodes, ContextFactory contextFactory, StoreFactory storeFactory);
    }
}
