// Stand-in for the host's automation object (EnvDTE80.DTE2) with its OLE service provider: the
// open solution, the command table, the open documents and the shell's selection service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;

namespace VisualStudio.StandIn
{
    /// <summary>
    /// Unlike the host's DTE, only the solution, commands, documents, command execution and the
    /// selection service work here. The other members throw NotImplementedException.
    /// </summary>
    public class StandInDte : EnvDTE80.DTE2, Microsoft.VisualStudio.OLE.Interop.IServiceProvider
    {
        /// <summary>
        /// The host's command that opens a file in the editor; its argument is the quoted path.
        /// </summary>
        public const string FileOpenFileCommand = "File.OpenFile";

        private const int E_NOINTERFACE = unchecked((int)0x80004002);
        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        private readonly StandInSolution _solution;
        private readonly StandInCommands _commands;
        private readonly List<StandInDocument> _openDocuments = new List<StandInDocument>();
        private readonly StandInMonitorSelection _monitorSelection;

        /// <summary>
        /// The host with the solution of that .sln file open.
        /// </summary>
        public StandInDte(string solutionPath)
        {
            _solution = new StandInSolution(this, solutionPath);
            _commands = new StandInCommands(this);
            _monitorSelection = new StandInMonitorSelection(this);
        }

        /// <summary>
        /// Opens the file in the editor (or gives its document when already open) and makes it the
        /// active document.
        /// </summary>
        public StandInDocument OpenDocument(string path)
        {
            StandInDocument document = FindDocument(path);
            if (document == null)
            {
                document = new StandInDocument(this, path);
            }
            _openDocuments.Remove(document);
            _openDocuments.Add(document);
            return document;
        }

        /// <summary>
        /// The open document of the file, or null.
        /// </summary>
        public StandInDocument FindDocument(string path)
        {
            string fullName = Path.GetFullPath(path);
            return _openDocuments.FirstOrDefault(d => d.FullName == fullName);
        }

        internal IList<StandInDocument> OpenDocuments
        {
            get { return _openDocuments; }
        }

        /// <summary>
        /// The active document's window frame, or null when no document is open.
        /// </summary>
        internal StandInWindowFrame CurrentDocumentFrame
        {
            get { return _openDocuments.Count > 0 ? _openDocuments[_openDocuments.Count - 1].Frame : null; }
        }

        public EnvDTE.Solution Solution => _solution;
        public EnvDTE.Commands Commands => _commands;
        public EnvDTE.Documents Documents => new StandInDocuments(this);

        /// <summary>
        /// "File.OpenFile" opens the file named by the (quoted) argument. A registered add-in
        /// command goes to its add-in's QueryStatus and, when that reports it enabled, to Exec with
        /// the argument; a disabled command throws InvalidOperationException, an unknown one
        /// ArgumentException.
        /// </summary>
        public void ExecuteCommand(string CommandName, string CommandArgs = "")
        {
            if (CommandName == FileOpenFileCommand)
            {
                OpenDocument((CommandArgs ?? "").Trim().Trim('"'));
                return;
            }
            StandInCommand command = _commands.Find(CommandName);
            if (command == null)
            {
                // Here an unknown command throws ArgumentException and a disabled one throws
                // InvalidOperationException. The host's ExecuteCommand throws a COMException in
                // both cases.
                throw new ArgumentException("Command \"" + CommandName + "\" is not valid.");
            }
            var target = command.AddIn.Object as IDTCommandTarget;
            if (target == null)
            {
                throw new InvalidOperationException("The add-in of command \"" + CommandName + "\" is not loaded.");
            }
            vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
            object commandText = null;
            target.QueryStatus(CommandName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref commandText);
            if ((status & vsCommandStatus.vsCommandStatusEnabled) == 0)
            {
                throw new InvalidOperationException("Command \"" + CommandName + "\" is not available.");
            }
            object variantIn = CommandArgs;
            object variantOut = null;
            bool handled = false;
            target.Exec(CommandName, vsCommandExecOption.vsCommandExecOptionDoDefault, ref variantIn, ref variantOut, ref handled);
        }

