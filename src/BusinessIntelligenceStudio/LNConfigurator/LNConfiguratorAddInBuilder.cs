/*
 * Builds the LN configurator add-in from a tree of named panels and hands it to the given factory.
 * The root list holds two nodes. The first is report selection, whose children are configuration
 * actions, deployment and development preparation, and label assignment. The second is
 * preferences. One OpenRDLChecker and one report handle loader are shared among the panels. One
 * converter runs the actions chosen in both the configuration actions panel and the preparation
 * panel.
 */
using System.Collections.Generic;
using Dorveren.VisualStudio.Addin.Framework;
using Dorveren.VisualStudio.Addin.Framework.IO;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using System.Windows.Forms;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LNConfiguratorAddInBuilder
    {
        private AddInFactory addInFactory;

        public LNConfiguratorAddInBuilder(AddInFactory addInFactory) 
        {
            this.addInFactory = addInFactory;
        }

        public IAddIn BuildAddIn(EnvDTE80.DTE2 application, EnvDTE.AddIn addIn)
        {
            var panels = new List<NamedNode<AddInPanel>>();

            var rdlRetriever = new RdlRetriever(application);

            #region RDL selection Panel

            var rdlSelectionPanel = new Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels.RdlSelectionPanel();

            var openRdlChecker = new Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels.OpenRDLChecker(application);

            // The document-based loader is given to MultiTextProjectFileLoader before the
            // file-system one.
            ReportHandleLoader reportHandleLoader = new ReportHandleLoaderImpl(
                new MultiTextProjectFileLoader(new TextProjectFileLoader[]
                {
                    new TextProjectFileFromTextDocumentLoader(),
                    new TextProjectFileFromFileSystemLoader()
                }));

            // This converter is assigned below to both the configuration actions controller and
            // the preparation controller, so both run their report actions through the same
            // object.
            var converter = new LNConfiguratorConvert(application, reportHandleLoader);

            var panelControl = rdlSelectionPanel.Panel;
            var controller = rdlSelectionPanel.Controller;
            // The selection controller is the only one given the retriever.
            controller.RdlRetriever = rdlRetriever;

            // This AddInPanel has no buttons (null), unlike the configuration actions, label
            // assignment and preferences panels.
            var reportSelectionNode = new NamedNode<AddInPanel>(LNConfiguratorResources.RDLSelectionPanelName,
                new AddInPanel(panelControl, controller, null));

            panels.Add(reportSelectionNode);

            #endregion

            #region ConfigurationActions

            var configurationActionsPanel = new Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels.ConfigurationActionsPanel(openRdlChecker);

            var panelControlConfigurationActions = configurationActionsPanel.Panel;
            var controllerConfigurationActions = configurationActionsPanel.Controller;
            controllerConfigurationActions.ActionExecutor = converter;

            var configurationActionsNode = new NamedNode<AddInPanel>(LNConfiguratorResources.ConfigurationActionsPanelName,
                new AddInPanel(panelControlConfigurationActions, controllerConfigurationActions, configurationActionsPanel.Buttons));

            reportSelectionNode.Children.Add(configurationActionsNode);

            #endregion

            #region DeployAndDevelopPreparationPanel


            
            // One DeployAndDevelopPreparationPanel serves both preparations, whatever its variable
            // names say; its node has no buttons.
            var prepareDevelopmentPanel =
                new Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels.DeployAndDevelopPreparationPanel(openRdlChecker);

            var panelPrepareDeployment = prepareDevelopmentPanel.Panel;

            var controllerPrepareDeployment = prepareDevelopmentPanel.Controller;
            controllerPrepareDeployment.ActionExecutor = converter;

            var prepareDeploymentNode = new NamedNode<AddInPanel>(LNConfiguratorResources.DeployAndDevelopPreparationPanelName,
                new AddInPanel(panelPrepareDeployment, controllerPrepareDeployment, null));

            reportSelectionNode.Children.Add(prepareDeploymentNode);

            #endregion
           
            #region LabelAssigmentPanel

            // Label assignment gets the host application and the shared loader directly, not the
            // converter.
            var labelAssignmentPanel = new Panels.LabelAssignmentPanel(application, reportHandleLoader, openRdlChecker);

            var panelControlLabelAssignment = labelAssignmentPanel.Panel;
            var controllerLabelAssignment = labelAssignmentPanel.Controller;

            var labelAssignmentPanelNode = new NamedNode<AddInPanel>(LNConfiguratorResources.LabelAssignmentPanelName,
                new AddInPanel(panelControlLabelAssignment, controllerLabelAssignment, labelAssignmentPanel.Buttons));

            reportSelectionNode.Children.Add(labelAssignmentPanelNode);

            #endregion

            #region PreferencesPanel

            // Preferences is a top-level node beside report selection, not one of its children.
            var preferencesPanel = new Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels.PreferencesPanel();

            var panelPreferences = preferencesPanel.Panel;
            var controllerPreferences = preferencesPanel.Controller;

            var preferencesNode = new NamedNode<AddInPanel>(LNConfiguratorResources.PreferencesPanelName,
                new AddInPanel(panelPreferences, controllerPreferences, preferencesPanel.Buttons));

            panels.Add(preferencesNode);

            #endregion



            // The store factory is built from the host AddIn instance passed to BuildAddIn.
            return addInFactory.createAddIn(LNConfiguratorResources.AddInWindowName, panels, new LNConfiguratorContextFactory(), new LNConfiguratorStoreFactory(addIn));
        }

        /// <summary>
        /// Wraps one auto-sized label showing the given text in a new Panel.
        /// </summary>
        private Panel createTempPanel(string text)
        {
            var tempPanelRoot = new Panel();
            var tempPanel = new Label();
            tempPanel.Text = text;
            tempPanel.AutoSize = true;
            tempPanelRoot.Controls.Add(tempPanel);

            return tempPanelRoot;
        }
    }
}
