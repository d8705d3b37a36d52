/*
 * Takes a snapshot of an assembly's identity as plain strings and exposes each one through a
 * read-only property that carries designer attributes, so a property grid can list them under one
 * category. The constructor is the only place the values are set, so the object never reflects
 * later changes to the source AssemblyName.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
namespace DeviceRemoverStartupHelper
{
	/// <summary>
	/// Summary description for AssemblyNameReadOnlyInfo.
	/// </summary>
	public class AssemblyNameReadOnlyInfo
	{
		/// <summary>
		/// Each field holds the string form of one AssemblyName member, filled once in the
		/// constructor and never reassigned.
		/// </summary>
		private string		codeBase;
		private string		cultureInfo;
		private string		flags;
		private string		fullName;
		private string		hashAlgorithm;
		private string 		name;
		private string		version;
		private string		versionCompatibility;

		/// <summary>
		/// aname must be non-null, and so must its CultureInfo and Version, because ToString is
		/// called on them directly. A null one throws here and no object is built.
		/// </summary>
		public AssemblyNameReadOnlyInfo(AssemblyName aname) 
		{
			codeBase		= aname.CodeBase;
			cultureInfo		= aname.CultureInfo.ToString();
			// Flags and the other enum values become their enum names, for example "PublicKey",
			// rather than numbers.
			flags			= aname.Flags.ToString();
			fullName		= aname.FullName;
			hashAlgorithm	= aname.HashAlgorithm.ToString();
			name			= aname.Name;
			version			= aname.Version.ToString();
			versionCompatibility = aname.VersionCompatibility.ToString();
		}

		/// <summary>
		/// ReadOnly(true) stops a property grid from editing the value, and Category groups all
		/// eight properties together. DefaultValue("") means a grid shows any non-empty value in
		/// bold as differing from the default.
		/// </summary>
		[Description("The Device Remover Assembly Code Base Information"), 
		Browsable(true), DefaultValue(""), ReadOnly(true), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverCodeBase
		{
			get { return this.codeBase;  }
		}

		[Description("The Device Remover Assembly Culture Info Information"), 
		Browsable(true), DefaultValue(""), ReadOnly(true), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverCultureInfo
		{
			get {return this.cultureInfo; }
		}


		[Description("The Device Remover Assembly Flags Information"), 
		Browsable(true), DefaultValue(""), ReadOnly(true), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverFlags
		{
			get {return this.flags;}
		}
		
		[Description("The Device Remover Assembly Full Name Information"), 
		Browsable(true), DefaultValue(""), ReadOnly(true), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverFullName
		{
			get {return this.fullName;}
		}
		
		[Description("The Device Remover Assembly hash Algorithm Information"), 
		Browsable(true), DefaultValue(""), ReadOnly(true), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverHashAlgorithm
		{
			get {return this.hashAlgorithm;}
		}

		/// <summary>
		/// The attributes are in a different order here, which has no effect because attribute
		/// order does not matter.
		/// </summary>
		[Description("The Device Remover Assembly Name Information"), 
		Browsable(true),  ReadOnly(true), DefaultValue(""), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverName
		{
			get {return this.name;}
		}

		[Description("The Device Remover Assembly Version Information"), 
		Browsable(true), DefaultValue(""), ReadOnly(true), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverVersion
		{
			get {return this.version;}
		}

		[Description("The Device Remover Assembly Version Compatbility Information"), 
		Browsable(true), DefaultValue(""), ReadOnly(true), 
		Bindable(false), Category("Device Remover Assembly Information"),
		DesignOnly(false)]
		public string DeviceRemoverVersionCompatibility
		{
			// Holds the enum name of VersionCompatibility as captured at construction.
			get {return this.versionCompatibility;}
		}




	}
}
