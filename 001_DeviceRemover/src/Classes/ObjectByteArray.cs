using System;
using System.ComponentModel;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Raw binary data (e.g. a REG_BINARY registry value) wrapped for display in a property grid,
    /// without any interpretation of its type.
    /// </summary>
    internal class ObjectByteArray
    {
        public ObjectByteArray(byte[] data)
        {
            Data = data ?? new byte[0];
        }

        [Category("Binary Data")]
        [Description("The raw bytes of the object.")]
        [ReadOnly(true)]
        public byte[] Data { get; private set; }

        [Category("Binary Data")]
        [Description("The number of bytes of the object.")]
        public int Length
        {
            get { return Data.Length; }
        }

        [Category("Binary Data")]
        [Description("The bytes of the object as hexadecimal values.")]
        public string HexadecimalData
        {
            get { return BitConverter.ToString(Data).Replace("-", " "); }
        }
    }
}
