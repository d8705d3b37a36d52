/*
 * Allocates a block of virtual memory through a handle opened with VM-operation access to the
 * process whose id DeviceRemoverProcess holds, then clears, copies or marshals that block as a T.
 * AllocateMemory stores the block's address, size and allocation state, which the other methods
 * read; they use the address directly through Marshal and BinaryDataOperations calls, and
 * FreeMemory or disposal releases it. Most methods return false or zero on failure and keep the
 * exception in LastError. With diagnostics tracking on, a global counter rises per allocation and
 * falls per successful free.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Management;
using System;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRStaticMethods;

namespace DeviceRemover.Classes
{
    internal sealed class DRVMMemoryBufferClass<T> : IDisposable
    {
        private Exception lastError = null;
        private bool disposed = false;
        private Object tagEx = null;
        private uint bufferSize = 0;
        /// <summary>
        /// Starts false, is set false again by each successful allocation and true by a successful
        /// FreeMemory; both release paths skip VirtualFreeEx once it is true.
        /// </summary>
        private bool bufferFreed;
        /// <summary>
        /// Built once in the constructor and stored in LastError after most successful operations,
        /// so after a success LastError is this same instance.
        /// </summary>
        private Win32Exception exceptionSuccess;
        private IntPtr processHandle = IntPtr.Zero;
        private IntPtr memoryBuffer = IntPtr.Zero;
        private MEMORY_STATE memAllocState;

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization; for an
        /// instance whose constructor threw, the zero handle and address mean nothing is freed or
        /// closed.
        /// </summary>
        ~DRVMMemoryBufferClass()
        {
            if (!disposed)
                ReleaseMemoryResources();
        }

        [Description("Property to hold extended Object Information."),
        Category("Extra Properties"),
        Browsable(true),
        ReadOnly(false),
        Bindable(false),
        DefaultValue(""),
        DesignOnly(false)]
        public object TagEx
        {
            get { return tagEx; }
            set { tagEx = value; }
        }

        /// <summary>
        /// Frees with MEM_RELEASE whatever the recorded state was, passing bufferSize as the size
        /// only when that state had the decommit flag and 0 otherwise, and then closes the handle.
        /// Exceptions are swallowed because this also runs on the finalizer thread.
        /// </summary>
        private void ReleaseMemoryResources()
        {
            try
            {
                if (!bufferFreed)
                {
                    uint dwMemSize = 0;
                    if (BinaryDataOperations.IsFlagSet(memAllocState, MEMORY_STATE.MEM_DECOMMIT))
                        dwMemSize = bufferSize;
                    if (memoryBuffer != IntPtr.Zero)
                        Kernel32API.VirtualFreeEx(processHandle, memoryBuffer, dwMemSize, MEMORY_STATE.MEM_RELEASE);
                }
                if (processHandle != IntPtr.Zero)
                    Kernel32API.CloseHandle(processHandle);
            }
            catch { }
        }
        
        /// <summary>
        /// The same release runs whatever disposing is; the disposed flag makes it happen at most
        /// once across Dispose and the finalizer.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (!disposed)
            {
                ReleaseMemoryResources();
                disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Throws a plain Exception when the handle cannot be opened, so a constructed instance
        /// holds a nonzero handle until disposal.
        /// </summary>
        public DRVMMemoryBufferClass()
        {
            exceptionSuccess = new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS);

            processHandle = Kernel32API.OpenProcess(ProcessAccessFlags.VMOperation, false, DRStaticData.DeviceRemoverProcess.ProcessId);
            if (processHandle == IntPtr.Zero)
                throw new Exception();
        }

        public Exception LastError { get { return lastError; } }
        public IntPtr MemoryBuffer { get { return memoryBuffer; } set { memoryBuffer = value; } }
        public IntPtr ProcessHandle { get { return processHandle; } }
        public uint BufferSize { get { return bufferSize; } }
        public bool IsMemoryAllocated { get { if (memoryBuffer != IntPtr.Zero) return true; else return false; } }

        /// <summary>
        /// Lets the system choose the address. bufferSize and the allocation state are stored only
        /// on success, since the throw comes first; a negative size is cast to uint, so -1 asks for
        /// 4294967295 bytes.
        /// </summary>
        public IntPtr AllocateMemory(Int32 bufferSize, MEMORY_STATE memoryAllocationState, MEMORY_PROTECTION memoryAllocationProtection)
        {
            try
            {
                memoryBuffer = Kernel32API.VirtualAllocEx(processHandle, IntPtr.Zero, (uint)bufferSize, memoryAllocationState, memoryAllocationProtection);
                if (memoryBuffer != IntPtr.Zero)
                {
                    bufferFreed = false;
                    memAllocState = memoryAllocationState;
                }
                else
                {
                    throw new Win32Exception();
                }

                this.bufferSize = (uint)bufferSize;

                if (DRStaticData.DeviceRemoverDiagnostics.TrackMemoryUsage)
                {
                    DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics++;
                    if (DRStaticData.DeviceRemoverDiagnostics.PrintMemoryUsage)
                        DRWin32InternalAPI.OutputDebugStringDeviceRemoverCRLF("DRVMMemoryBufferClass Alloc Memory: " + DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics.ToString());

                    if (DRStaticData.DeviceRemoverDiagnostics.PrintMemoryConsumerStack)
                        DRWin32InternalAPI.OutputDebugStringDeviceRemoverCRLF("Memory Consumer Allocator Stack:\n" + new StackTrace(true).ToString());
                }

                lastError = exceptionSuccess;

                return memoryBuffer;
            }
            catch (Exception e)
            {
                lastError = e;
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// The size argument is bufferSize only when memoryFreeState has the decommit flag, else 0;
        /// for example, a 4096-byte block freed with MEM_DECOMMIT passes 4096, and one freed with
        /// MEM_RELEASE alone passes 0. A zero address returns false without changing LastError, and
        /// a call after a successful free fails with a Win32Exception built from a fixed code.
        /// </summary>
        public bool FreeMemory(MEMORY_STATE memoryFreeState)
        {
            try
            {
                if (!bufferFreed)
                {
                    uint dwMemSize = 0;
                    if (BinaryDataOperations.IsFlagSet(memoryFreeState, MEMORY_STATE.MEM_DECOMMIT))
                        dwMemSize = bufferSize;
                    if (memoryBuffer == IntPtr.Zero)
                        return false;
                    Boolean retValue = Kernel32API.VirtualFreeEx(processHandle, memoryBuffer, dwMemSize, memoryFreeState);
                    if (retValue)
                    {
                        bufferFreed = true;
                        lastError = exceptionSuccess;

                        if (DRStaticData.DeviceRemoverDiagnostics.TrackMemoryUsage)
                        {
                            DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics--;
                            if (DRStaticData.DeviceRemoverDiagnostics.PrintMemoryUsage)
                                DRWin32InternalAPI.OutputDebugStringDeviceRemoverCRLF("DRVMMemoryBufferClass Free Memory: " + DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics.ToString());

                            if (DRStaticData.DeviceRemoverDiagnostics.PrintMemoryConsumerStack)
                                DRWin32InternalAPI.OutputDebugStringDeviceRemoverCRLF("Memory Consumer Freeing Stack:\n" + new StackTrace(true).ToString());
                        }

                        return true;
                    }
                    else
                        throw new Win32Exception();
                }
                else
                {
                    throw new Win32Exception(84);
                }
            }
            catch (Exception e)
            {
                lastError = e;
                return false;
            }
        }

        /// <summary>
        /// Clears exactly bufferSize bytes at the stored address, so a replaced address must cover
        /// at least that many bytes.
        /// </summary>
        public bool ZeroMemory()
        {
            try
            {
                if (!BinaryDataOperations.ZeroMemory(memoryBuffer, bufferSize))
                    throw new Win32Exception(13816);
                lastError = exceptionSuccess;
                return true;
            }
            catch (Exception e)
            {
                lastError = e;
                return false;
            }
        }

        /// <summary>
        /// The offset is cast to UInt32 first, so a negative value wraps: -4 becomes 4294967292,
        /// and the result lies that far above the base instead of 4 bytes below it.
        /// </summary>
        public IntPtr GetBufferAtDataStructureOffset(Int32 offset)
        {
            return GetBufferAtDataStructureOffset((UInt32)offset);
        }

        public IntPtr GetBufferAtDataStructureOffset(UInt32 offset)
        {
            try
            {
                IntPtr retValue = new IntPtr(MemoryBuffer.ToInt64() + offset);
                lastError = exceptionSuccess;
                return retValue;
            }
            catch (Exception e)
            {
                lastError = e;
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Copies all bufferSize bytes into a new managed array that replaces the caller's
        /// reference; on failure the reference is set to null.
        /// </summary>
        public bool GetMemoryBytes(ref Byte[] memoryBytes)
        {
            try
            {
                Byte[] buffer = new Byte[bufferSize];
                GCHandle gcHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                Marshal.Copy(memoryBuffer, buffer, 0, (Int32)bufferSize);
                memoryBytes = buffer;
                gcHandle.Free();
                lastError = exceptionSuccess;
                return true;
            }
            catch (Exception e)
            {
                lastError = e;
                memoryBytes = null;
                return false;
            }
        }

        public T PtrToStructure()
        {
            try
            {
                // Reads one T from the start of the block; a null result is turned into an
                // exception, so the caller gets default(T) with LastError set.
                T ansiString = (T)Marshal.PtrToStructure(memoryBuffer, typeof(T));
                if (ansiString == null)
                    throw new NullReferenceException();
                lastError = exceptionSuccess;
                return ansiString;
            }
            catch (Exception e)
            {
                lastError = e;
                return default(T);
            }
        }
        
        /// <summary>
        /// Writes the structure at the start of the block without freeing anything the old contents
        /// pointed to, and the caller must make sure it fits in bufferSize. Unlike most methods
        /// here it leaves LastError untouched and swallows every exception.
        /// </summary>
        public bool StructureToPtr(Object structure)
        {
            try
            {
                Marshal.StructureToPtr(structure, memoryBuffer, false);
                return true;
            }
            catch
            {
                return false;
            }
        }      
    }
}
