using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ComponentModel;

namespace DeviceRemover.Globals
{
    /// <summary>
    /// This class contains various methods that perform database related operations.
    /// </summary>
    internal sealed partial class DRStaticMethods
    {
        /// <summary>
        /// This class contains methods that perform external database operations.
        /// </summary>
        public sealed partial class DatabaseOperations
        {
            /// <summary>
            /// Executes a SQL command on a Microsoft MDB database.
            /// </summary>
            /// <param name="sqlCommandToExecute">The SQL command to execute.</param>
            /// <param name="destinationDBFile">The full path to the database file.</param>
            /// <param name="executeWithTransaction">True when the operation shall be executed using transactions, false otherwise.</param>
            /// <param name="affectedRows">This will hold the amount of rows affected by the execution.</param>
            /// <param name="dbCommandError">Returns the reason why the command execution operation has failed. Returns null, when no error happened.</param>
            /// <returns>True when the operation has suceeded, false otherwise.</returns>
            public static Boolean ExecuteSQLCommandOnMDBDatabase(String sqlCommandToExecute, String destinationDBFile, Boolean executeWithTransaction, out Int32 affectedRows, ref Exception dbCommandError)
            {
                try
                {
                    #region Check supplied parameters

                    if (String.IsNullOrEmpty(sqlCommandToExecute))
                        throw new System.Exception("No SQL command given or empty string passed");
                    if (String.IsNullOrEmpty(destinationDBFile))
                        throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_BAD_PATHNAME); // The file can not be found, or the filename/path is invalid.
                    if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(destinationDBFile))
                        throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND, new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message + ": " + destinationDBFile);

                    #endregion

                    using (OleDbConnection dbConnection = new OleDbConnection())
                    {
                        OleDbTransaction dbTransaction = null;

                        try
                        {
                            #region Setup database connection sting

                            OleDbConnectionStringBuilder dbConnectionStringBuilder = new OleDbConnectionStringBuilder();

                            dbConnectionStringBuilder.Add("Provider", "Microsoft.Jet.OLEDB.4.0");
                            dbConnectionStringBuilder.Add("Data Source", destinationDBFile);

                            dbConnection.ConnectionString = dbConnectionStringBuilder.ConnectionString;

                            #endregion
                            #region Open database and (optionally) start transaction

                            dbConnection.Open();

                            if (executeWithTransaction)
                                dbTransaction = dbConnection.BeginTransaction();

                            #endregion
                            #region Create and setup a command object and execute statement

                            using (OleDbCommand dbCommand = dbConnection.CreateCommand())
                            {
                                dbCommand.Connection = dbConnection;
                                dbCommand.CommandText = sqlCommandToExecute;
                                dbCommand.CommandType = CommandType.Text;
                                if (executeWithTransaction)
                                    dbCommand.Transaction = dbTransaction;

                                affectedRows = dbCommand.ExecuteNonQuery();

                                if (executeWithTransaction)
                                {
                                    dbTransaction.Commit();
                                    dbTransaction = null;
                                }
                            }

                            #endregion
                        }
                        finally
                        {
                            #region Dispose database connection / rollback transaction

                            // Destroy database connection (if still open)
                            if (dbConnection != null && dbConnection.State == ConnectionState.Open)
                                dbConnection.Close();

                            // Rollback transaction
                            if (executeWithTransaction && dbTransaction != null)
                                dbTransaction.Rollback();

                            #endregion
                        }
                    }

                    dbCommandError = null;
                    return true;
                }
                catch (Exception ex)
                {
                    dbCommandError = ex;
                    affectedRows = 0;
                    return false;
                }
            }


            /// <summary>
            /// Verifies if a connection to a Microsoft MDB database file can be established.
            /// </summary>
            /// <param name="sourceDBFile">The full path to the database file.</param>
            /// <param name="dbConnectionError">Returns the reason why the connection operation has failed. Returns null, when no error happened.</param>
            /// <returns>True when the operation has suceeded, false otherwise.</returns>
            /// <remarks>Make shure that you properly dispose connections you open.</remarks>
            public static Boolean TestMDBDatabaseConnection(String sourceDBFile, ref Exception dbConnectionError)
            {
                try
                {
                    #region Check supplied parameters

                    if (String.IsNullOrEmpty(sourceDBFile))
                        throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_BAD_PATHNAME); // The file can not be found, or the filename/path is invalid.
                    if (!DRStaticMethods.FileSystemOperations.FileSystemObjectExists(sourceDBFile))
                        throw new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND, new Win32Exception(DRWin32API.SystemErrorCodes.ERROR_FILE_NOT_FOUND).Message + ": " + sourceDBFile);

                    #endregion
                    #region Open database connection

                    using (OleDbConnection dbConnection = new OleDbConnection())
                    {
                        try
                        {

                            #region Setup database connection sting

                            OleDbConnectionStringBuilder dbConnectionStringBuilder = new OleDbConnectionStringBuilder();

                            dbConnectionStringBuilder.Add("Provider", "Microsoft.Jet.OLEDB.4.0");
                            dbConnectionStringBuilder.Add("Data Source", sourceDBFile);

                            dbConnection.ConnectionString = dbConnectionStringBuilder.ConnectionString;

                            #endregion
                            #region Open database
                            dbConnection.Open();
                            #endregion

                        }
                        finally
                        {
                            // Destroy database connection (if still open)
                            if (dbConnection != null && dbConnection.State == ConnectionState.Open)
                                dbConnection.Close();
                        }
                    }

                    #endregion

                    dbConnectionError = null;
                    return true;
                }
                catch (Exception ex)
                {
                    dbConnectionError = ex;
                    return false;
                }
            }
        }
    }
}
