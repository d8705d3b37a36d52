/*
 * Opens a handle to another process by id, reads raw bytes or one pointer-sized value from its
 * address space, and then flushes and closes the handle. Each public call first resets the stored
 * error to success and, on failure, records the Win32Exception instead of throwing, so callers
 * test the bool or zero result and then read LastWin32Exception or LastWin32ErrorCode.
 * OpenProcessMemory must run first because every read uses the handle it stores, and
 * CloseProcessMemory or Dispose releases it.
 */
using System.Management;
using System;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRWin32API;
using static DeviceRemover.Globals.DRDataStructures;
using System.ComponentModel;

namespace DeviceRemover.Classes
{
    internal class DRProcessMemoryOperationClass : IDisposable
    {
        private Win32Exception lastWin32Exception;
        private Int32 lastWin32ErrorCode;
        private IntPtr processHandle = IntPtr.Zero;

        /// <summary>
        /// A null argument means success: the code becomes 0 and the exception is a fresh one built
        /// from the success code; otherwise the exception's ErrorCode is copied.
        /// </summary>
        private void SetLastWin32Exception(Win32Exception win32Error)
        {
            try
            {
                if (win32Error == null)
                {
                    lastWin32ErrorCode = 0;
                    lastWin32Exception = new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS);
                }
                else
                {
                    lastWin32ErrorCode = win32Error.ErrorCode;
                    lastWin32Exception = win32Error;
                }
            }
            catch { }
        }

        public Win32Exception LastWin32Exception { get { return lastWin32Exception; } }
        public Int32 LastWin32ErrorCode { get { return lastWin32ErrorCode; } }
        public IntPtr ProcessHandle { get { return processHandle; } }

        public bool OpenProcessMemory(Int32 processId, ProcessAccessFlags openFlags)
        {
            try
            {
                SetLastWin32Exception(null);
                // The handle is not inheritable; the parameterless Win32Exception below picks up
                // the error that OpenProcess left as the thread's last Win32 error.
                processHandle = Kernel32API.OpenProcess(openFlags, false, processId);
                if (processHandle == IntPtr.Zero)
                    throw new Win32Exception();
                return true;
            }
            catch (Win32Exception e)
            {
                SetLastWin32Exception(e);
                return false;
            }
        }
    
        /// <summary>
        /// Reads IntPtr.Size bytes at the address and decodes them as a 32-bit or 64-bit integer
        /// according to the processor flag; for example, on a 64-bit little-endian machine the
        /// bytes 10 00 00 00 00 00 00 00 decode to 16. Zero is returned on failure, which a caller
        /// can tell apart from a stored zero only through LastWin32ErrorCode.
        /// </summary>
        public IntPtr ReadProcessMemoryIntPtr(IntPtr memoryAddress)
        {
            try
            {
                Byte[] result = new Byte[System.IntPtr.Size];
                
                SetLastWin32Exception(null);
                
                if (ReadProcessMemory(memoryAddress, result.Length, out result))
                {
                    if (DRStaticData.ProcessorInformation.Is32BitProcessor)
                        return (IntPtr)BitConverter.ToInt32(result, 0);
                    else
                        return (IntPtr)BitConverter.ToInt64(result, 0);
                }
                else
                {
                    return IntPtr.Zero;
                }
            }
            catch (Win32Exception e)
            {
                SetLastWin32Exception(e);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Allocates a fresh buffer of sizeToRead bytes and hands it out only if the kernel call
        /// succeeds, otherwise the out buffer is null. A negative size makes the array allocation
        /// throw OverflowException, which is not a Win32Exception and so leaves this method.
        /// </summary>
        public bool ReadProcessMemory(IntPtr memoryAddress, Int32 sizeToRead, out Byte[] memoryBuffer)
        {
            try
            {
                UInt32 dwBytesWritten = 0;
                Byte[] memBuffer = new Byte[sizeToRead];
               
                SetLastWin32Exception(null);
                
                Boolean retValue = Kernel32API.ReadProcessMemory(processHandle, memoryAddress, memBuffer, (uint)sizeToRead, out dwBytesWritten);
                
                if (retValue)
                {
                    memoryBuffer = memBuffer;
                    return true;
                }
                else
                    throw new Win32Exception();
            }
            catch (Win32Exception e)
            {
                SetLastWin32Exception(e);
                memoryBuffer = null;
                return false;
            }
        }

        /// <summary>
        /// Widens a 32-bit address to IntPtr and reuses the overload above.
        /// </summary>
        public bool ReadProcessMemory(Int32 memoryAddress, Int32 sizeToRead, out Byte[] memoryBuffer)
        {
            return ReadProcessMemory(new IntPtr(memoryAddress), sizeToRead, out memoryBuffer);
        }

        public bool CloseProcessMemory()
        {
            try
            {
                SetLastWin32Exception(null);
                // The instruction cache is flushed before the handle is closed. The handle field
                // is reset to zero after closing.
                FlushProcess();
                return CloseProcess();
            }
            catch (Win32Exception e)
            {
                SetLastWin32Exception(e);
                return false;
            }
        }

        /// <summary>
        /// Passes a zero base address and zero size, so no particular range is named; both callers
        /// ignore the result.
        /// </summary>
        private bool FlushProcess()
        {
            return Kernel32API.FlushInstructionCache(processHandle, IntPtr.Zero, 0);
        }

        private bool CloseProcess()
        {
            bool closed = Kernel32API.CloseHandle(processHandle);
            // Clearing the field whatever CloseHandle returned is what lets Dispose skip a handle
            // already closed here.
            processHandle = IntPtr.Zero;
            return closed;
        }

        public DRProcessMemoryOperationClass()
        {
            
        }

        public void Dispose()
        {
            // Dispose flushes and closes the handle only if it is still open.
            if (processHandle != IntPtr.Zero)
            {
                FlushProcess();
                CloseProcess();
            }
        }
    }
}
