namespace DeviceRemover.Classes
{
    using System;
    using System.Web;
    using System.Linq;
    using System.Runtime;
    using System.Media;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Security.AccessControl;
    using System.Management;
    using System.Management.Instrumentation;
    using System.Runtime.CompilerServices;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;
    using DeviceRemover.Globals;
    using static DeviceRemover.Globals.DRStaticMethods;
    using static DeviceRemover.Globals.DRWin32API;
    using static DeviceRemover.Globals.DRDataStructures;

    ///<summary>
    ///Driver watcher class to signal and raise events for when operating system drivers are being manipulated
    ///</summary>
    internal sealed class DRServicesAndDriversWatcherClass
    {
        //=================================
        //Public members
        //=================================

        ///<summary>
        ///Last exception
        ///</summary>
        public Exception LastException
        {
            get
            {
                return lastException;
            }

            set
            {
                lastException = value;
            }
        }

        ///<summary>
        ///Driver changes delegate
        ///</summary>
        public delegate void DriverEventDelegate(Object sender, DRDataStructures.OperatingSystemDriver systemDriverObject, ServiceOrDriverActionType driverActionType);
        /// <summary>
        /// ManagementEventWatcher raises EventArrived on a worker thread, so both events reach
        /// subscribers off the UI thread. Handlers that touch Windows Forms controls must marshal
        /// to it.
        /// </summary>
        public event DriverEventDelegate DriverEvent;

        ///<summary>
        ///Service changes delegate
        ///</summary>
        public delegate void ServiceEventDelegate(Object sender, DRDataStructures.OperatingSystemService systemServiceObject, ServiceOrDriverActionType serviceActionType);
        public event ServiceEventDelegate ServiceEvent;

        ///<summary>
        ///Indicates whether events are being watched
        ///</summary>
        public TriStateResult IsWatchingEvents
        {
            get
            {
                return isWatchingEvents;
            }
        }


        //=================================
        //Private members
        //=================================
        private TriStateResult isWatchingEvents;
        /// <summary>
        /// All six queries use WITHIN 1, so WMI polls once a second. A change may be reported up to
        /// about a second late, and one that comes and goes inside a poll can be missed.
        /// </summary>
        private WqlEventQuery wqlqeServiceCreation;
        private WqlEventQuery wqlqeServiceRemoval;
        private WqlEventQuery wqlqeServiceChange;
        private ManagementEventWatcher mewServiceCreationWatcher;
        private ManagementEventWatcher mewServiceRemovalWatcher;
        private ManagementEventWatcher mewServiceChangeWatcher;
        private WqlEventQuery wqlqeDriverCreation;
        private WqlEventQuery wqlqeDriverRemoval;
        private WqlEventQuery wqlqeDriverChange;
        private ManagementEventWatcher mewDriverCreationWatcher;
        private ManagementEventWatcher mewDriverRemovalWatcher;
        private ManagementEventWatcher mewDriverChangeWatcher;
        private Exception lastException;


