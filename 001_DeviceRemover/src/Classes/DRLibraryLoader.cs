/*
 * Wraps a native helper that loads a library and resolves one exported procedure, filling a
 * DRLIBRARYINFO struct. The class exposes the module handle, procedure address and names from that
 * struct. Failures are stored in LastLoaderException and reported as false rather than thrown.
 * LoadLibraryAndGetProcAddress comes first, and FreeLibrary or the finalizer later releases the
 * module handle kept in the struct.
 */
using System;
using System.ComponentModel;
using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
    internal class DRLibraryLoader
    {
        /// <summary>
        /// Filled by the native call. The name properties and both release paths read from this
        /// struct.
        /// </summary>
        private DRWin32API.DRLIBRARYINFO drli;
        private Object tagEx;
        private IntPtr libraryHandle;
        private Exception lastLoaderException;
        private IntPtr libraryProcAddress;
        private String libraryName;
        private String libraryProcName;

        [DesignOnly(false)]
        [Category("Extra Properties")]
        [Description("Property to hold extended Object Information.")]
        [DefaultValue("")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Bindable(false)]
        public object TagEx
        {
            get { return this.tagEx; }
            set { this.tagEx = value; }
        }

        public IntPtr LibraryHandle
        {
            get { return libraryHandle; }
        }

        public Exception LastLoaderException
        {
            get { return lastLoaderException; }
            set { this.lastLoaderException = value; }
        }

        public IntPtr LibraryProcAddress
        {
            get { return libraryProcAddress; }
        }

        public String LibraryName
        {
            get { return this.drli.LpLibraryName; }
        }

        public String LibraryProcName
        {
            get { return this.drli.LpProcName; }
        }

        public DRLibraryLoader()
        {
            lastLoaderException = null;
            this.libraryProcAddress = System.IntPtr.Zero;
            this.libraryHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Frees the handle only while the struct still holds one. Because FreeLibrary zeroes it on
        /// success, an explicit free followed by finalization does not release the module twice.
        /// Exceptions are swallowed so nothing escapes the finalizer thread.
        /// </summary>
        ~DRLibraryLoader()
        {
            try
            {
                if (drli.hLibraryModuleHandle != IntPtr.Zero)
                {
                    DRWin32API.Kernel32API.FreeLibrary(drli.hLibraryModuleHandle);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true when nothing is loaded. If the native free fails, the parameterless
        /// Win32Exception captures the last Win32 error, and the handle stays set, so the finalizer
        /// tries again.
        /// </summary>
        public Boolean FreeLibrary()
        {
            try
            {
                if (drli.hLibraryModuleHandle != IntPtr.Zero)
                {
                    if (DRWin32API.Kernel32API.FreeLibrary(drli.hLibraryModuleHandle))
                    {
                        drli.hLibraryModuleHandle = IntPtr.Zero;
                        lastLoaderException = null;
                        return true;
                    }
                    else
                    {
                        lastLoaderException = new Win32Exception();
                        return false;
                    }
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                lastLoaderException = ex;
                return false;
            }
        }

        /// <summary>
        /// A successful load leaves any earlier LastLoaderException as it was.
        /// </summary>
        public Boolean LoadLibraryAndGetProcAddress(String LibraryName, String ProcName)
        {
            try
            {
                this.libraryName = LibraryName;
                this.libraryProcName = ProcName;
                Boolean ret = DRWin32API.DeviceRemoverLibraryAPI.DRLoadLibraryAndGetProcAddress(LibraryName,
                    ProcName, out drli);

                if (ret)
                {
                    libraryHandle = drli.hLibraryModuleHandle;
                    libraryProcAddress = drli.lpProcAddress;
                    return true;
                }
                else
                {
                    // The error code comes from the struct's dwLastError, filled by the native
                    // helper, and is cast to int for the Win32Exception constructor.
                    lastLoaderException = new Win32Exception((int)drli.dwLastError);
                    return false;
                }
            }
            catch (Exception ex)
            {
                lastLoaderException = ex;
                return false;
            }
        }
    }
}
