/*
 * Wrapper for one Win32 heap block, taken either from a private heap made by HeapCreate or from
 * the process heap. AllocateMemory must run first, because it sets the heap handle, pointer and
 * size that the other methods use. Those methods copy the block to bytes or a structure of type T,
 * zero it, compact it or free it. Most of them catch failures, store the exception in LastError
 * and return false, zero or default instead of throwing. Dispose or the finalizer releases the
 * block and destroys a private heap. When tracking is on, a static diagnostics counter rises on
 * each allocation and falls on each free.
 */
#region Using directives

using System;
using Microsoft.Win32;
using System.Security.Principal;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DeviceRemover.Globals;
using static DeviceRemover.Globals.DRStaticData;
using static DeviceRemover.Globals.DRStaticMethods;
using static DeviceRemover.Globals.DRWin32API;

#endregion


namespace DeviceRemover.Classes
{
	#region Win32 Managed Heap Memory Buffer Class

	/// <summary>
	/// T is the structure type that MemoryToStructure reads from the block.
	/// </summary>
	internal class DRHeapMemoryBufferClass<T> : IDisposable
	{
		~DRHeapMemoryBufferClass()
		{
			this.ReleaseMemoryResources();
		}


		#region Customization Properties

		object tagEx;

		[Category("Extra Properties")]
		[Description("Property to hold extended Object Information.")]
		[DefaultValue("")]
		[Bindable(false)]
		[Browsable(true)]
		[ReadOnly(false)]
		[DesignOnly(false)]
		public object TagEx
		{
			get
			{
				return tagEx;
			}

			set
			{
				tagEx = value;
			}
		}

		#endregion


		#region Disposable

		/// <summary>
		/// The free is attempted only if HeapValidate succeeds. Only a private heap is destroyed,
		/// never the process heap. Exceptions are swallowed because this also runs from the
		/// finalizer.
		/// </summary>
		void ReleaseMemoryResources()
		{
			try
			{
				if(Kernel32API.HeapValidate(heapHandle, HeapValidateFlags.HEAP_NO_FLAGS_ZERO, memoryBuffer))
				{
					Kernel32API.HeapFree(heapHandle, HeapFreeFlags.HEAP_NO_FLAGS_ZERO, memoryBuffer);
				}
				
				if(!useProcessHeap)
				{
					if(heapHandle!=IntPtr.Zero)
					{
						Kernel32API.HeapDestroy(heapHandle);
					}
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Ensures Dispose releases memory only once. The disposing argument is not used, so both
		/// paths release the same way.
		/// </summary>
		bool disposed = false;

		public void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				this.ReleaseMemoryResources();
				disposed = true;  
			}	
		}

	   public void Dispose()
	   {
		  // Call dispose with disposing = true.
		  Dispose(true);
		  // Take yourself off of the Finalization queue 
		  // to prevent finalization code from executing a second time.
		  GC.SuppressFinalize(this);
	   }
        
		#endregion


		Exception	lastError;
		/// <summary>
		/// One shared object stored in lastError after each successful operation, meaning error
		/// code zero.
		/// </summary>
		Win32Exception exceptionSuccess;

		IntPtr memoryBuffer;
		IntPtr heapHandle;

		int bufferSize;
		bool useProcessHeap;

		internal DRHeapMemoryBufferClass()
		{
			this.exceptionSuccess = new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS);
		}

		/// <summary>
		/// Passing true makes AllocateMemory use the process heap, and release then skips
		/// HeapDestroy. The parameterless constructor leaves the flag false, so a private heap is
		/// used.
		/// </summary>
		internal DRHeapMemoryBufferClass(bool useProcessOwnHeap)
		{
			this.useProcessHeap = useProcessOwnHeap;
			this.exceptionSuccess = new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_SUCCESS);
		}

		internal Exception LastError
		{
			get{return this.lastError;}
		}

		internal IntPtr MemoryBuffer
		{
			get {return this.memoryBuffer;}
			// The setter replaces the pointer without freeing the old block or changing
			// BufferSize.
			set {this.memoryBuffer = value;}
		}

		internal IntPtr HeapHandle
		{
			get {return this.heapHandle;}
		}

		internal int BufferSize
		{
			get {return this.bufferSize;}
		}

		/// <summary>
		/// Returns false without touching LastError when nothing is allocated. The pointer is
		/// reset after it is freed.
		/// </summary>
		internal bool FreeMemory()
		{
			try
			{
				if(this.memoryBuffer==IntPtr.Zero)
				{
					return false;
				}

				// The parameterless Win32Exception below takes the last Win32 error left by the
				// failed HeapFree.
				if(Kernel32API.HeapFree(this.heapHandle, HeapFreeFlags.HEAP_NO_FLAGS_ZERO, this.memoryBuffer))
				{
					this.memoryBuffer = IntPtr.Zero;
					this.lastError = this.exceptionSuccess;
					
					if(DRStaticData.DeviceRemoverDiagnostics.TrackMemoryUsage)
					{
						DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics--;

						if(DRStaticData.DeviceRemoverDiagnostics.PrintMemoryUsage)
						{
							DRWin32APIInternal.OutputDebugStringDeviceRemoverCRLF("Free Memory: "+DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics);
						}
					}
					
					return true;
				}

				throw new Win32Exception();
			}
			catch(Exception exception)
			{
				this.lastError = exception;
				return false;
			}
		}

