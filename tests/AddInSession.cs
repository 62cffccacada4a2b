using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Dorveren.VisualStudio.Addin.Framework;
using Extensibility;
using Microsoft.ReportingServices.RdlObjectModel;
using VisualStudio.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LNConfigurator.Tests
{
    /// <summary>
    /// A copy of the sample solution, the LN server stand-in on a free loopback port that the
    /// copy's reports point at, the host stand-in on that copy, and the add-in connected to it
    /// through Connect as the host loads it.
    /// </summary>
    public sealed class AddInSession : IDisposable
    {
        public const string CommandName = "Dorveren.BusinessIntelligenceStudio.LNConfigurator.Connect.LNConfigurator";
        public const string SalesOrder = "SalesReports/SalesOrder.rdl";
        public const string Invoice = "SalesReports/Invoices/Invoice.rdl";
        public const string CreditNote = "SalesReports/Invoices/CreditNote.rdl";

        /// <summary>
        /// Each session gets a new folder name from a fresh GUID, so sessions never write into each
        /// other's copies. Dispose deletes it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lnconfigurator-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The port is chosen once per session. The constructor writes it into the copied files and
        /// starts the server on it.
        /// </summary>
        public readonly int Port = FreePort();
        public readonly Connect Connect = new Connect();
        public readonly StandInDte Dte;
        public readonly StandInAddIn HostAddIn;
        private readonly LNServer.Server server;

        public AddInSession()
        {
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Keeps the path below the sample folder: the Substring drops the sample folder
                // and its separator. So sample/SalesReports/SalesOrder.rdl lands at
                // Folder/SalesReports/SalesOrder.rdl.
                string copy = Path.Combine(Folder, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                // Every copied file has each Port=8312 replaced by the session port. For example,
                // Port=8312 becomes Port=51234 when FreePort gave 51234, so the copy's reports
                // reach this session's server.
                File.WriteAllText(copy, File.ReadAllText(file).Replace("Port=8312", "Port=" + Port));
            }
            // Only the folder is made. The add-in path given below points into it, but no file is
            // written there.
            Directory.CreateDirectory(Path.Combine(Folder, "addin"));
            // The server reads the copy's lndata.xml and listens on the session port before the
            // host and the add-in are set up.
            server = new LNServer.Server(Path.Combine(Folder, "lndata.xml"));
            server.Start(Port);

            Dte = new StandInDte(Path.Combine(Folder, "Reports.sln"));
            HostAddIn = new StandInAddIn(Dte, typeof(Connect).FullName, Path.Combine(Folder, "addin", "Dorveren.BusinessIntelligenceStudio.LNConfigurator.dll"));
            // This is set before OnConnection. StandInDte.ExecuteCommand hands a registered
            // command to its add-in's Object, which must be an IDTCommandTarget.
            HostAddIn.Object = Connect;
            // OnConnection takes custom by ref, so an empty array is passed in a variable.
            Array custom = new object[0];
            Connect.OnConnection(Dte, ext_ConnectMode.ext_cm_UISetup, HostAddIn, ref custom);
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped again so
            // that the server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static object Field(object owner, Type type, string name)
        {
            // GetField with these flags finds only fields declared on the given type itself, not
            // private fields of its base classes, so callers pass the declaring class. A missing
            // field gives null and then a NullReferenceException.
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public IAddIn AddIn
        {
            get { return (IAddIn)Field(Connect, typeof(Connect), "lnConfigurationAddIn"); }
        }

        /// <summary>
        /// What Show does before its dialog opens: fresh stores and one context for every
        /// controller.
        /// </summary>
        public void Open()
        {
            // The method is private to AbstractAddIn, so it is looked up on that type and invoked
            // on the add-in with no arguments.
            typeof(AbstractAddIn).GetMethod("SetControllersContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AddIn, null);
        }

        public T Controller<T>()
        {
            // Single throws when no controller is a T, or when more than one is.
            return ((List<Controller>)Field(AddIn, typeof(AbstractAddIn), "controllers")).OfType<T>().Single();
        }

        /// <summary>
        /// The panel, controller and buttons of the tree node whose controller is a T.
        /// </summary>
        public AddInPanel Panel<T>()
        {
            var form = Field(AddIn, typeof(TreeMenuAddIn), "addInForm");
            var panels = (Dictionary<System.Windows.Forms.TreeNode, AddInPanel>)Field(form, typeof(TreeMenuAddInForm), "panelMap");
            // panelMap maps each tree node to its panel. Single throws unless exactly one panel's
            // controller is a T.
            return panels.Values.Single(panel => panel.Controller is T);
        }

        public T Control<TController, T>(string name) where T : System.Windows.Forms.Control
        {
            // Find with true searches nested controls too. Single requires exactly one control
            // with that name.
            return (T)Panel<TController>().Panel.Controls.Find(name, true).Single();
        }

        public LNConfiguratorContext Context
        {
            get { return (LNConfiguratorContext)Controller<RdlSelectionController>().Context; }
        }

        public LNConfiguratorSolutionStore SolutionStore
        {
            get { return (LNConfiguratorSolutionStore)Context.SolutionStore; }
        }

        /// <summary>
        /// Opens the add-in and makes these reports the applicable ones.
        /// </summary>
        public void Select(params string[] reports)
        {
            Open();
            // Reports are given as paths relative to the session folder, such as SalesOrder.
            Controller<RdlSelectionController>().MoveToActive(reports.ToList());
        }

        public string PathOf(string report)
        {
            return Path.Combine(Folder, report);
        }

        public Report Load(string report)
        {
            return Report.Load(File.ReadAllBytes(PathOf(report)));
        }

        /// <summary>
        /// Sets the report file's write time back, so that a later save shows.
        /// </summary>
        public DateTime Age(string report)
        {
            // Uses a fixed time far in the past, so a save during the test gives a later write
            // time that the test can compare with the returned value.
            var time = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            File.SetLastWriteTimeUtc(PathOf(report), time);
            return time;
        }

        public void Dispose()
        {
            // The server is disposed first. An IOException while deleting, such as one from a file
            // still in use, is ignored so that cleanup does not fail the test.
            server.Dispose();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
