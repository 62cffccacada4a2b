/*
 * Runs deployment or development preparation on the selected reports through the shared converter
 * and reports the outcome as a Result instead of an exception. The constructor creates one
 * preparer of each kind and maps the enum values to them. ContextRefreshed hands both preparers
 * the current solution store, which their Execute requires. ActionExecutor must be set before
 * either preparation runs.
 */
using System;
using System.Collections.Generic;
using Dorveren.VisualStudio.Addin.Framework;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using log4net;
using Microsoft.ReportingServices.RdlObjectModel;



namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public class DeployAndDevelopPreparationController : Controller
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DeployAndDevelopPreparationController));

        public enum PreparationAction{ None, PrepareDeployment, PrepareDevelopment };

        LNConfiguratorConvert actionExecutor;
        Dictionary<PreparationAction, ReportAction> actionsDictionary;

        DeploymentPreparer deploymentPreparer;
        DevelopmentPreparer developmentPreparer;

        public Result PrepareForDeployment()
        {
            try
            {
                // Any exception from the converter or a preparer, including a missing store or
                // connection string, is logged and returned as a failed Result carrying its
                // message. Success carries an empty message.
                ExecuteActions(PreparationAction.PrepareDeployment);
                return new Result(true, "");
            }
            catch (Exception ex)
            {
                log.Error("Error in PrepareForDeployment", ex);
                return new Result(false, ex.Message);
            }
        }

        public Result PrepareForDevelopment()
        {
            try
            {
                ExecuteActions(PreparationAction.PrepareDevelopment);
                return new Result(true, "");
            }
            catch (Exception ex)
            {
                log.Error("Error in PrepareForDevelopment.", ex);
                return new Result(false, ex.Message);
            }
        }

       
        public DeployAndDevelopPreparationController(UpdateListener updateListener)
            : base(updateListener)
        {
            deploymentPreparer = new DeploymentPreparer(LNConfiguratorResources.PrepareForDeployment);
            developmentPreparer = new DevelopmentPreparer(LNConfiguratorResources.PrepareForDevelopment);

            // None maps to null so that ExecuteActions rejects it with its own message instead of
            // running nothing.
            actionsDictionary = new Dictionary<PreparationAction, ReportAction>() 
            { 
                {PreparationAction.None, null}, 
                {PreparationAction.PrepareDeployment, deploymentPreparer}, 
                {PreparationAction.PrepareDevelopment, developmentPreparer} 
            };
        }

        public LNConfiguratorConvert ActionExecutor
        {
            set { actionExecutor = value; }
        }
        
        public void ExecuteActions(PreparationAction action)
        {
            var selectedActions = new List<ReportAction>();
            // All three enum values are keys here, so only an undefined value cast to
            // PreparationAction would make this lookup throw.
            ReportAction actionToDo = actionsDictionary[action];
            if (actionToDo != null)
            {
                selectedActions.Add(actionToDo);
                actionExecutor.ConvertDocuments(selectedActions, (LNConfiguratorContext)Context);
            }
            else
            {
                throw new Exception(LNConfiguratorResources.ExceptionMessageUnknownPreparationAction);
            }
        }

        public override void Initialize()
        {
            Update();
        }

        protected override void ContextRefreshed()
        {
            base.ContextRefreshed();
            // Without a solution store, the preparers keep whatever store they had before. If they
            // never had one, their Execute throws.
            if (Context.SolutionStore != null)
            {
                deploymentPreparer.Store = (LNConfiguratorSolutionStore)Context.SolutionStore;
                developmentPreparer.Store = (LNConfiguratorSolutionStore)Context.SolutionStore;
            }
        }
    }
}
