/*
 * Add-in shown as a modal tree-menu dialog. Construction configures log4net from a config file
 * beside the executing assembly. Show first lets the base class build and assign contexts, then
 * expands the whole tree and blocks in ShowDialog until the form closes.
 */
using System.IO;
using System.Reflection;
using Dorveren.VisualStudio.Addin.Framework;
using log4net;
using log4net.Config;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public class TreeMenuAddIn : AbstractAddIn
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TreeMenuAddIn));
        private TreeMenuAddInForm addInForm;

        public TreeMenuAddIn(TreeMenuAddInForm addInForm, ContextFactory contextFactory, System.Collections.Generic.List<Controller> controllers, StoreFactory storeFactory)
            : base(contextFactory, controllers, storeFactory)
        {
            this.addInForm = addInForm;
            InitializeLogging();
        }

        override public void Show()
        {
            // Contexts are assigned before the dialog opens, so controllers initialized on panel
            // selection already see their stores.
            base.Show();

            addInForm.TreeView.ExpandAll();

            log.Info("TreeMenu Addin started");
            // ShowDialog blocks; "ended" is logged only after the form has closed.
            addInForm.ShowDialog();
            log.Info("TreeMenu Addin ended");
        }

        private void InitializeLogging()
        {
            // The path goes through Uri and is unescaped again, so the result is a plain local
            // path.
            string binDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var log4netConfigFilePath = new System.Uri(Path.Combine(binDir, "log4net4ln.config"));
            var normalizedPath = System.Uri.UnescapeDataString(log4netConfigFilePath.AbsolutePath);

            var log4netConfigFile = new FileInfo(normalizedPath);
            // Without the config file log4net stays unconfigured and no error is raised.
            if (log4netConfigFile.Exists)
            {
                // ConfigureAndWatch also reloads the logging settings when the file changes on
                // disk.
                XmlConfigurator.ConfigureAndWatch(log4netConfigFile);
            }
        }
    }
}
