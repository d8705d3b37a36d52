namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        public sealed partial class ProcessorInformation
        {
        }
    }
}
