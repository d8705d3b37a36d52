using System;
using Microsoft.Win32;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Tag of a node in the filtered devices tree: the registry key the node stands for and the
    /// object whose details the node shows (a RegistryKey, or the OperatingSystem for the root).
    /// </summary>
    internal class TargetRegistryFilterKeyProperty
    {
        public TargetRegistryFilterKeyProperty(RegistryKey targetRegistryKey, object targetObjectInfo)
        {
            TargetRegistryKey = targetRegistryKey;
            TargetObjectInfo = targetObjectInfo;
        }

        /// <summary>
        /// The registry key of the node.
        /// </summary>
        public RegistryKey TargetRegistryKey { get; private set; }

        /// <summary>
        /// The object whose details the node shows.
        /// </summary>
        public object TargetObjectInfo { get; private set; }
    }
}
