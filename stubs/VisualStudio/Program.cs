// Stand-in for starting the host with an add-in: loads the add-in that a registration file
// names, connects it as the host does, runs its command (its window opens) and disconnects it
// when that closes.
//
//   VisualStudio.StandIn.exe --addin <file.AddIn> <solution.sln> [--open P] [--dirty P] ...
//
// P is "Project/Folder/Report.rdl": a report open in the editor, unsaved for --dirty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Extensibility;

namespace VisualStudio.StandIn
{
    public static class Program
    {
        private const string Usage =
            "usage: VisualStudio.StandIn.exe --addin <file.AddIn> <solution.sln> [--open Project/Folder/Report.rdl] [--dirty Project/Folder/Report.rdl] ...";

        [STAThread]
        public static int Main(string[] args)
        {
            string addInFile = null;
            string solution = null;
            var open = new List<string>();
            var dirty = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                string option = args[i];
                if (option == "--addin" || option == "--open" || option == "--dirty")
                {
                    if (i + 1 >= args.Length)
                    {
                        return Fail(option + " needs a value.\n" + Usage);
                    }
                    string value = args[++i];
                    if (option == "--addin")
                    {
                        addInFile = value;
                    }
                    else
                    {
                        (option == "--open" ? open : dirty).Add(value);
                    }
                }
                else if (option.StartsWith("--") || solution != null)
                {
                    return Fail("unexpected argument " + option + "\n" + Usage);
                }
                else
                {
                    solution = option;
                }
            }
            if (addInFile == null || solution == null)
            {
                return Fail(Usage);
            }
            if (!File.Exists(solution))
            {
                return Fail("No solution " + solution + ".");
            }
            try
            {
                var dte = new StandInDte(solution);
                foreach (string report in open)
                {
                    OpenReport(dte, report);
                }
                foreach (string report in dirty)
                {
                    // As if the user had typed in it: the buffer differs from the file.
                    var textDocument = (EnvDTE.TextDocument)OpenReport(dte, report).Object("TextDocument");
                    textDocument.EndPoint.CreateEditPoint().Insert(Environment.NewLine);
                }
                AddInRegistration registration = AddInRegistration.Load(addInFile);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                RunAddIn(dte, registration);
                return 0;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is IOException || ex is FormatException || ex is System.Xml.XmlException)
            {
                return Fail(ex.Message);
            }
            catch (Exception ex)
            {
                return Fail(ex.ToString());
            }
        }

        /// <summary>
        /// What the host does with a registered add-in: create it, connect it (UI setup), tell it
        /// the start is complete, run its command, then shut it down.
        /// </summary>
        private static void RunAddIn(StandInDte dte, AddInRegistration registration)
        {
            Assembly assembly = Assembly.LoadFrom(registration.AssemblyPath);
            Type type = assembly.GetType(registration.FullClassName, true);
            object instance = Activator.CreateInstance(type);
            var extensibility = instance as IDTExtensibility2;
            if (extensibility == null)
            {
                throw new InvalidOperationException(registration.FullClassName + " does not implement IDTExtensibility2.");
            }
            var addIn = new StandInAddIn(dte, registration.FullClassName, assembly.Location)
            {
                Name = string.IsNullOrEmpty(registration.FriendlyName) ? registration.FullClassName : registration.FriendlyName,
                Object = instance
            };

            Array custom = new object[0];
            extensibility.OnConnection(dte, ext_ConnectMode.ext_cm_UISetup, addIn, ref custom);
            extensibility.OnStartupComplete(ref custom);

            StandInCommand command = dte.Commands.Cast<StandInCommand>().FirstOrDefault(c => c.AddIn == addIn);
            if (command == null)
            {
                throw new InvalidOperationException(addIn.Name + " registered no command.");
            }
            dte.ExecuteCommand(command.Name, "");

            extensibility.OnBeginShutdown(ref custom);
            extensibility.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
        }

        /// <summary>
        /// Opens "Project/Folder/Report.rdl" of the solution in the editor.
        /// </summary>
        private static StandInDocument OpenReport(StandInDte dte, string report)
        {
            string[] parts = report.Split('/');
            StandInProject project = dte.Solution.Projects.Cast<StandInProject>().FirstOrDefault(p => p.Name == parts[0]);
            string path = project == null || parts.Length < 2
                ? null
                : Path.Combine(project.ProjectDirectory, Path.Combine(parts.Skip(1).ToArray()));
            if (path == null || !File.Exists(path))
            {
                throw new ArgumentException("No report " + report + " in " + dte.Solution.FullName + ".");
            }
            return dte.OpenDocument(path);
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }
}
