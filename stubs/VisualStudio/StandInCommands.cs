// Stand-in for the host's command table (EnvDTE80.Commands2, EnvDTE.Command): an add-in's named
// commands, registered as "<add-in ProgID>.<name>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VisualStudio.StandIn
{
    public class StandInCommands : EnvDTE80.Commands2
    {
        private readonly StandInDte _dte;
        private readonly List<StandInCommand> _commands = new List<StandInCommand>();

        public StandInCommands(StandInDte dte)
        {
            _dte = dte;
        }

        /// <summary>
        /// The registered command of that full name, or null.
        /// </summary>
        public StandInCommand Find(string name)
        {
            return _commands.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// Registers the add-in's command "<ProgID>.<Name>"; throws ArgumentException when a
        /// command of that name exists.
        /// </summary>
        public EnvDTE.Command AddNamedCommand2(EnvDTE.AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, object Bitmap, ref object[] ContextUIGUIDs, int vsCommandStatusValue, int CommandStyleFlags, EnvDTE80.vsCommandControlType ControlType)
        {
            string fullName = AddInInstance.ProgID + "." + Name;
            if (Find(fullName) != null)
            {
                throw new ArgumentException("The command \"" + fullName + "\" already exists.");
            }
            var command = new StandInCommand(_dte, this, fullName, AddInInstance);
            _commands.Add(command);
            return command;
        }

        /// <summary>
        /// A command by its full name; throws ArgumentException when there is none.
        /// </summary>
        public EnvDTE.Command Item(object index, int ID)
        {
            StandInCommand command = Find(index as string);
            if (command == null)
            {
                throw new ArgumentException("No command \"" + index + "\".");
            }
            return command;
        }

        public IEnumerator GetEnumerator() => _commands.ToList().GetEnumerator();
        public EnvDTE.DTE DTE => _dte;

        // Not used by the add-in.
        public int Count => throw new NotImplementedException();
        public EnvDTE.DTE Parent => throw new NotImplementedException();
        public void Add(string Guid, int ID, ref object Control) => throw new NotImplementedException();
        public void Raise(string Guid, int ID, ref object CustomIn, ref object CustomOut) => throw new NotImplementedException();
        public void CommandInfo(object CommandBarControl, out string Guid, out int ID) => throw new NotImplementedException();
        public EnvDTE.Command AddNamedCommand(EnvDTE.AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, int Bitmap, ref object[] ContextUIGUIDs, int vsCommandDisabledFlagsValue) => throw new NotImplementedException();
        public object AddCommandBar(string Name, EnvDTE.vsCommandBarType Type, object CommandBarParent, int Position) => throw new NotImplementedException();
        public void RemoveCommandBar(object CommandBar) => throw new NotImplementedException();
        public void UpdateCommandUI(bool PerformImmediately) => throw new NotImplementedException();
    }

    public class StandInCommand : EnvDTE.Command
    {
        private readonly StandInDte _dte;
        private readonly StandInCommands _collection;
        private readonly string _name;

        public StandInCommand(StandInDte dte, StandInCommands collection, string name, EnvDTE.AddIn addIn)
        {
            _dte = dte;
            _collection = collection;
            _name = name;
            AddIn = addIn;
        }

        /// <summary>
        /// The add-in whose object (an IDTCommandTarget) handles the command.
        /// </summary>
        public EnvDTE.AddIn AddIn { get; private set; }

        public string Name => _name;
        public EnvDTE.Commands Collection => _collection;
        public EnvDTE.DTE DTE => _dte;

        // Not used by the add-in.
        public string Guid => throw new NotImplementedException();
        public int ID => throw new NotImplementedException();
        public bool IsAvailable => throw new NotImplementedException();
        public object Bindings { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string LocalizedName => throw new NotImplementedException();
        public object AddControl(object Owner, int Position) => throw new NotImplementedException();
        public void Delete() => throw new NotImplementedException();
    }
}
