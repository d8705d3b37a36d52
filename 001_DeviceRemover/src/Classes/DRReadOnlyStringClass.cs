/*
 * Class whose only member is TagEx, a designer-visible slot for one extra object; it holds no
 * string data itself.
 */
#region Using directives

using System;
using System.ComponentModel;

#endregion


namespace DeviceRemover.Classes
{
	#region ReadOnly String Class

	internal class DRReadOnlyStringClass 
	{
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
	}


	#endregion
}
