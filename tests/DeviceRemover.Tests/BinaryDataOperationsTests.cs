using System;
using System.Runtime.InteropServices;
using System.Text;
using DeviceRemover.Globals;
using Xunit;
using BinaryDataOperations = DeviceRemover.Globals.DRStaticMethods.BinaryDataOperations;

namespace DeviceRemover.Tests
{
    /// <summary>
    /// The conversions the device views rest on: REG_MULTI_SZ blocks (hardware and compatible IDs), the joined
    /// and cropped texts of the list columns and tool tips, hex bytes, and flag tests of the Windows flags.
    /// </summary>
    public class BinaryDataOperationsTests
    {
        [Fact]
        public void MultiStringBlockIsReadUpToItsEmptyStringOrTheEndOfTheBuffer()
        {
            Assert.Equal(new[] { @"PCI\VEN_1234&DEV_1111", "*PNP0A03" }, ReadBlock("PCI\\VEN_1234&DEV_1111\0*PNP0A03\0\0ignored\0\0"));
            Assert.Equal(new[] { "a", "bc" }, ReadBlock("a\0bc"));
            Assert.Empty(ReadBlock("\0\0"));
            Assert.Null(BinaryDataOperations.ConvertPtrToStringArrayUnicode(IntPtr.Zero, 8));
        }

        private static string[] ReadBlock(string block)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(block);
            IntPtr buffer = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, buffer, bytes.Length);
                return BinaryDataOperations.ConvertPtrToStringArrayUnicode(buffer, (uint)bytes.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Fact]
        public void StringArraysAreJoinedAndSlicedAsTheColumnsAndCommandsUseThem()
        {
            Assert.Equal("A;B;C", BinaryDataOperations.ReturnStringFromStringArray(new[] { "A", "B", "C" }, ";"));
            Assert.Equal(string.Empty, BinaryDataOperations.ReturnStringFromStringArray(null, ";"));
            Assert.Equal(new[] { "ID1", "ID2" }, BinaryDataOperations.GetStringArrayFromArrayStartAtIndex(new[] { "DEVICE", "REMOVE", "ID1", "ID2" }, 2));
            Assert.Empty(BinaryDataOperations.GetStringArrayFromArrayStartAtIndex(new[] { "DEVICE" }, 3));
            Assert.Equal("cmd arg", BinaryDataOperations.ReturnStringFromStringArrayStartAtElement(new[] { "plugin", "cmd", "arg" }, 1));
        }

        [Fact]
        public void LongTextsAreCroppedWithTheSuffixAndBytesShownAsHexPairs()
        {
            Assert.Equal("abc ...", BinaryDataOperations.CropStringToLimit("abcdef", 3, " ..."));
            Assert.Equal("abc", BinaryDataOperations.CropStringToLimit("abc", 3, " ..."));
            Assert.Equal(string.Empty, BinaryDataOperations.CropStringToLimit(null, 3, " ..."));
            Assert.Equal("01 AB FF", BinaryDataOperations.ConvertByteArrayTo16HexString(new byte[] { 0x01, 0xAB, 0xFF }));
        }

        [Fact]
        public void FlagIsSetOnlyWhenAllItsBitsAreSet()
        {
            DRWin32API.SpDevInstallParamsFlags installFlags = DRWin32API.SpDevInstallParamsFlags.DI_NEEDREBOOT;

            Assert.True(BinaryDataOperations.IsFlagSet(installFlags, DRWin32API.SpDevInstallParamsFlags.DI_NEEDREBOOT));
            Assert.False(BinaryDataOperations.IsFlagSet(installFlags, DRWin32API.SpDevInstallParamsFlags.DI_NEEDRESTART));
            Assert.False(BinaryDataOperations.IsFlagSet(installFlags, DRWin32API.SpDevInstallParamsFlags.DI_NEEDREBOOT | DRWin32API.SpDevInstallParamsFlags.DI_NEEDRESTART));
            Assert.True(BinaryDataOperations.IsFlagSet(installFlags, default(DRWin32API.SpDevInstallParamsFlags)));
        }
    }
}
