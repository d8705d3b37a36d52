using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace DeviceRemover.Classes
{
    /// <summary>
    /// Reads the section names of an INF (or INI) file. OpenInfFile reads and checks the file,
    /// GetInfFileSections lists its sections in file order and CloseInfFile drops what was read.
    /// Failures return false or null and leave the reason in LastErrorInformation.
    /// </summary>
    internal class InfFileClass : IDisposable
    {
        private List<string> infFileSections;

        /// <summary>
        /// The path of the open INF file; null while no file is open.
        /// </summary>
        public string InfFilePath { get; private set; }

        /// <summary>
        /// The reason of the last failure; null after a successful call.
        /// </summary>
        public Exception LastErrorInformation { get; private set; }

        /// <summary>
        /// Opens an INF file and reads its section names. A section header must close its bracket
        /// on the same line ("[Version]"); a header that does not is a syntax error, reported with
        /// its 1-based line number in errorLine (0 when the failure is not a syntax error). Lines
        /// starting with ';' are comments.
        /// </summary>
        public bool OpenInfFile(string infFilePath, out uint errorLine)
        {
            errorLine = 0;
            CloseInfFile();

            try
            {
                if (string.IsNullOrEmpty(infFilePath))
                {
                    throw new FileNotFoundException("No INF file path has been given.");
                }

                List<string> sections = new List<string>();
                uint lineNumber = 0;

                // The reader detects a byte order mark, so Unicode INF files read correctly.
                using (StreamReader infReader = new StreamReader(infFilePath, true))
                {
                    string line;

                    while ((line = infReader.ReadLine()) != null)
                    {
                        lineNumber++;
                        string trimmedLine = line.Trim();

                        if (!trimmedLine.StartsWith("["))
                        {
                            continue;
                        }

                        int closingBracket = trimmedLine.IndexOf(']');

                        if (closingBracket < 0)
                        {
                            errorLine = lineNumber;
                            // ERROR_BAD_FORMAT (11): the section header is not closed.
                            throw new Win32Exception(11, "Invalid section header in line " + lineNumber.ToString() + " of the INF file \"" + infFilePath + "\": " + trimmedLine);
                        }

                        string sectionName = trimmedLine.Substring(1, closingBracket - 1).Trim();

                        // A section may stand more than once; its entries then belong together.
                        if (!sections.Exists(delegate (string name) { return string.Compare(name, sectionName, StringComparison.OrdinalIgnoreCase) == 0; }))
                        {
                            sections.Add(sectionName);
                        }
                    }
                }

                infFileSections = sections;
                InfFilePath = infFilePath;
                LastErrorInformation = null;

                return true;
            }
            catch (Exception ex)
            {
                LastErrorInformation = ex;

                return false;
            }
        }

        /// <summary>
        /// The section names of the open INF file in file order, or null (with
        /// LastErrorInformation set) when no file is open.
        /// </summary>
        public string[] GetInfFileSections()
        {
            if (infFileSections == null)
            {
                LastErrorInformation = new Win32Exception((int)Globals.DRWin32API.Win32ErrorCode.ERROR_INVALID_HANDLE, "No INF file is open.");

                return null;
            }

            LastErrorInformation = null;

            return infFileSections.ToArray();
        }

        /// <summary>
        /// Drops what was read from the open INF file.
        /// </summary>
        public void CloseInfFile()
        {
            infFileSections = null;
            InfFilePath = null;
        }

        /// <summary>
        /// Closes the INF file.
        /// </summary>
        public void Dispose()
        {
            CloseInfFile();
        }
    }
}