        //=================================
        //Public methods and operators
        //=================================
        ///<summary>
        ///Constructor for Driver Watcher Class.
        ///</summary>
        public DRServicesAndDriversWatcherClass()
            : base()
        {
            //Create service change 
            this.wqlqeServiceChange = new WqlEventQuery("__InstanceModificationEvent", new TimeSpan(0, 0, 1), "TargetInstance ISA 'Win32_Service'");
            //Create service creation
            this.wqlqeServiceCreation = new WqlEventQuery("__InstanceCreationEvent", new TimeSpan(0, 0, 1), "TargetInstance ISA 'Win32_Service'");
            //Create service deletion
            this.wqlqeServiceRemoval = new WqlEventQuery("__InstanceDeletionEvent", new TimeSpan(0, 0, 1), "TargetInstance ISA 'Win32_Service'");

            //Create service change
            this.mewServiceChangeWatcher = new ManagementEventWatcher(this.wqlqeServiceChange);
            this.mewServiceChangeWatcher.EventArrived += new EventArrivedEventHandler(mewServiceChangeWatcher_EventArrived);

            //Create service creation
            this.mewServiceCreationWatcher = new ManagementEventWatcher(this.wqlqeServiceCreation);
            this.mewServiceCreationWatcher.EventArrived += new EventArrivedEventHandler(mewServiceCreationWatcher_EventArrived);

            //Create service deletion
            this.mewServiceRemovalWatcher = new ManagementEventWatcher(this.wqlqeServiceRemoval);
            this.mewServiceRemovalWatcher.EventArrived += new EventArrivedEventHandler(mewServiceRemovalWatcher_EventArrived);

            //Create driver change 
            this.wqlqeDriverChange = new WqlEventQuery("__InstanceModificationEvent", new TimeSpan(0, 0, 1), "TargetInstance ISA 'Win32_SystemDriver'");
            //Create driver creation
            this.wqlqeDriverCreation = new WqlEventQuery("__InstanceCreationEvent", new TimeSpan(0, 0, 1), "TargetInstance ISA 'Win32_SystemDriver'");
            //Create driver deletion
            this.wqlqeDriverRemoval = new WqlEventQuery("__InstanceDeletionEvent", new TimeSpan(0, 0, 1), "TargetInstance ISA 'Win32_SystemDriver'");

            //Create driver change
            this.mewDriverChangeWatcher = new ManagementEventWatcher(this.wqlqeDriverChange);
            this.mewDriverChangeWatcher.EventArrived += new EventArrivedEventHandler(mewDriverChangeWatcher_EventArrived);

            //Create driver creation
            this.mewDriverCreationWatcher = new ManagementEventWatcher(this.wqlqeDriverCreation);
            this.mewDriverCreationWatcher.EventArrived += new EventArrivedEventHandler(mewDriverCreationWatcher_EventArrived);

            //Create driver deletion
            this.mewDriverRemovalWatcher = new ManagementEventWatcher(this.wqlqeDriverRemoval);
            this.mewDriverRemovalWatcher.EventArrived += new EventArrivedEventHandler(mewDriverRemovalWatcher_EventArrived);
        }

        /// <summary>
        /// For a deletion event, TargetInstance holds the object as it was just before removal.
        /// </summary>
        void mewDriverRemovalWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            //Raise the driver event at this point
            PrepareAndFireEvent(e.NewEvent, ServiceOrDriverActionType.Deleted, false);
        }

