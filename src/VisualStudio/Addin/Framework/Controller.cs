/*
 * Base class for panel logic. It holds an optional UpdateListener, which Update invokes. Setting
 * Context calls the ContextRefreshed hook, and Close and Initialize are overridable no-ops.
 */
namespace Dorveren.VisualStudio.Addin.Framework
{
    public class Controller
    {        
        public delegate void UpdateListener();

        private Context context;
        private UpdateListener updateListener;

        public Controller()
        {
        }

        public Controller(UpdateListener updateListener)
        {
            this.updateListener = updateListener;
        }

        protected void Update() {
            // A controller built without a listener makes Update do nothing.
            if (updateListener != null) {
                updateListener();
            }
        }

        public Context Context {
            get {
                return context;
            }
            set {
                // The field is stored before the hook runs, so overrides read the new value; the
                // hook fires on every set, even with the same value.
                context = value;
                ContextRefreshed();
            }
        }

        protected virtual void ContextRefreshed() { }

        public virtual void Close() { }

        public virtual void Initialize() { }
    }
}
