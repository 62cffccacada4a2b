/*
 * Applies a list of report actions to every active RDL in the context's selection. For each path
 * the loader opens a handle, and the handle yields the report object model. All actions run on
 * that model in list order, and the handle is saved only if at least one action reported a change.
 * A failing action is logged and rethrown wrapped with its name and the path, which ends the whole
 * run. RDLs already saved stay saved, and the current RDL is left unsaved.
 */
using System;
using System.Collections.Generic;
using EnvDTE80;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using log4net;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LNConfiguratorConvert
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(LNConfiguratorConvert));

        DTE2 applicationObject;
        ReportHandleLoader reportHandleLoader;

        public LNConfiguratorConvert(DTE2 _applicationObject, ReportHandleLoader reportHandleLoader)
        {
            this.applicationObject = _applicationObject;
            this.reportHandleLoader = reportHandleLoader;
        }

        public void ConvertDocuments(List<ReportAction> actions, LNConfiguratorContext rdls)
        {
            foreach (String rdlPath in rdls.RdlSelection.ActiveRdls)
            {
                bool rdlIsChanged = false;

                ReportHandle rdlHandle = reportHandleLoader.Load(rdlPath, applicationObject);
                Microsoft.ReportingServices.RdlObjectModel.Report report = rdlHandle.LoadRdlReport();

                foreach (ReportAction action in actions)
                {
                    try
                    {
                        if (log.IsInfoEnabled)
                        {
                            log.Info(String.Format("Start executing action '{0}' for rdl {1}.", action.GetName(), rdlPath));
                        }

                        // The flag is combined with |= so a later action that returns false cannot
                        // clear a change found by an earlier one. For example, results true then
                        // false still give true.
                        rdlIsChanged |= action.Execute(report);
                    }
                    catch (Exception e)
                    {
                        log.Error(String.Format("Error in executing action '{0}' for rdl {1}.", action.GetName(), rdlPath), e);
                        throw new Exception(String.Format(LNConfiguratorResources.ExceptionMessageRdlCoversionForAction, action.GetName(), rdlPath, e.Message), e);
                    }
                }
                if (rdlIsChanged)
                {
                    rdlHandle.Save();
                }
            }
        }
    }
}