        /// <summary>
        /// Offers the shell's selection service (SVsShellMonitorSelection) as IUnknown.
        /// </summary>
        public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
        {
            ppvObject = IntPtr.Zero;
            // Only this one service, asked for as IUnknown, is answered here. Any other service or
            // interface gives E_NOINTERFACE, although the host offers many services.
            if (guidService != typeof(SVsShellMonitorSelection).GUID || riid != IID_IUnknown)
            {
                return E_NOINTERFACE;
            }
            ppvObject = Marshal.GetIUnknownForObject(_monitorSelection);
            return 0;
        }

        // Not used by the add-in.
        public EnvDTE.Document ActiveDocument => throw new NotImplementedException();
        /// <summary>
        /// Like ActiveDocument above, these throw NotImplementedException, where the host's DTE
        /// returns a value.
        /// </summary>
        public string Name => throw new NotImplementedException();
        public string FileName => throw new NotImplementedException();
        public string Version => throw new NotImplementedException();
        public object CommandBars => throw new NotImplementedException();
        public EnvDTE.Windows Windows => throw new NotImplementedException();
        public EnvDTE.Events Events => throw new NotImplementedException();
        public EnvDTE.AddIns AddIns => throw new NotImplementedException();
        public EnvDTE.Window MainWindow => throw new NotImplementedException();
        public EnvDTE.Window ActiveWindow => throw new NotImplementedException();
        public EnvDTE.vsDisplay DisplayMode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.Properties get_Properties(string Category, string Page) => throw new NotImplementedException();
        public EnvDTE.SelectedItems SelectedItems => throw new NotImplementedException();
        public string CommandLineArguments => throw new NotImplementedException();
        public bool get_IsOpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        public EnvDTE.DTE DTE => throw new NotImplementedException();
        public int LocaleID => throw new NotImplementedException();
        public EnvDTE.WindowConfigurations WindowConfigurations => throw new NotImplementedException();
        public EnvDTE.Globals Globals => throw new NotImplementedException();
        public EnvDTE.StatusBar StatusBar => throw new NotImplementedException();
        public string FullName => throw new NotImplementedException();
        public bool UserControl { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.ObjectExtenders ObjectExtenders => throw new NotImplementedException();
        public EnvDTE.Find Find => throw new NotImplementedException();
        public EnvDTE.vsIDEMode Mode => throw new NotImplementedException();
        public EnvDTE.ItemOperations ItemOperations => throw new NotImplementedException();
        public EnvDTE.UndoContext UndoContext => throw new NotImplementedException();
        public EnvDTE.Macros Macros => throw new NotImplementedException();
        public object ActiveSolutionProjects => throw new NotImplementedException();
        public EnvDTE.DTE MacrosIDE => throw new NotImplementedException();
        public string RegistryRoot => throw new NotImplementedException();
        public EnvDTE.DTE Application => throw new NotImplementedException();
        public EnvDTE.ContextAttributes ContextAttributes => throw new NotImplementedException();
        public EnvDTE.SourceControl SourceControl => throw new NotImplementedException();
        public bool SuppressUI { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.Debugger Debugger => throw new NotImplementedException();
        public string Edition => throw new NotImplementedException();
        public EnvDTE80.ToolWindows ToolWindows => throw new NotImplementedException();
        public void Quit() => throw new NotImplementedException();
        public object GetObject(string Name) => throw new NotImplementedException();
        public EnvDTE.Window OpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        public EnvDTE.wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) => throw new NotImplementedException();
        public string SatelliteDllPath(string Path, string Name) => throw new NotImplementedException();
        public uint GetThemeColor(EnvDTE80.vsThemeColors Element) => throw new NotImplementedException();
    }
}
