using System;
using System.Windows.Forms;

using DeviceRemover.Globals;

namespace DeviceRemover.Classes
{
	internal sealed class DRGroupBoxClass : GroupBox
	{
		#region Private Variables	
	  private object tagEx;		
    #endregion	
				
    #region Constructor
		public DRGroupBoxClass() : base()
		{
			// Read once at construction; changing the setting later does not affect existing group
			// boxes.
			if ( DRStaticData.DeviceRemoverConfiguration.DoubleBufferControls )
			{
				SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true );
			}			
		
			DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent += new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate( DeviceRemoverOperations_DeviceRemoverInternalEvent );															
		}
		
		/// <summary>
		/// Forwards every internal event with this control as the sender and returns the shared
		/// handler's result.
		/// </summary>
		private object DeviceRemoverOperations_DeviceRemoverInternalEvent( object deviceRemoverEvent, object wParam, object lParam )
		{      			
			return DRStaticMethods.DeviceRemoverOperations.HandleDeviceRemoverInternalEvent( this, deviceRemoverEvent, wParam, lParam );
		}
		
		/// <summary>
		/// Detaches the internal event handler whenever the control is disposed, including
		/// disposal through the base type or by a parent form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate( DeviceRemoverOperations_DeviceRemoverInternalEvent );
			}
			
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// This hides rather than overrides Component.Dispose; the event is also detached by the
		/// Dispose( bool ) override, so disposal through any type releases it.
		/// </summary>
		public void Dispose()
		{			
			
			// Removing a newly built delegate still detaches the handler, because delegates
			// compare equal by target and method. Without this, the static event would keep this
			// control reachable after disposal.
			DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEvent -= new DRStaticMethods.DeviceRemoverOperations.DeviceRemoverInternalEventDelegate( DeviceRemoverOperations_DeviceRemoverInternalEvent );						
			
			base.Dispose();
		}
		#endregion
		
		#region Misc Properties
    [System.ComponentModel.Browsable( true )]
    [System.ComponentModel.Bindable( false )]
    [System.ComponentModel.DesignOnly( false )]
    [System.ComponentModel.Description( "Property to hold extended Object Information." )]
    [System.ComponentModel.DefaultValue( "" )]
    [System.ComponentModel.Category( "Extra Properties" )]
    [System.ComponentModel.ReadOnly( false )]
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
	}
}