        void mewDriverCreationWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            //Raise the driver event at this point
            PrepareAndFireEvent(e.NewEvent, ServiceOrDriverActionType.Created, false);
        }

        /// <summary>
        /// For a modification event, only TargetInstance, the new state, is passed on.
        /// PreviousInstance is not forwarded.
        /// </summary>
        void mewDriverChangeWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            //Raise the driver event at this point
            PrepareAndFireEvent(e.NewEvent, ServiceOrDriverActionType.Changed, false);
        }

        void mewServiceRemovalWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            //Raise the service event at this point
            PrepareAndFireEvent(e.NewEvent, ServiceOrDriverActionType.Deleted, true);
        }

        void mewServiceCreationWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            //Raise the service event at this point
            PrepareAndFireEvent(e.NewEvent, ServiceOrDriverActionType.Created, true);
        }

        void mewServiceChangeWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            //Raise the service event at this point
            PrepareAndFireEvent(e.NewEvent, ServiceOrDriverActionType.Changed, true);
        }

        ///<summary>
        ///This method prepares the driver event to be raised and mamepulates the driver object information as needed
        ///</summary>
        private void PrepareAndFireEvent(ManagementBaseObject managementObject, ServiceOrDriverActionType actionType, bool isServiceEvent)
        {
            // All three event kinds carry the affected object in TargetInstance. isServiceEvent
            // alone decides which type it is mapped to and which event fires.
            ManagementBaseObject targetInstanceObject = managementObject["TargetInstance"] as ManagementBaseObject;

            //Check type
            if (isServiceEvent)
            {
                // Nothing is raised when the mapping gives null or nobody has subscribed, so such
                // a notification is dropped without a trace.
                DRDataStructures.OperatingSystemService systemServiceObject;

                //Apply management object to service object
                systemServiceObject = (DRDataStructures.OperatingSystemService)RuntimeOperations.ApplyManagagementBaseObjectToObject(targetInstanceObject, typeof(DRDataStructures.OperatingSystemService), null);

                //Check for validity
                if (systemServiceObject != null && this.ServiceEvent != null)
                {
                    //Raise event for consumers
                    this.ServiceEvent(this, systemServiceObject, actionType);
                }
            }
            else
            {
                DRDataStructures.OperatingSystemDriver systemDriverObject;

                //Apply management object to driver object
                systemDriverObject = (DRDataStructures.OperatingSystemDriver)RuntimeOperations.ApplyManagagementBaseObjectToObject(targetInstanceObject, typeof(DRDataStructures.OperatingSystemDriver), null);

                //Check for validity
                if (systemDriverObject != null && this.DriverEvent != null)
                {
                    //Raise event for consumers
                    this.DriverEvent(this, systemDriverObject, actionType);
                }
            }
        }

        ///<summary>
        ///Class destructor to dispose objects
        ///</summary>
        public void Dispose()
        {  
            //Dispose management event watchers
            if (mewDriverCreationWatcher != null)
            {
                // Each watcher is null-checked on its own, so one null field does not skip
                // disposing the others.
                mewDriverCreationWatcher.Dispose();
            }

            if (mewDriverChangeWatcher != null)
            {
                mewDriverChangeWatcher.Dispose();
            }

            if (mewDriverRemovalWatcher != null)
            {
                mewDriverRemovalWatcher.Dispose();
            }

            //Dispose management event watchers
            if (mewServiceCreationWatcher != null)
            {
                mewServiceCreationWatcher.Dispose();
            }

            if (mewServiceChangeWatcher != null)
            {
                mewServiceChangeWatcher.Dispose();
            }

            if (mewServiceRemovalWatcher != null)
            {
                mewServiceRemovalWatcher.Dispose();
            }
        }

        ///<summary>
        ///This method starts the watcher 
        ///</summary>
        public bool StartWatching()
        {
            // Watchers start one by one. If one throws, those already started keep running, which
            // is why the state becomes Unknown rather than False.
            try
            {
                    //Reset last error
                    SetLastException(null);

                    //Start management event watchers
                    this.mewDriverChangeWatcher.Start();
                    this.mewDriverCreationWatcher.Start();
                    this.mewDriverRemovalWatcher.Start();

                    //Start management event watchers
                    this.mewServiceChangeWatcher.Start();
                    this.mewServiceCreationWatcher.Start();
                    this.mewServiceRemovalWatcher.Start();

                    // This is set only once all six watchers have started.
                    this.isWatchingEvents = TriStateResult.True;

                    return true;
            }
            catch (Exception error)
            {
                //Mark
                this.isWatchingEvents = TriStateResult.Unknown;

                //Set last exception
                SetLastException(error);

                return false;
            }
        }

        ///<summary>
        ///This method stops the watcher 
        ///</summary>
        public bool StopWatching()
        {
            // On a failure part of the way through, some watchers may already be stopped and
            // others not, so the state is marked Unknown.
            try
            {
                    //Reset last error
                SetLastException(null);

                    //Stop shared management event watchers
                this.mewDriverChangeWatcher.Stop();
                this.mewDriverCreationWatcher.Stop();
                this.mewDriverRemovalWatcher.Stop();

                    //Stop management event watchers
                this.mewServiceChangeWatcher.Stop();
                this.mewServiceCreationWatcher.Stop();
                this.mewServiceRemovalWatcher.Stop();

                this.isWatchingEvents = TriStateResult.False;

                return true;
            }
            catch (Exception error)
            {
                //Mark
                this.isWatchingEvents = TriStateResult.Unknown;

                //Set last exception
                SetLastException(error);

                return false;
            }
        }

        //=================================
        //Private methods and operators
        //=================================

        ///<summary>
        ///Internal method to set last exception
        ///</summary>
        private void SetLastException(Exception error)
        {
            // Passing null does not leave LastException null. It stores an exception carrying the
            // system text for error code 0, so after a start or stop LastException always has a
            // message to show.
            try
            {
                //Check if an exception is given
                if (error == null)
                {
                    lastException = new Exception(new System.ComponentModel.Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS).Message);
                }
                //Set from parameter
                else
                {
                    lastException = error;
                }
            }
            catch
            {
                //Do nothing
            }
        }
    }
}
