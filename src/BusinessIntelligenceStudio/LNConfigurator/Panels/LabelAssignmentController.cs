/*
 * Backs a panel for assigning labels to the text runs of a single selected RDL report. Initialize
 * checks for unsaved open RDLs and for exactly one active RDL, loads the report through a handle,
 * and builds a preview helper using the solution store's language. It then builds the label and
 * textbox control lists that the panel edits. TextboxControl wraps one text run and recomputes its
 * assignment type and label whenever its value changes. Edits clear the Saved flag, and Save
 * writes through the report handle and sets the flag again. MenuFilter keeps a set of assignment
 * types as an integer bit mask in the add-in store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment;
using static Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment.LabelAssignmentUtils;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils;
using Dorveren.VisualStudio.Addin.Framework;
using log4net;
using Microsoft.ReportingServices.RdlObjectModel;
using EnvDTE80;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public class LabelAssignmentController : Controller, CanSave
    {
        private const string MenuFilterPropertyKey = "menufilter";

        private static readonly ILog log = LogManager.GetLogger(typeof(LabelAssignmentController));

        private DTE2 applicationObject;
        private ReportHandleLoader reportHandleLoader;
        
        private readonly LabelAssigner _labelAssigner;

        private ReportHandle reportHandle;
        private readonly IOpenRDLChecker _openRDLChecker;
        private LabelValuePreviewHelper labelValuePreview;

        internal IList<TextboxControl> TextboxControls { get; set; }

        internal List<LabelControl> LabelControls { get; set; }

        /// <summary>
        /// True only when exactly one RDL is active and no error has been recorded, so Initialize
        /// loads a report only in that case.
        /// </summary>
        internal bool ValidControl
        {
            get
            {
                LNConfiguratorContext context = (LNConfiguratorContext)Context;
                return context.RdlSelection.ActiveRdls.Count == 1 && ErrorMessage == string.Empty;
            }
        }

        internal string ErrorMessage { get; set; }

        /// <summary>
        /// Only meaningful once ValidControl holds, because it reads index 0 without checking how
        /// many RDLs are active.
        /// </summary>
        internal string CurrentRDL
        {
            get
            {
                LNConfiguratorContext context = (LNConfiguratorContext)Context;
                return context.RdlSelection.ActiveRdls[0];
            }
        }

        private bool saved;


        public LabelAssignmentController(UpdateListener updateListener, DTE2 applicationObject, ReportHandleLoader reportHandleLoader, IOpenRDLChecker openRdlChecker)
            : base(updateListener)
        {
            this.applicationObject = applicationObject;
            this.reportHandleLoader = reportHandleLoader;
            // A new controller starts with nothing edited.
            Saved = true;
            _labelAssigner = new LabelAssigner();            
            _openRDLChecker = openRdlChecker;
        }

        public override void Initialize()
        {
            // Both lists are reset before any check, so the panel shows empty lists when loading
            // stops on an error.
            ErrorMessage = string.Empty;
            LabelControls = new List<LabelControl>();
            TextboxControls = new List<TextboxControl>();

            // Dirty open RDLs take precedence: the error is recorded, no report is loaded, and
            // Update still runs at the end.
            if (_openRDLChecker.HasUnsavedOpenRDLs(((LNConfiguratorContext)Context).RdlSelection))
            {
                ErrorMessage = LNConfiguratorResources.RDLFilesDirty;
            }
            else if (ValidControl)
            {
                // The handle is kept in a field because Save writes through it later.
                reportHandle = reportHandleLoader.Load(CurrentRDL, applicationObject);

                Report report = reportHandle.LoadRdlReport();

                if (report != null)
                {
                    try
                    {
                        // The language falls back to "en" unless the solution store defines a
                        // "language" property; note that the menu filter uses the add-in store
                        // instead.
                        var language = "en";
                        if (((LNConfiguratorStore)Context.SolutionStore).Properties.ContainsKey("language"))
                        {
                            language = ((LNConfiguratorStore)Context.SolutionStore).Properties["language"];
                        }

                        labelValuePreview = new LabelValuePreviewHelper(report, language);
                    }
                    catch (Exception e)
                    {
                        // On failure the error is logged and shown, the panel is updated, and the
                        // method returns early, so Saved is not set here; Reset sets it
                        // beforehand.
                        log.Error("Error in initializing LabelAssignmentController.", e);
                        ErrorMessage = e.Message;
                        Update();
                        return;
                    }
                }
                else
                {
                    ErrorMessage = LNConfiguratorResources.ExceptionMessageCannotRetrieveRdlXml;
                    Update();
                    return;
                }

                // Each key of the labels dataset becomes one LabelControl, with the dataset value
                // as its description.
                foreach (var label in labelValuePreview.LabelsDataset.Keys)
                {
                    var description = labelValuePreview.LabelsDataset[label];
                    LabelControls.Add(new LabelControl { Name = label, Description = description });
                }
                
                // Every textbox item in the report is turned into controls, replacing the empty
                // list created above.
                IList<Textbox> textboxes = ReportUtils.GetReportItems<Textbox>(report);              
                TextboxControls = new TextboxControlCreator().Create(textboxes);
            }

            Update();
            Saved = true;
        }

        /// <summary>
        /// The work is delegated to LabelAssigner, and the panel is marked as having unsaved
        /// changes.
        /// </summary>
        internal void AssignLabel(TextboxControl textboxControl, LabelControl labelControl, LabelAssignmentType labelAssignmentType)
        {      
            _labelAssigner.AssignLabel(textboxControl, labelControl, labelAssignmentType);
            Saved = false;
        }

        internal void UpdateExpressionText(TextboxControl textboxControl, string expression)
        {
            // Setting Value rewrites the run's expression and re-resolves its type and label.
            textboxControl.Value = expression;
            Saved = false;
        }

        /// <summary>
        /// A preview value is produced only for Expression and Reference assignments; every other
        /// type, including the combined Other|Reference and any value not listed, returns an empty
        /// string.
        /// </summary>
        internal string GetLabelValue(TextboxControl textboxControl)
        {   
            var retval = string.Empty;

            switch (textboxControl.Type)
            {
                case LabelAssignmentType.Expression:
                    retval = labelValuePreview.GetLabelVariantValue(textboxControl);
                    break;
                case LabelAssignmentType.Reference:
                    retval = labelValuePreview.GetLabelDatasetValue(textboxControl);
                    break;
                case LabelAssignmentType.Other:
                case LabelAssignmentType.Other | LabelAssignmentType.Reference:
                case LabelAssignmentType.DataReference:
                case LabelAssignmentType.Static:
                    break;
            }

            return retval;
        }

        public void Save()
        {
            // reportHandle is set only by an Initialize call in which ValidControl held.
            reportHandle.Save();
            Saved = true;
        }

        public bool IsSaved()
        {
            return Saved;
        }

        public bool Saved
        {
            get { return saved; }
            set { saved = value; }
        }

        /// <summary>
        /// Without a stored filter, the getter returns every defined assignment type. Otherwise the
        /// stored string is parsed as the enum, which accepts the numeric form the setter writes. A
        /// member is included when all of its bits are set in the mask, so a member defined as
        /// zero, if there is one, would pass for any mask.
        /// </summary>
        public ICollection<LabelAssignmentType> MenuFilter
        {
            get
            {
                LNConfiguratorContext context = (LNConfiguratorContext)this.Context;
                LNConfiguratorStore store = (LNConfiguratorStore)context.AddInStore;

                ICollection<LabelAssignmentType> retVal = new HashSet<LabelAssignmentType>();

                if (store.Properties.ContainsKey(MenuFilterPropertyKey))
                {
                    LabelAssignmentType filter = (LabelAssignmentType)Enum.Parse(typeof(LabelAssignmentType), store.Properties[MenuFilterPropertyKey]);
                    foreach (object value in Enum.GetValues(typeof(LabelAssignmentType)))
                    {
                        LabelAssignmentType labelAssignmentType = (LabelAssignmentType)value;
                        if ((filter & labelAssignmentType) == labelAssignmentType)
                        {
                            retVal.Add(labelAssignmentType);
                        }
                    }
                }
                else
                {
                    foreach (object value in Enum.GetValues(typeof(LabelAssignmentType)))
                    {
                        LabelAssignmentType labelAssignmentType = (LabelAssignmentType)value;
                        retVal.Add(labelAssignmentType);
                    }
                }

                return retVal;
            }

            set
            {
                // The chosen types are ORed together starting from 0, and the result is stored as
                // a decimal integer string; an empty collection therefore stores "0".
                LabelAssignmentType labelAssignmentType = value.Aggregate<LabelAssignmentType, LabelAssignmentType>(0, (current, type) => current | type);
                LNConfiguratorContext context = (LNConfiguratorContext)this.Context;
                LNConfiguratorStore store = (LNConfiguratorStore)context.AddInStore;
                store.Properties[MenuFilterPropertyKey] = ((int)labelAssignmentType).ToString();
            }
        }

        /// <summary>
        /// Saved is set before re-initializing, so the flag ends up true even when Initialize
        /// returns early on an error.
        /// </summary>
        internal void Reset()
        {
            Saved = true;
            Initialize();
        }
    }

    /// <summary>
    /// Wraps one text run, identified by its textbox plus a paragraph index and a run index. The
    /// run is looked up again on every access, so reads and writes always go to the live report
    /// object. Type and Label are cached and kept in step with Value.
    /// </summary>
    public class TextboxControl
    {
        private LabelAssignmentType _type;
        private string _label;
        private readonly Textbox _textbox;
        private readonly int _paragraphIndex;
        private readonly int _textRunIndex;

        public TextboxControl(Textbox textbox, int paragraphIndex, int textRunIndex)
        {
            _textbox = textbox;
            _paragraphIndex = paragraphIndex;
            _textRunIndex = textRunIndex;

            // Type and label are resolved only when the run has a value; otherwise they keep their
            // defaults.
            if (Value != null)
            {
                _type = TypeResolver.Resolve(Value);
                _label = LabelAssignmentUtils.LabelValueResolver.Resolve(Value, _type);
            }
        }

        public Textbox Textbox
        {
            get { return _textbox; }
        }

        public TextRun TextRun
        {
            get { return Textbox.Paragraphs[_paragraphIndex].TextRuns[_textRunIndex]; }
        }

        public string Value
        {
            get { return TextRun.Value.ToString(); }
            set
            {
                // Type and label are recomputed from the same string that is written, so they
                // never drift from the expression.
                TextRun.Value = (ReportExpression)value;
                _type = TypeResolver.Resolve(value);
                _label = LabelAssignmentUtils.LabelValueResolver.Resolve(value, _type);
            }
        }

        /// <summary>
        /// Builds the textbox name, followed by the run's label when it has one. Otherwise it
        /// appends the run's 1-based position counted across all paragraphs, but only if the
        /// textbox has more than one run. For a single run, the match occurs at index 1, the check
        /// never passes, and the bare textbox name is returned. For two runs with a match on the
        /// first, the check passes when the second run is counted, giving "Name/[1]".
        /// </summary>
        public string Name
        {
            get
            {
                string pathToParagraph = Textbox.Name;
                if (TextRun.Label != null)
                {
                    pathToParagraph += "/" + TextRun.Label;
                }
                else
                {
                    // A value of -1 means the run has not been found yet.
                    int indexOfTextRun = -1;
                    int globalIndex = 0;
                    foreach (Paragraph paragraph in Textbox.Paragraphs)
                    {
                        foreach (TextRun textRun in paragraph.TextRuns)
                        {
                            globalIndex++;
                            if (textRun == TextRun)
                            {
                                indexOfTextRun = globalIndex;
                            }
                            
                            // Waiting until at least a second run has been counted keeps a lone
                            // run unnumbered.
                            if(globalIndex>1 && indexOfTextRun!=-1)
                            {
                                return pathToParagraph + "/[" + indexOfTextRun + "]";
                            }
                        }
                    }

                    
                }
                return pathToParagraph;
            }
        }

        public LabelAssignmentType Type
        {
            get { return _type; }
        }

        public string Label
        {
            get { return _label; }
        }
    }

    public class LabelControl
    {
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Formats the label as "Name (Description)" for display.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, Description);    
        }
    }
}
