// Stand-in for the host's add-in object (EnvDTE.AddIn) that it hands to OnConnection.
using System;

namespace VisualStudio.StandIn
{
    public class StandInAddIn : EnvDTE.AddIn
    {
        private readonly StandInDte _dte;

        /// <param name="progId">The add-in's ProgID, its full class name; its commands are named after it.</param>
        /// <param name="satelliteDllPath">The full path of the add-in's DLL.</param>
        public StandInAddIn(StandInDte dte, string progId, string satelliteDllPath)
        {
            _dte = dte;
            ProgID = progId;
            Name = progId;
            SatelliteDllPath = System.IO.Path.GetFullPath(satelliteDllPath);
        }

        public string ProgID { get; private set; }

        /// <summary>
        /// The friendly name; the ProgID unless set.
        /// </summary>
        public string Name { get; set; }
        public string SatelliteDllPath { get; private set; }
        public EnvDTE.DTE DTE => _dte;

        /// <summary>
        /// The add-in's instance (IDTExtensibility2, and IDTCommandTarget for its commands).
        /// </summary>
        public object Object { get; set; }

        // Not used by the add-in.
        public string Description { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool Connected { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.AddIns Collection => throw new NotImplementedException();
        public string Guid => throw new NotImplementedException();
        public void Remove() => throw new NotImplementedException();
    }
}
