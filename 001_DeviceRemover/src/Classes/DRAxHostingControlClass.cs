using System;
using System.Windows.Forms;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// This class is used as a hosting control for ActiveX components
    /// </summary>
    internal sealed class DRAxHostingControlClass : AxHost
    {
        /// <summary>
        /// Create a new instance of the AxHost class to use as a hosting control
        /// </summary>
        /// <param name="clsidProgId"></param>
        public DRAxHostingControlClass(String clsidProgId) : base(clsidProgId)
        {
        }
    }
}
