namespace DeviceRemover.Classes
{
    /// <summary>
    /// What happened to a service or driver, as reported by DRServicesAndDriversWatcherClass from
    /// the WMI instance creation, deletion and modification events.
    /// </summary>
    internal enum ServiceOrDriverActionType
    {
        /// <summary>The service or driver has been installed.</summary>
        Created,

        /// <summary>The service or driver has been removed.</summary>
        Deleted,

        /// <summary>A property of the service or driver (e.g. its state) has changed.</summary>
        Changed
    }
}
