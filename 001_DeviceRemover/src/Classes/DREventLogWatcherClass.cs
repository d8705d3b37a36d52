/*
 * Watches one event log and raises EntryWritten with an EventLogEntryWrittenEventArgs for each new
 * entry. On Windows Vista or later it subscribes through WMI to the creation of Win32_NTLogEvent
 * instances for the log. On earlier systems it uses an EventLog component's EntryWritten event.
 * The same OS check picks the branch in InitializeStartupData, StartWatching, StopWatching and
 * Dispose, so only one of the two underlying objects is created and used. Callers construct the
 * watcher, attach to EntryWritten, then call StartWatching. Errors from start, stop and the
 * internal handlers are not thrown; they are stored in LastException.
 */
using System;

using System.ComponentModel;
using System.Diagnostics;
using System.Management;

using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRDataStructures;


namespace DeviceRemover.Classes
{
    /// <summary>
    ///  Class that allows the reading of EventArrived events that occur in the Event log just in the
    /// moment they occur.
    /// This class wraps a C# System.Diagnostics.EventLog class and a System.Management.ManagementEventWatcher
    /// class to work as expected, depending on the machine's OS.
    /// </summary>
    internal sealed class DREventLogWatcherClass
    {

        #region Delegage definition

        /// <summary>
        /// Handlers receive the sender of the underlying WMI or EventLog event, not this watcher,
        /// together with arguments built from the new entry.
        /// </summary>
        public delegate void EventLogEntryWrittenEventDelegate(Object sender, EventLogEntryWrittenEventArgs e);

        #endregion


        #region private members

        /// <summary>
        /// On Vista or later only the WMI query and watcher are set; otherwise only eventLog is
        /// set, and the other fields stay null.
        /// </summary>
        WqlEventQuery wqlqeEventLogWritten;
        ManagementEventWatcher mewEventLogWatcher;
        EventLog eventLog;


        /// <summary>
        /// The log name chooses which log is watched: it goes into the WQL filter or into the
        /// EventLog.Log property.
        /// </summary>
        String evtLogName, evtComputerName, evtSourceName;

        /// <summary>
        /// Holds the outcome of the latest start, stop or handled entry. That is either the real
        /// error or, after success, an exception carrying the system message for the success code,
        /// so it is not null once any of those has run.
        /// </summary>
        Exception lastException;


        #endregion

        #region Event Exposition


        /// <summary>
        /// The internal handlers return without building arguments when no handler is attached.
        /// </summary>
        public event EventLogEntryWrittenEventDelegate EntryWritten;


        #endregion

        #region Constructors

        /// <summary>
        /// Defaults to the Application log; computer and source stay null.
        /// </summary>
        public DREventLogWatcherClass()
        {
            evtLogName = "Application";
            evtComputerName = null;
            evtSourceName = null;

            InitializeStartupData();
        }


        public DREventLogWatcherClass(String eventLogName, String computerName, String sourceName)
        {
            evtLogName = eventLogName;
            evtComputerName = computerName;
            evtSourceName = sourceName;

            InitializeStartupData();
        }

        #endregion

        #region Class Destructor

        /// <summary>
        /// Tears down whichever object the OS branch created: the WMI watcher is stopped before it
        /// is disposed, and the EventLog stops raising events first. Removing a handler with a new
        /// delegate instance works because delegates compare equal by target and method. The class
        /// does not implement IDisposable, so callers must call this explicitly.
        /// </summary>
        public void Dispose()
        {
            if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
            {
                if (mewEventLogWatcher != null)
                {
                    mewEventLogWatcher.Stop();
                    mewEventLogWatcher.EventArrived -= new EventArrivedEventHandler(mewEventLogWatcher_EventArrived);
                    mewEventLogWatcher.Dispose();
                }
            }

            else
            {

                if (eventLog != null)
                {
                    eventLog.EnableRaisingEvents = false;
                    eventLog.EntryWritten -= new EntryWrittenEventHandler(eventLog_EntryWritten);
                    eventLog.Dispose();
                }
            }
        }



