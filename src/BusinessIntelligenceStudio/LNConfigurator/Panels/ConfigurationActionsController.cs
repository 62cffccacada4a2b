/*
 * Turns a combination of configuration action flags into report actions and hands them to the
 * converter together with the current context. ActionExecutor must be set before ExecuteActions is
 * called.
 */
using System;
using System.Collections.Generic;
using Dorveren.VisualStudio.Addin.Framework;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public class ConfigurationActionsController: Controller
    {
        /// <summary>
        /// The values are powers of two so several actions combine into one value. For example, 2 |
        /// 8 = 10 selects the custom code declarations and the labels dataset.
        /// </summary>
        [Flags]
        public enum ConfigurationAction
        {
            None = 0,
            SetReportLanguage = 1,
            AddCustomCodeDeclarations = 2,
            GenerateTextfieldExpressions = 4,
            AddLabelsDataset = 8,
            AddPropertiesDataset = 16
        };

        LNConfiguratorConvert actionExecutor;
        Dictionary<ConfigurationAction, ReportAction> actionsDictionary;


        public ConfigurationActionsController(Dictionary<ConfigurationAction, ReportAction> actionsDictionary, UpdateListener updateListener)
            : base(updateListener)
        {
            this.actionsDictionary = actionsDictionary;
            
        }

     

        public LNConfiguratorConvert ActionExecutor
        {
            set { actionExecutor = value; }
        }

        public void ExecuteActions(ConfigurationAction actions)
        {
            List<ReportAction> selectedActions = GetReportActions(actions, actionsDictionary);
            actionExecutor.ConvertDocuments(selectedActions, (LNConfiguratorContext)Context);
            
        }

        public List<ReportAction> GetReportActions(ConfigurationAction actions, Dictionary<ConfigurationAction, ReportAction> runnableActions)
        {
            var selectedActions = new List<ReportAction>();
            // Enum.GetValues returns the values in ascending order, so the actions are added in
            // flag order, from SetReportLanguage to AddPropertiesDataset.
            foreach (ConfigurationAction action in Enum.GetValues(typeof(ConfigurationAction)))
            {
                // None is 0, so (actions & None) == None holds for every input and the None entry
                // is always looked up. The dictionary therefore needs a None key (its null value
                // is skipped). Any other missing key for a selected flag also makes the indexer
                // throw.
                if ((actions & action) == action)
                {
                    var reportAction = runnableActions[action];
                    if (reportAction != null) { selectedActions.Add(reportAction); }
                }
            }
            return selectedActions;
        }

        public override void Initialize()
        {
            Update();
        }
    }
}
