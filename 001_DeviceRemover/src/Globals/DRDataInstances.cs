/*
 * Two static fields, for the user environment and the application configuration, that the whole
 * program shares; nothing here assigns them.
 */
#region Using directives


using static DeviceRemover.Globals.DRDataStructures;

#endregion

namespace DeviceRemover.Globals
{
	#region Internal Data Instances Class

	internal class DRDataInstances
	{
		public static UserEnvironment UserEnvironment;
		public static ApplicationConfigurationSettings ApplicationConfiguration;
	}

	#endregion
}
