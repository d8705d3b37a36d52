/*
 * Creates an Access MDB database file at a given path, either by writing a decompressed embedded
 * template or by late-binding to the ADOX catalog COM class and calling Create with an OLE DB
 * connection string, with an optional fallback to the template when that fails. Errors are
 * returned through a ref Exception and a false result rather than thrown. The finally block
 * releases the COM object and forces a full garbage collection on every exit. A separate helper
 * loads an XML file and returns the first node matched by an XPath expression together with the
 * loaded document.
 */
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace DeviceRemover.Globals
{
    sealed partial class DRStaticMethods
    {
        public sealed partial class DatabaseOperations
        {
            /// <summary>
            /// Create an MDB database on the file system location based on a template MDB Database, with the
            /// option to create an empty one too.
            /// </summary>
            /// <param name="destinationDBFile">Destination MDB Database file</param>
            /// <param name="useInMemoryDBTemplate">Use the in-memory Stored MDB Database Compressed Template</param>
            /// <param name="fallbackOnInMemoryDBOnActiveCreationFail">Fallback on an in-memory MDB Database template, if attempt to create empty database fails</param>
            /// <param name="optionalConnectionStringData">Option to append additional connection string params when creating the database</param>
            /// <param name="dbCreationError">MDB Database creation error</param>
            /// <returns>MDB Database exists on the file system, after the operation succeeds; false if unsuccessful</returns>
            public static Boolean CreateMDBDatabase(String destinationDBFile, Boolean useInMemoryDBTemplate, bool fallbackOnInMemoryDBOnActiveCreationFail, String optionalConnectionStringData, ref Exception dbCreationError)
            {
                // Declared outside the try so the finally block can release the COM catalog even
                // when Create throws.
                object objADOXCatalog = null;
                Byte[] bMDBDatabase = null;

                try
                {
                    // A null or empty path fails at once with a bad-pathname Win32 error, which
                    // the outer catch turns into a false result.
                    if (String.IsNullOrEmpty(destinationDBFile)) { throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_BAD_PATHNAME); }
                    // An existing file is refused so neither creation route overwrites it; the
                    // message appends the path to the system text for code 183.
                    if (FileSystemOperations.FileSystemObjectExists(destinationDBFile))
                    {
                        Int32 intDBExists = 183; /*ERROR_ALREADY_EXISTS*/
                        throw new Win32Exception(intDBExists, new Win32Exception(intDBExists).Message + ": " + destinationDBFile);
                    }

                    if (useInMemoryDBTemplate)
                    {
                        // The gzip resource is decompressed and written unchanged, so the new file
                        // is a byte copy of the template and the connection string options play no
                        // part.
                        bMDBDatabase = DeviceRemoverOperations.GetDeCompressedResourceBytes(Properties.Resources.mdb_database_template_mdb_gz);

                        File.WriteAllBytes(destinationDBFile, bMDBDatabase);
                    }
                    else
                    {
                        try
                        {
                            OleDbConnectionStringBuilder oldbConnStrBuilder = new OleDbConnectionStringBuilder();

                            oldbConnStrBuilder.Add("Provider", "Microsoft.Jet.OLEDB.4.0");
                            oldbConnStrBuilder.Add("Data Source", destinationDBFile);

                            if (String.IsNullOrEmpty(optionalConnectionStringData)) { optionalConnectionStringData += String.Empty; }

                            // Passing true makes GetTypeFromProgID throw if the ProgID is not
                            // registered, which lands in the inner catch and can trigger the
                            // fallback.
                            Type typeADOXCatalog = Type.GetTypeFromProgID("ADOX.Catalog", true);

                            objADOXCatalog = Activator.CreateInstance(typeADOXCatalog);
                            
                            // Create is called by reflection on the late-bound object. The
                            // optional text is concatenated directly after the built connection
                            // string with no separator added, so any extra key=value pairs need
                            // their own leading semicolon.
                            typeADOXCatalog.InvokeMember("Create", BindingFlags.InvokeMethod, null, objADOXCatalog, new object[1] { oldbConnStrBuilder.ConnectionString + optionalConnectionStringData });
                        }
                        catch(Exception ex)
                        {
                            // The template is written only when the caller asked for the fallback;
                            // otherwise the exception goes on to the outer catch and the method
                            // returns false.
                            if (fallbackOnInMemoryDBOnActiveCreationFail)
                            {
                                bMDBDatabase = DeviceRemoverOperations.GetDeCompressedResourceBytes(Properties.Resources.mdb_database_template_mdb_gz);

                                File.WriteAllBytes(destinationDBFile, bMDBDatabase);
                            }
                            else { throw ex; }
                        }
                    }

                    // Success clears any error value the caller passed in.
                    dbCreationError = null;
                    return true;
                }
                catch (Exception ex)
                {
                    dbCreationError = ex;
                    return false;
                }
                finally
                {
                    // FinalReleaseComObject drops the runtime wrapper's references so the catalog
                    // is released deterministically, and the forced full collection then waits for
                    // pending finalizers.
                    if (objADOXCatalog != null && Marshal.IsComObject(objADOXCatalog)) { Marshal.FinalReleaseComObject(objADOXCatalog); }

                    DebuggingOperations.GarbageCollectAndWaitForPendingFinalizers(DRDataStructures.GarbageCollectionGeneration.FullCollect, GCCollectionMode.Forced);
                }
            }
        }

        public sealed class XMLOperations
        {
            /// <summary>
            /// Retrieve XPath specified XMLNode object from XML Document
            /// </summary>
            /// <param name="xmlFile">XML Document</param>
            /// <param name="xpathPath">XPath expression (e.g.: "/configuration/registry/programs/program[@id='Prog_SysInternals_PSExec']")</param>
            /// <param name="xmlDocument">XMLDocument handle</param>
            /// <returns>The XMLNode object specified by XPath expression</returns>
            public static XmlNode GetXmlNodeFromXPath(String xmlFile, String xpathPath, out XmlDocument xmlDocument)
            {
                // Any load or XPath failure, such as a missing file, malformed XML or an invalid
                // expression, is swallowed and reported as a null node and a null document.
                try
                {
                    XmlDocument xmlDocTemp = new XmlDocument();

                    xmlDocTemp.Load(xmlFile);

                    XmlNode xmlNodeTemp = xmlDocTemp.SelectSingleNode(xpathPath);

                    // The document is returned only with a match, so a caller receiving null for
                    // both cannot tell a missed XPath from a failed load.
                    if (xmlNodeTemp != null)
                    {
                        xmlDocument = xmlDocTemp;
                        return xmlNodeTemp;
                    }
                    else
                    {
                        xmlDocument = null;
                        return null;
                    }
                }
                catch
                {
                    xmlDocument = null;
                    return null;
                }
            }

            public static void GenerateXMLNodeFromTreeView(ref XmlTextWriter xmltwTreeViewXML, TreeNodeCollection treeNodes)
            {
            }
        }
    }
}
