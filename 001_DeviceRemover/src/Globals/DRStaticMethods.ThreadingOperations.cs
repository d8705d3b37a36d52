using System;
using System.Collections.Generic;
using System.ComponentModel;

using static DeviceRemover.Globals.DRWin32API;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The ThreadingOperations Class handles operations on the threads of running processes.
        /// </summary>
        public sealed partial class ThreadingOperations
        {
            #region Constants

            /// <summary>
            /// The exit code given to a thread that is terminated from outside.
            /// </summary>
            private const uint TerminatedThreadExitCode = 1;

            #endregion

            #region Public Methods

            /// <summary>
            /// Tests whether a thread with the given id still runs in any process of the system,
            /// from a fresh process list, so a thread that has ended is not found any more.
            /// </summary>
            /// <param name="threadId">The id of the thread.</param>
            /// <returns>True if the thread is found, false otherwise.</returns>
            public static bool IsThreadAlive(int threadId)
            {
                try
                {
                    return IsThreadOfProcess(-1, threadId);
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            /// <summary>
            /// Terminates one thread of a process. The thread must belong to the given process, so
            /// a thread id that was reused by another process meanwhile is not hit. The thread is
            /// opened with terminate access and ended with exit code 1; its handle is closed again
            /// in every case.
            /// </summary>
            /// <param name="processId">The id of the process that owns the thread.</param>
            /// <param name="threadId">The id of the thread.</param>
            /// <param name="terminateException">Set to the failure, or to null on success.</param>
            /// <returns>True if the thread was terminated, false otherwise.</returns>
            public static bool TerminateThread(int processId, int threadId, ref Exception terminateException)
            {
                IntPtr threadHandle = IntPtr.Zero;

                try
                {
                    if (!IsThreadOfProcess(processId, threadId))
                        throw new ArgumentException("The Thread \"" + threadId.ToString() + "\" does not belong to the Process \"" + processId.ToString() + "\" (anymore).");

                    threadHandle = Kernel32API.OpenThread(ThreadAccess.TERMINATE, false, (UInt32)threadId);

                    if (threadHandle == IntPtr.Zero)
                        throw new Win32Exception();

                    if (!Kernel32API.TerminateThread(threadHandle, TerminatedThreadExitCode))
                        throw new Win32Exception();

                    terminateException = null;
                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    terminateException = exceptionInfo;
                    return false;
                }
                finally
                {
                    if (threadHandle != IntPtr.Zero)
                        Kernel32API.CloseHandle(threadHandle);
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// True if the process (any process for -1) currently has a thread with the given id.
            /// </summary>
            private static bool IsThreadOfProcess(int processId, int threadId)
            {
                List<DRDataStructures.DRProcessThread> processThreads = null;
                Exception threadsError = null;

                if (!ProcessOperations.GetAllProcessThreadsManaged(processId, ref processThreads, ref threadsError))
                    throw threadsError;

                return processThreads.Exists(processThread => processThread.Id == threadId);
            }

            #endregion
        }
    }
}