        // Populate all needed data in this private method.
        void InitializeStartupData()
        {

            if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
            {
                // Backslashes are doubled before quotes are escaped; in the other order, the
                // backslash just added before each quote would be doubled as well. A null log name
                // becomes an empty string, and a name such as a'b becomes a\'b inside the quoted
                // WQL literal.
                String escapedLogName = (evtLogName ?? String.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

                // Matches the creation of any Win32_NTLogEvent instance whose LogFile equals the
                // escaped log name.
                wqlqeEventLogWritten = new WqlEventQuery("__InstanceCreationEvent",
                                                         "TargetInstance ISA 'Win32_NTLogEvent' AND " +
                                                         "TargetInstance.LogFile ='" + escapedLogName + "'");

                // The watcher is only built and hooked here; events flow once StartWatching calls
                // Start.
                mewEventLogWatcher = new ManagementEventWatcher(wqlqeEventLogWritten);
                mewEventLogWatcher.EventArrived += new EventArrivedEventHandler(mewEventLogWatcher_EventArrived);
            }

            else
            {
                // A new EventLog targets the local machine; EnableRaisingEvents stays off until
                // StartWatching sets it.
                eventLog = new System.Diagnostics.EventLog();
                eventLog.Log = evtLogName;
                eventLog.EntryWritten += new EntryWrittenEventHandler(eventLog_EntryWritten);
            }

        }


        /// <summary>
        /// Copies the fields of the new Win32_NTLogEvent into the argument object, then raises
        /// EntryWritten. Each property is read in its own try block, so a missing or unconvertible
        /// value leaves that field at its default while the rest are still filled. This path sets
        /// EventCode, EventType, InsertionStrings, Logfile and RecordNumber, which the EventLog
        /// path does not. It leaves EventLogName, EntryType, Index and InstanceId unset.
        /// </summary>
        void mewEventLogWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            if (EntryWritten != null)
            {
                try
                {
                    SetLastException(null);

                    EventLogEntryWrittenEventArgs eventArgs = new EventLogEntryWrittenEventArgs();

                    // TargetInstance carries the created log entry; it is disposed when this block
                    // ends, before subscribers run, so the arguments hold only values already read
                    // from it.
                    using (ManagementBaseObject baseObject = e.NewEvent["TargetInstance"] as ManagementBaseObject)
                    {

                        try
                        {
                            // Convert.ToUInt16 turns a null property into 0 rather than throwing.
                            eventArgs.CategoryNumber = Convert.ToUInt16(baseObject["Category"]);
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.Category = baseObject["CategoryString"] as String;
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.MachineName = baseObject["ComputerName"] as String;
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.Data = baseObject["Data"] as Byte[];
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.EventCode = Convert.ToUInt16(baseObject["EventCode"]);
                        }
                        catch
                        {
                        }

                        try
                        {
                            // EventIdentifier goes through ToString, so a null value throws and is
                            // swallowed, leaving EventId at its default.
                            eventArgs.EventId = Convert.ToUInt32(baseObject["EventIdentifier"].ToString());
                        }
                        catch
                        {
                        }

                        // For example an EventType of 3 gives 1 << 2 = 4.
                        try
                        {
                            // WMI's EventType counts 1 to 5 (error, warning, information, audit
                            // success, audit failure); EventLogEntryType has the flags 1, 2, 4, 8, 16.
                            eventArgs.EventType = (EventLogEntryType)(1 << (Convert.ToInt32(baseObject["EventType"]) - 1));
                        }
                        catch
                        {
                        }

                        try
                        {
                            String[] insertionStrings = baseObject["InsertionStrings"] as String[];

                            // An empty array is stored as null, so consumers only need the null
                            // check.
                            if (insertionStrings != null && insertionStrings.Length > 0)
                            {
                                eventArgs.InsertionStrings = insertionStrings;
                            }

                            else
                            {
                                eventArgs.InsertionStrings = null;
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.Logfile = baseObject["Logfile"] as String;
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.Message = baseObject["Message"] as String;

                            if (eventArgs.InsertionStrings != null && eventArgs.InsertionStrings.Length > 0)
                            {
                                String dummmy = String.Format(eventArgs.Message, eventArgs.InsertionStrings);
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.RecordNumber = Convert.ToUInt32(baseObject["RecordNumber"]);
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.Source = baseObject["SourceName"] as String;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // WMI gives times as strings; the helper converts them, and any
                            // failure leaves the time at its default.
                            eventArgs.TimeGenerated = GlobalizationOperations.GetDateTimefromUTCString(baseObject["TimeGenerated"] as String);
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.TimeWritten = GlobalizationOperations.GetDateTimefromUTCString(baseObject["TimeWritten"] as String);
                        }
                        catch
                        {
                        }

                        try
                        {
                            eventArgs.UserName = baseObject["User"] as String;
                        }
                        catch
                        {
                        }


                    }


                    // Raised on the thread that delivered the WMI event; an exception from a
                    // subscriber lands in the catch below and is kept in LastException.
                    EntryWritten(sender, eventArgs);
                }
                catch (Exception error)
                {
                    SetLastException(error);
                }

            }
        }


        /// <summary>
        /// Copies each property of the written EventLogEntry into the shared argument type and
        /// raises EntryWritten. The casts of CategoryNumber, EventID and Index are unchecked unless
        /// the project enables checking, so a negative value wraps instead of throwing. Any
        /// exception here, including one from a subscriber, goes to LastException.
        /// </summary>
        void eventLog_EntryWritten(object sender, EntryWrittenEventArgs e)
        {
            if (EntryWritten != null)
            {
                try
                {
                    SetLastException(null);

                    EventLogEntryWrittenEventArgs eventArgs = new EventLogEntryWrittenEventArgs();

                    eventArgs.EventLogName = evtLogName;

                    eventArgs.Category = e.Entry.Category;
                    eventArgs.CategoryNumber = (UInt16)e.Entry.CategoryNumber;
                    eventArgs.Data = e.Entry.Data;
                    eventArgs.EntryType = e.Entry.EntryType;
                    eventArgs.EventId = (UInt32)e.Entry.EventID;
                    eventArgs.Index = (UInt32)e.Entry.Index;
                    eventArgs.InstanceId = e.Entry.InstanceId;
                    eventArgs.MachineName = e.Entry.MachineName;
                    eventArgs.Message = e.Entry.Message;
                    eventArgs.Source = e.Entry.Source;
                    eventArgs.TimeGenerated = e.Entry.TimeGenerated;
                    eventArgs.TimeWritten = e.Entry.TimeWritten;
                    eventArgs.UserName = e.Entry.UserName;

                    EntryWritten(sender, eventArgs);
                }
                catch (Exception error)
                {
                    SetLastException(error);
                }

            }
        }



        #endregion

        #region Misc Private Methods

        /// <summary>
        /// Passing null records success by storing a new exception whose message is the system text
        /// for the success code. Anything thrown while doing so is ignored, and the previous value
        /// stays.
        /// </summary>
        void SetLastException(Exception error)
        {
            try
            {
                if (error == null)
                {
                    lastException = new Exception(new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS).Message);
                }

                else
                {
                    lastException = error;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Property Definitions

        public Exception LastException
        {
            get
            {
                return lastException;
            }
        }


        DRDataStructures.TriStateResult isWatchingEvents;
        /// <summary>
        /// True after a successful start, False after a successful stop, Unknown after either
        /// fails.
        /// </summary>
        public DRDataStructures.TriStateResult IsWatchingEvents
        {
            get
            {
                return isWatchingEvents;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true and sets IsWatchingEvents to True on success. Calling it while already True
        /// throws a Win32Exception with code 170. The catch turns that into a false return, stores
        /// the exception in LastException and sets IsWatchingEvents to Unknown.
        /// </summary>
        public Boolean StartWatching()
        {
            try
            {
                SetLastException(null);

                if (isWatchingEvents == TriStateResult.True)
                {
                    throw new Win32Exception(170);
                }


                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    mewEventLogWatcher.Start();
                }

                else
                {
                    eventLog.EnableRaisingEvents = true;
                }

                isWatchingEvents = TriStateResult.True;

                return true;
            }
            catch (Exception error)
            {
                isWatchingEvents = TriStateResult.Unknown;

                SetLastException(error);
                return false;
            }
        }


        /// <summary>
        /// Runs whether or not watching was started. On success it sets IsWatchingEvents to False;
        /// on failure it sets Unknown and stores the error in LastException.
        /// </summary>
        public Boolean StopWatching()
        {
            try
            {
                SetLastException(null);

                if (DRStaticData.WindowsEnvironment.IsWindowsVistaOrUpper)
                {
                    mewEventLogWatcher.Stop();
                }

                else
                {
                    eventLog.EnableRaisingEvents = false;
                }

                isWatchingEvents = TriStateResult.False;

                return true;
            }
            catch (Exception error)
            {
                isWatchingEvents = TriStateResult.Unknown;

                SetLastException(error);
                return false;
            }
        }

        #endregion
    }
}
