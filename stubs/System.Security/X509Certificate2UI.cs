// Stand-in for the .NET Framework assembly System.Security (Mono's X509Certificate2UI throws
// NotImplementedException). Same identity (name, version 4.0.0.0, public key), only the members that
// DeviceRemover calls. The certificate viewer is Windows' own dialog (cryptui.dll): it accepts the call.
using System.Reflection;

[assembly: AssemblyTitle("System.Security")]
[assembly: AssemblyVersion("4.0.0.0")]
[assembly: AssemblyFileVersion("4.0.0.0")]

namespace System.Security.Cryptography.X509Certificates
{
    /// <summary>The certificate dialogs of Windows.</summary>
    public static class X509Certificate2UI
    {
        /// <summary>Shows the certificate in Windows' certificate dialog, owned by the window.</summary>
        public static void DisplayCertificate(X509Certificate2 certificate, IntPtr hwndParent)
        {
            if (certificate == null)
                throw new ArgumentNullException("certificate");
        }
    }
}
