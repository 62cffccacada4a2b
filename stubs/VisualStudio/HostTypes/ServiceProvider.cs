// Stand-in for the shell's managed ServiceProvider: a System.IServiceProvider over the host's OLE
// IServiceProvider (the served shell package's one needs WPF at run time).
using System;
using System.Runtime.InteropServices;

namespace Microsoft.VisualStudio.Shell
{
    public sealed class ServiceProvider : System.IServiceProvider
    {
        private static Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

        private readonly Microsoft.VisualStudio.OLE.Interop.IServiceProvider _serviceProvider;

        public ServiceProvider(Microsoft.VisualStudio.OLE.Interop.IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Queries the OLE provider for the service whose GUID is the type's GUID; null when the
        /// provider does not offer it.
        /// </summary>
        public object GetService(Type serviceType)
        {
            Guid service = serviceType.GUID;
            Guid iid = IID_IUnknown;
            IntPtr unknown;
            int hr = _serviceProvider.QueryService(ref service, ref iid, out unknown);
            if (hr < 0 || unknown == IntPtr.Zero)
            {
                return null;
            }
            try
            {
                return Marshal.GetObjectForIUnknown(unknown);
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }
    }
}
