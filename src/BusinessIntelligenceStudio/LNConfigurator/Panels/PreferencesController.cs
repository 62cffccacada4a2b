/*
 * Mediates between the preferences panel and the solution store's string property map. The
 * connection string and language are read and written under fixed keys, and read as null when
 * there is no solution store. Save and IsSaved are handed on to the CanSave given at construction;
 * the panel passes itself, so pending values live in its text boxes. Context refreshes and
 * Initialize both call the inherited Update, and the panel passes its InitializeValues as the
 * update listener.
 */
using System;
using System.Windows.Forms;
using Dorveren.VisualStudio.Addin.Framework;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public class PreferencesController : Controller, CanSave
    {
        /// <summary>
        /// These key strings are what the property map stores, so renaming them leaves values
        /// already saved under the old keys unread.
        /// </summary>
        public const string CONNECT_KEY = "connectionstring";
        public const string LANGUAGE_KEY = "language";

        private readonly CanSave _canSave;
        public PreferencesController(Controller.UpdateListener updateListener, CanSave canSave) : base(updateListener)
        {
            _canSave = canSave;
        }

        public bool HasSolution
        {
            get { return Context != null && Context.SolutionStore != null; }
        }

        public string ConnectionString
        {
            // A key that is absent from the map also reads as null, through GetKey.
            get { return HasSolution ? GetKey(CONNECT_KEY) : null; }
            set
            {
                // Without a solution store the assigned value is dropped without any error.
                if (Context != null && Context.SolutionStore != null)
                {
                    ((LNConfiguratorStore)Context.SolutionStore).Properties[CONNECT_KEY] = value;
                }
            }
        }

        public string Language
        {
            get { return HasSolution ? GetKey(LANGUAGE_KEY) : null; }
            set
            {
                if (Context != null && Context.SolutionStore != null)
                {
                    ((LNConfiguratorStore)Context.SolutionStore).Properties[LANGUAGE_KEY] = value;
                }
            }
        }

        protected override void ContextRefreshed()
        {
            base.ContextRefreshed();
            Update();
        }

        public override void Initialize()
        {
            Update();
        }

        public void Save()
        {
            _canSave.Save();
        }

        public bool IsSaved()
        {
            return _canSave.IsSaved();
        }

        /// <summary>
        /// Callers must check HasSolution first; the cast assumes the solution store is an
        /// LNConfiguratorStore.
        /// </summary>
        private bool ContainsKey(String key)
        {
            return ((LNConfiguratorStore)Context.SolutionStore).Properties.ContainsKey(key);
        }

        private string GetKey(String key)
        {
            return ContainsKey(key) ? ((LNConfiguratorStore)Context.SolutionStore).Properties[key] : null;
        }

    }
}