		/// <summary>
		/// Returns HeapCompact's result. A zero result is treated as failure: it is recorded in
		/// LastError and 0 is returned.
		/// </summary>
		internal int CompactMemory()
		{
			try
			{
				int unusedUnCommitedMemoryLargestBlock = Kernel32API.HeapCompact(this.heapHandle, HeapCompactFlags.HEAP_NO_FLAGS_ZERO);

				if(unusedUnCommitedMemoryLargestBlock == 0)
				{
					throw new Win32Exception();
				}
				
				return unusedUnCommitedMemoryLargestBlock;
			}
			catch(Exception exception)
			{
				this.lastError = exception;
				return 0;
			}
		}

		internal bool IsMemoryAllocated()
		{
			if(this.memoryBuffer!=IntPtr.Zero)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// bufferSize is used both as the maximum size of a private heap and as the allocation
		/// size; initialSize applies only to a private heap. Returns the block pointer, or
		/// IntPtr.Zero with LastError set.
		/// </summary>
		internal IntPtr AllocateMemory(int initialSize, int bufferSize, HeapCreateFlags heapCreationFlags, HeapAllocFlags heapAllocationFlags)
		{
			try
			{
				if(!this.useProcessHeap)
				{
					 this.heapHandle = Kernel32API.HeapCreate(heapCreationFlags, initialSize, bufferSize);
				}
				else
				{
					this.heapHandle = Kernel32API.GetProcessHeap();
				}

				if(this.heapHandle!=IntPtr.Zero)
				{
					this.memoryBuffer = Kernel32API.HeapAlloc(this.heapHandle, heapAllocationFlags, bufferSize);

					if(this.memoryBuffer==IntPtr.Zero)
					{
						throw new Win32Exception();
					}

					// BufferSize is recorded only after the allocation succeeds; every later copy
					// and zeroing operation uses it.
					this.bufferSize = bufferSize;
				}
				else
				{
					throw new Win32Exception();
				}
				
				if(DRStaticData.DeviceRemoverDiagnostics.TrackMemoryUsage)
				{
					DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics++;

					if(DRStaticData.DeviceRemoverDiagnostics.PrintMemoryUsage)
					{
						DRWin32APIInternal.OutputDebugStringDeviceRemoverCRLF("Free Memory: "+DRStaticData.DeviceRemoverDiagnostics.MemoryUsageStatistics);
					}
				}

				this.lastError = this.exceptionSuccess;
				return this.memoryBuffer;
			}
			catch(Exception exception)
			{
				this.lastError = exception;
				return IntPtr.Zero;
			}
		}

		internal bool ZeroMemory()
		{
			try
			{
				// Clears all BufferSize bytes starting at the block pointer.
				bool isSucceeded = BinaryDataOperations.ZeroMemory(this.memoryBuffer, (uint)this.bufferSize);

				if(!isSucceeded)
				{
					throw new Win32Exception(0x35F8);
				}

				this.lastError = this.exceptionSuccess;
				return true;
			}
			catch(Exception exception)
			{
				this.lastError = exception;
				return false;
			}
		}

		/// <summary>
		/// Copies BufferSize bytes from the block into a new array. On any failure memoryBytes is
		/// set to null and the method returns false.
		/// </summary>
		internal bool GetMemoryBytes(ref byte[] memoryBytes)
		{
			try
			{
				byte[] arrayBytes = new byte[this.bufferSize];

				GCHandle memoryHandle = GCHandle.Alloc(arrayBytes, GCHandleType.Pinned);

				Marshal.Copy(this.memoryBuffer, arrayBytes, 0, this.bufferSize);

				memoryBytes = arrayBytes;
				memoryHandle.Free();

				this.lastError = this.exceptionSuccess;
				
				return true;
			}
			catch(Exception exception)
			{
				this.lastError = exception;
				memoryBytes = null;
				return false;
			}
		}

		internal T MemoryToStructure()
		{
		   try
		   {
			  // PtrToStructure builds a new managed copy of T from the block. Later changes to the
			  // block do not affect it.
			  T tempStructure = (T)Marshal.PtrToStructure(this.memoryBuffer, typeof(T));

			  if(tempStructure==null)
			  {
				  throw new NullReferenceException();
			  }

			  this.lastError = this.exceptionSuccess;
			  
			  return tempStructure;
		   }
		   catch(Exception exception)
		   {
			  this.lastError = exception;
			  return default(T);
		   }
		}

		/// <summary>
		/// With fDeleteOld false, whatever the block already holds is overwritten without being
		/// freed first. Unlike the other methods, this one leaves LastError unchanged.
		/// </summary>
		internal bool StructureToPtr(object structure)
		{
			try
			{
				Marshal.StructureToPtr(structure, this.memoryBuffer, false);

				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
	}

	#endregion
}
