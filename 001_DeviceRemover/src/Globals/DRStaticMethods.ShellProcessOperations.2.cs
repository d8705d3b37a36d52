using System;
using System.Drawing;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class ShellProcessOperations
        {
            /// <summary>
            /// Starts an application through the shell, elevated where needed; the same start
            /// as ProcessOperations.ExecuteApplication_Elevated_ThrowsException. The icon (may be
            /// null) is set on the started application's main window. Any failure is thrown.
            /// </summary>
            public static void ExecuteApplication_Elevated_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters, Icon applicationIcon)
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_Elevated_ThrowsException(applicationTitle, applicationPath, applicationParameters, applicationIcon);
            }

            /// <summary>
            /// Starts an application without elevation where possible; the same start as
            /// ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException. The
            /// icon (may be null) is set on the started application's main window. Any failure
            /// is thrown.
            /// </summary>
            public static void ExecuteApplication_NonElevatedIfPossible_ThrowsException(string applicationTitle, string applicationPath, string applicationParameters, Icon applicationIcon)
            {
                DRStaticMethods.ProcessOperations.ExecuteApplication_NonElevatedIfPossible_ThrowsException(applicationTitle, applicationPath, applicationParameters, applicationIcon);
            }
        }
    }
}
