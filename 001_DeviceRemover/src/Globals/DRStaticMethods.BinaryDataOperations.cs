using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace DeviceRemover.Globals
{
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// The BinaryDataOperations Class handles conversions between raw memory, byte arrays,
        /// strings, string arrays and flag values.
        /// </summary>
        public sealed partial class BinaryDataOperations
        {
            #region Constants

            /// <summary>
            /// Bytes in one megabyte, the unit of ConvertToMBString.
            /// </summary>
            private const double BytesPerMegabyte = 1024.0 * 1024.0;

            /// <summary>
            /// Size of the zero block that ZeroMemory copies over unmanaged memory in one step.
            /// </summary>
            private const int ZeroBlockSize = 4096;

            #endregion

            #region Public Methods - Flags

            /// <summary>
            /// Tests whether every bit of flagToCheck is set in the value. A flag of 0 is always
            /// set. Both values are compared as their raw bit patterns, so this also works for
            /// enumerations that are not marked with the Flags attribute (for example a PE machine
            /// signature).
            /// </summary>
            /// <param name="value">The value holding the flags.</param>
            /// <param name="flagToCheck">The flag (or combination of flags) to look for.</param>
            /// <returns>True if all bits of flagToCheck are set in value, false otherwise.</returns>
            public static bool IsFlagSet<T>(T value, T flagToCheck) where T : struct, Enum
            {
                ulong valueBits = GetEnumBits(value);
                ulong flagBits = GetEnumBits(flagToCheck);

                return (valueBits & flagBits) == flagBits;
            }

            #endregion

            #region Public Methods - Memory and Byte Arrays

            /// <summary>
            /// Fills the given number of bytes of unmanaged memory with zeros.
            /// </summary>
            /// <param name="memoryBuffer">The start of the memory block.</param>
            /// <param name="bufferSize">The number of bytes to clear.</param>
            /// <returns>True if the memory was cleared, false for a zero pointer or on failure.</returns>
            public static bool ZeroMemory(IntPtr memoryBuffer, uint bufferSize)
            {
                if (memoryBuffer == IntPtr.Zero)
                    return false;

                try
                {
                    byte[] zeroBlock = new byte[(int)Math.Min(bufferSize, (uint)ZeroBlockSize)];
                    long offset = 0;

                    // The block is copied piecewise so a large buffer does not need an equally
                    // large managed array.
                    while (offset < bufferSize)
                    {
                        int chunkLength = (int)Math.Min((long)zeroBlock.Length, bufferSize - offset);
                        Marshal.Copy(zeroBlock, 0, new IntPtr(memoryBuffer.ToInt64() + offset), chunkLength);
                        offset += chunkLength;
                    }

                    return true;
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return false;
                }
            }

            /// <summary>
            /// Fills the given number of bytes of unmanaged memory with zeros. A negative size is
            /// rejected.
            /// </summary>
            /// <param name="memoryBuffer">The start of the memory block.</param>
            /// <param name="bufferSize">The number of bytes to clear.</param>
            /// <returns>True if the memory was cleared, false otherwise.</returns>
            public static bool ZeroMemory(IntPtr memoryBuffer, int bufferSize)
            {
                if (bufferSize < 0)
                    return false;

                return ZeroMemory(memoryBuffer, (uint)bufferSize);
            }

            /// <summary>
            /// Sets every byte of the array to zero. The same array is cleared and returned; a null
            /// array stays null.
            /// </summary>
            /// <param name="byteArray">The array to clear.</param>
            /// <returns>The cleared array.</returns>
            public static byte[] ZeroByteArray(ref byte[] byteArray)
            {
                if (byteArray != null)
                    Array.Clear(byteArray, 0, byteArray.Length);

                return byteArray;
            }

            /// <summary>
            /// Formats bytes as hexadecimal pairs separated by spaces, for example { 0x01, 0xAB }
            /// gives "01 AB". A null or empty array gives an empty string.
            /// </summary>
            /// <param name="byteArray">The bytes to format.</param>
            /// <returns>The hexadecimal text.</returns>
            public static string ConvertByteArrayTo16HexString(byte[] byteArray)
            {
                if (byteArray == null || byteArray.Length == 0)
                    return string.Empty;

                StringBuilder hexString = new StringBuilder(byteArray.Length * 3);

                for (int index = 0; index < byteArray.Length; index++)
                {
                    if (index > 0)
                        hexString.Append(' ');
                    hexString.Append(byteArray[index].ToString("X2", CultureInfo.InvariantCulture));
                }

                return hexString.ToString();
            }

            /// <summary>
            /// Reads a REG_MULTI_SZ block: UTF-16 strings, each ended by a null character, the
            /// whole list ended by an empty string. Only the first byteLength bytes are read, so a
            /// block without its final terminator still ends at the buffer size. For example the 12
            /// bytes of "a\0bc\0\0" give { "a", "bc" }.
            /// </summary>
            /// <param name="memoryBuffer">The start of the block.</param>
            /// <param name="byteLength">The size of the block in bytes.</param>
            /// <returns>The strings of the block, an empty array for an empty block, or null for a zero pointer or on failure.</returns>
            public static string[] ConvertPtrToStringArrayUnicode(IntPtr memoryBuffer, uint byteLength)
            {
                if (memoryBuffer == IntPtr.Zero)
                    return null;

                try
                {
                    int charCount = (int)(byteLength / 2);
                    char[] characters = new char[charCount];

                    if (charCount > 0)
                        Marshal.Copy(memoryBuffer, characters, 0, charCount);

                    List<string> strings = new List<string>();
                    int start = 0;

                    for (int index = 0; index < charCount; index++)
                    {
                        if (characters[index] == '\0')
                        {
                            // An empty string ends the list.
                            if (index == start)
                                break;

                            strings.Add(new string(characters, start, index - start));
                            start = index + 1;
                        }
                        else if (index == charCount - 1)
                        {
                            // The last string reaches the end of the buffer without a terminator.
                            strings.Add(new string(characters, start, index - start + 1));
                        }
                    }

                    return strings.ToArray();
                }
                catch (Exception exceptionInfo)
                {
                    DRStaticMethods.DebuggingOperations.OutputDebugStringError("\r\n" + exceptionInfo.ToString() + "\r\n");
                    return null;
                }
            }

            /// <summary>
            /// Formats a byte count as megabytes with two decimals, for example 1572864 gives
            /// "1.50" (the decimal separator follows the current culture). The unit is not
            /// appended.
            /// </summary>
            /// <param name="byteCount">The number of bytes.</param>
            /// <returns>The number of megabytes as text.</returns>
            public static string ConvertToMBString(long byteCount)
            {
                return (byteCount / BytesPerMegabyte).ToString("N2", CultureInfo.CurrentCulture);
            }

            /// <summary>
            /// Formats a byte count held in a pointer-sized value (for example a working set
            /// limit) as megabytes with two decimals.
            /// </summary>
            /// <param name="byteCount">The number of bytes.</param>
            /// <returns>The number of megabytes as text.</returns>
            public static string ConvertToMBString(IntPtr byteCount)
            {
                return ConvertToMBString(byteCount.ToInt64());
            }

            #endregion

            #region Public Methods - Strings and String Arrays

            /// <summary>
            /// Joins the strings of the array with the separator, for example { "A", "B" } and ";"
            /// give "A;B". A null array gives an empty string; null elements count as empty.
            /// </summary>
            /// <param name="stringArray">The strings to join.</param>
            /// <param name="separator">The text placed between two strings.</param>
            /// <returns>The joined text.</returns>
            public static string ReturnStringFromStringArray(string[] stringArray, string separator)
            {
                if (stringArray == null)
                    return string.Empty;

                return string.Join(separator ?? string.Empty, stringArray);
            }

            /// <summary>
            /// Joins the strings from the given element to the end with single spaces, for example
            /// { "plugin", "cmd", "arg" } from element 1 gives "cmd arg". A start beyond the end
            /// gives an empty string.
            /// </summary>
            /// <param name="stringArray">The strings to join.</param>
            /// <param name="startElement">The index of the first string to take.</param>
            /// <returns>The joined text.</returns>
            public static string ReturnStringFromStringArrayStartAtElement(string[] stringArray, int startElement)
            {
                return ReturnStringFromStringArray(GetStringArrayFromArrayStartAtIndex(stringArray, startElement), " ");
            }

            /// <summary>
            /// Copies the strings from the given index to the end into a new array, for example {
            /// "DEVICE", "REMOVE", "ID1", "ID2" } from index 2 gives { "ID1", "ID2" }. A start
            /// beyond the end gives an empty array, a null array gives null.
            /// </summary>
            /// <param name="stringArray">The source strings.</param>
            /// <param name="startIndex">The index of the first string to copy; a negative index counts as 0.</param>
            /// <returns>The copied strings.</returns>
            public static string[] GetStringArrayFromArrayStartAtIndex(string[] stringArray, int startIndex)
            {
                if (stringArray == null)
                    return null;

                if (startIndex < 0)
                    startIndex = 0;

                if (startIndex >= stringArray.Length)
                    return new string[0];

                string[] resultArray = new string[stringArray.Length - startIndex];
                Array.Copy(stringArray, startIndex, resultArray, 0, resultArray.Length);

                return resultArray;
            }

            /// <summary>
            /// Tests whether the array holds the string. Case is ignored, as registry value and key
            /// names are compared without case.
            /// </summary>
            /// <param name="stringArray">The strings to search; null holds nothing.</param>
            /// <param name="stringToFind">The string to look for.</param>
            /// <returns>True if an element equals the string, ignoring case.</returns>
            public static bool IsStringInStringArray(string[] stringArray, string stringToFind)
            {
                if (stringArray == null || stringToFind == null)
                    return false;

                foreach (string currentString in stringArray)
                {
                    if (string.Equals(currentString, stringToFind, StringComparison.OrdinalIgnoreCase))
                        return true;
                }

                return false;
            }

            /// <summary>
            /// Removes the character once when the string ends with it, so that a separator can be
            /// appended without doubling it. For example "D:\Backup\" and '\' give "D:\Backup";
            /// "D:\Backup" stays as it is. A null string gives an empty string.
            /// </summary>
            /// <param name="sourceString">The string to trim.</param>
            /// <param name="characterToRemove">The character to remove from the end.</param>
            /// <returns>The string without the trailing character.</returns>
            public static string RemoveLeadingCharacterFromStringIfExists(string sourceString, char characterToRemove)
            {
                if (string.IsNullOrEmpty(sourceString))
                    return string.Empty;

                if (sourceString[sourceString.Length - 1] == characterToRemove)
                    return sourceString.Substring(0, sourceString.Length - 1);

                return sourceString;
            }

            /// <summary>
            /// Cuts the string to at most maximumLength characters. A null string gives an empty
            /// string; a negative limit counts as 0.
            /// </summary>
            /// <param name="sourceString">The string to limit.</param>
            /// <param name="maximumLength">The largest number of characters to keep.</param>
            /// <returns>The string, cut to the limit if it was longer.</returns>
            public static string TrimStringToLimitIfTooLong(string sourceString, int maximumLength)
            {
                if (sourceString == null)
                    return string.Empty;

                if (maximumLength < 0)
                    maximumLength = 0;

                if (sourceString.Length > maximumLength)
                    return sourceString.Substring(0, maximumLength);

                return sourceString;
            }

            /// <summary>
            /// Cuts the string to limit characters and appends the suffix when it was longer, for
            /// example ("abcdef", 3, " ...") gives "abc ...". Shorter strings are returned as they
            /// are; a null string gives an empty string.
            /// </summary>
            /// <param name="sourceString">The string to crop.</param>
            /// <param name="limit">The number of characters to keep; a negative limit counts as 0.</param>
            /// <param name="croppedSuffix">The text appended to a cropped string, for example " ...".</param>
            /// <returns>The cropped string.</returns>
            public static string CropStringToLimit(string sourceString, int limit, string croppedSuffix)
            {
                if (sourceString == null)
                    return string.Empty;

                if (limit < 0)
                    limit = 0;

                if (sourceString.Length <= limit)
                    return sourceString;

                return sourceString.Substring(0, limit) + (croppedSuffix ?? string.Empty);
            }

            /// <summary>
            /// Replaces every %NAME% reference to an environment variable with its value, for
            /// example "%SystemRoot%\system32" gives "C:\Windows\system32". Unknown variables
            /// stay as written; a null string gives an empty string.
            /// </summary>
            /// <param name="sourceString">The string with variable references.</param>
            /// <returns>The expanded string.</returns>
            public static string ExpandEnvironmentVariablesInString(string sourceString)
            {
                if (string.IsNullOrEmpty(sourceString))
                    return string.Empty;

                return Environment.ExpandEnvironmentVariables(sourceString);
            }

            /// <summary>
            /// Adds the pair to the dictionary unless the key is already there, so a value met
            /// twice (for example the same Control Panel file under two registry keys) is kept
            /// once. A null dictionary is created first; a null key is not added.
            /// </summary>
            /// <param name="stringDictionary">The dictionary to add to.</param>
            /// <param name="key">The key.</param>
            /// <param name="value">The value.</param>
            /// <returns>True if the pair was added, false if the key existed or was null.</returns>
            public static bool AddStringToStringDictionary(ref Dictionary<string, string> stringDictionary, string key, string value)
            {
                if (stringDictionary == null)
                    stringDictionary = new Dictionary<string, string>();

                if (key == null || stringDictionary.ContainsKey(key))
                    return false;

                stringDictionary.Add(key, value);
                return true;
            }

            /// <summary>
            /// Copies the strings into a new list in invariant upper case (toUpperCase true) or
            /// invariant lower case (false), so they can be compared with names converted the same
            /// way. Null entries are skipped; a null source gives an empty list.
            /// </summary>
            /// <param name="sourceStrings">The strings to convert.</param>
            /// <param name="toUpperCase">True for upper case, false for lower case.</param>
            /// <returns>The converted strings.</returns>
            public static List<string> ConvertTListStringToCaseInvariant(IEnumerable<string> sourceStrings, bool toUpperCase)
            {
                List<string> convertedStrings = new List<string>();

                if (sourceStrings == null)
                    return convertedStrings;

                foreach (string currentString in sourceStrings)
                {
                    if (currentString == null)
                        continue;

                    convertedStrings.Add(toUpperCase ? currentString.ToUpperInvariant() : currentString.ToLowerInvariant());
                }

                return convertedStrings;
            }

            #endregion

            #region Nested Classes

            /// <summary>
            /// Prefix searches over a list of strings, as used by the auto-completion list. Case
            /// is ignored.
            /// </summary>
            public sealed class GenericStringList
            {
                /// <summary>
                /// Tests whether any item of the list starts with the text.
                /// </summary>
                /// <param name="stringList">The items to search; null holds nothing.</param>
                /// <param name="startText">The beginning to look for.</param>
                /// <returns>True if at least one item starts with the text.</returns>
                public static bool ContainsStartsWithItem(List<string> stringList, string startText)
                {
                    if (stringList == null || startText == null)
                        return false;

                    foreach (string item in stringList)
                    {
                        if (item != null && item.StartsWith(startText, StringComparison.InvariantCultureIgnoreCase))
                            return true;
                    }

                    return false;
                }

                /// <summary>
                /// Returns every item of the list that starts with the text, in list order.
                /// </summary>
                /// <param name="stringList">The items to search; null holds nothing.</param>
                /// <param name="startText">The beginning to look for.</param>
                /// <returns>The matching items; an empty array if none match.</returns>
                public static string[] GetAllItemsStartingWith(List<string> stringList, string startText)
                {
                    List<string> matchingItems = new List<string>();

                    if (stringList == null || startText == null)
                        return matchingItems.ToArray();

                    foreach (string item in stringList)
                    {
                        if (item != null && item.StartsWith(startText, StringComparison.InvariantCultureIgnoreCase))
                            matchingItems.Add(item);
                    }

                    return matchingItems.ToArray();
                }
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Returns the raw bits of an enumeration value. Signed values are sign-extended, so -1
            /// of an Int32 enumeration has all 64 bits set, the same as its flag counterpart.
            /// </summary>
            private static ulong GetEnumBits<T>(T value) where T : struct, Enum
            {
                switch (Type.GetTypeCode(Enum.GetUnderlyingType(typeof(T))))
                {
                    case TypeCode.SByte:
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                        return unchecked((ulong)Convert.ToInt64(value, CultureInfo.InvariantCulture));
                    default:
                        return Convert.ToUInt64(value, CultureInfo.InvariantCulture);
                }
            }

            #endregion
        }
    }
}
