/*
 * Generic tree node with a fixed name and value. Its child list is created lazily on first access.
 * Because of this, Children never returns null, and callers add children by mutating that list.
 */
using System.Collections.Generic;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public class NamedNode<T>
    {
        private string name;
        private List<NamedNode<T>> children;
        private T value;

        public NamedNode(string name, T value) {
            this.name = name;
            this.value = value;
        }

        public List<NamedNode<T>> Children
        {
            get {
                // Leaves never touched through Children allocate no list.
                if (children == null)
                {
                    children = new List<NamedNode<T>>();
                }
                return children;
            }
        }

        public string Name
        {
            get { return name; }
        }

        public T Value {
            get { return value; }
        }

    }
}
