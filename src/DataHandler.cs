/*
 * Turns single cells of a DataRow, DataTable or DataSet into trimmed strings. A null or blank cell
 * is replaced with a default chosen from the column's DataType. It also wraps OleDb access to a
 * Jet database file, which by default is looked for in the process's current directory. The six
 * GetData overloads differ only in how the cell is addressed: by row object or row index, within a
 * table or a table of a data set, and by column name or index. Every MSAccess method opens its own
 * connection, runs one query and closes it, so no connection is shared between calls. TableExists
 * walks the schema rows through the table-and-name GetData overload.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace ssunpack
{
    /// <summary>
    /// All members are static and keep no state, so the class is used without an instance and calls
    /// do not depend on each other's order.
    /// </summary>
    public class DataHandler
    {
        /// <summary>
        /// Reads one cell of a row by column name and always returns a string, never null; the
        /// row's Table supplies the column's DataType. The ref row is never reassigned, so the
        /// caller's variable is left unchanged and must simply be a variable. A name the row's
        /// table lacks makes IsNull throw an ArgumentException before any default is chosen.
        /// </summary>
        public static string GetData(ref DataRow mDataRow, String ColumnName)
        {
            if (mDataRow.IsNull(ColumnName))
            {
                // Only these nine numeric types count as numbers; a null SByte or UInt64 cell, for
                // instance, falls through to the final else and returns an empty string.
                if (mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Int32) || 
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    // Same text Boolean.ToString gives for false, so a missing flag reads like a
                    // stored false to a caller comparing strings.
                    return "False";
                }
                else if (mDataRow.Table.Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    // A fixed literal, not culture-formatted, while stored dates below are turned
                    // into text by DateTime.ToString under the current culture, so the default may
                    // not share their layout.
                    return "01/01/2000";
                }
                else 
                {
                    // Strings and every other type not listed above default to an empty string.
                    return "";
                }
            }
            // A non-null value goes through its own ToString and is trimmed at both ends: an Int32
            // of 42 gives "42", and a string "  abc " gives "abc".
            string rt = mDataRow[ColumnName].ToString().Trim();
            // A value that trims to nothing, such as a string cell holding three spaces, is
            // treated like null for the numeric, Boolean and DateTime groups.
            if (rt.Length == 0)
            {

                if (mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Int32) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataRow.Table.Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataRow.Table.Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataRow.Table.Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                
            }
            // Non-empty trimmed text, or "" when a blank value's column type is outside the three
            // default groups; e.g. a string column holding "  " ends here with "".
            return rt;
            
        }
        /// <summary>
        /// Same result rules as the name-based row overload, with the column given as a zero-based
        /// index into the row's table; an index outside 0..Columns.Count-1 throws from IsNull.
        /// </summary>
        public static string GetData(ref DataRow mDataRow, int col)
        {

            if (mDataRow.IsNull(col))
            {
                // Example: a null Double cell returns "0", the same text a stored 0.0 produces
                // through Double.ToString.
                if (mDataRow.Table.Columns[col].DataType == typeof(System.Int32) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.Double) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.Int64) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.Decimal) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.Int16) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.Byte) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.Single) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.UInt16) ||
                    mDataRow.Table.Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataRow.Table.Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataRow.Table.Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                else
                {
                    return "";
                }

            }
            // Example: a Decimal cell holding 12.50m gives "12.50", as Decimal.ToString keeps the
            // stored scale; the decimal separator follows the current culture.
            string rt = mDataRow[col].ToString().Trim();
            // Blank text after trimming selects the same typed defaults as a null cell.
            if (rt.Length == 0)
            {

                if (mDataRow.Table.Columns[col].DataType == typeof(System.Int32) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.Double) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.Int64) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.Decimal) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.Int16) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.Byte) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.Single) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.UInt16) ||
                mDataRow.Table.Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataRow.Table.Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataRow.Table.Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }

            }
            return rt;
        }
        /// <summary>
        /// Reads a cell by row index and column name. When the table has no rows the row index is
        /// never used, so any value, even negative or past the end, returns the column's default.
        /// With rows present, row must lie in 0..Rows.Count-1 or Rows[row] throws.
        /// </summary>
        public static string GetData(ref DataTable mDataTable, int row, String ColumnName)
        {
            // Example: a query that matched nothing still yields a table with typed columns; row 0
            // of an Int32 column then gives "0" instead of an exception. Here a column name the
            // table lacks makes Columns[ColumnName] return null, so reading DataType throws a
            // NullReferenceException.
            if (mDataTable.Rows.Count == 0)
            {
                if (mDataTable.Columns[ColumnName].DataType == typeof(System.Int32) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataTable.Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataTable.Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                else
                {
                    return "";
                }
            }
            // Unlike the empty-table branch this one has no final else: a null cell of another
            // type falls through, DBNull converts to an empty string, and "" is returned just the
            // same.
            if (mDataTable.Rows[row].IsNull(ColumnName))
            {
                
                if (mDataTable.Columns[ColumnName].DataType == typeof(System.Int32) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataTable.Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataTable.Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                
                

            }
            // Example: a String cell holding " 7 " gives "7"; String.Trim also strips tabs and
            // line breaks, not only spaces.
            string rt = mDataTable.Rows[row][ColumnName].ToString().Trim();
            if (rt.Length == 0)
            {

                if (mDataTable.Columns[ColumnName].DataType == typeof(System.Int32) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataTable.Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataTable.Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataTable.Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                
            }
            return rt;
        }
        /// <summary>
        /// Index-based form of the table overload. Columns[col] is read even when the table has no
        /// rows, so col must lie within 0..Columns.Count-1 or an IndexOutOfRangeException is thrown
        /// before any default is returned.
        /// </summary>
        public static string GetData(ref DataTable mDataTable, int row, int col)
        {
            // No rows: the default depends only on the column's type, e.g. a DateTime column gives
            // "01/01/2000" for any row index.
            if (mDataTable.Rows.Count == 0)
            {
                if (mDataTable.Columns[col].DataType == typeof(System.Int32) ||
                    mDataTable.Columns[col].DataType == typeof(System.Double) ||
                    mDataTable.Columns[col].DataType == typeof(System.Int64) ||
                    mDataTable.Columns[col].DataType == typeof(System.Decimal) ||
                    mDataTable.Columns[col].DataType == typeof(System.Int16) ||
                    mDataTable.Columns[col].DataType == typeof(System.Byte) ||
                    mDataTable.Columns[col].DataType == typeof(System.Single) ||
                    mDataTable.Columns[col].DataType == typeof(System.UInt16) ||
                    mDataTable.Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataTable.Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataTable.Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                else
                {
                    return "";
                }
            }
            // As in the name-based overload there is no else here, so a null cell of another type
            // reaches ToString and comes back as "".
            if (mDataTable.Rows[row].IsNull(col))
            {
                if (mDataTable.Columns[col].DataType == typeof(System.Int32) ||
                    mDataTable.Columns[col].DataType == typeof(System.Double) ||
                    mDataTable.Columns[col].DataType == typeof(System.Int64) ||
                    mDataTable.Columns[col].DataType == typeof(System.Decimal) ||
                    mDataTable.Columns[col].DataType == typeof(System.Int16) ||
                    mDataTable.Columns[col].DataType == typeof(System.Byte) ||
                    mDataTable.Columns[col].DataType == typeof(System.Single) ||
                    mDataTable.Columns[col].DataType == typeof(System.UInt16) ||
                    mDataTable.Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataTable.Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataTable.Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                
            }
            // Example: a Boolean cell holding true gives "True", matching the casing of the
            // "False" default.
            string rt = mDataTable.Rows[row][col].ToString().Trim();
            if (rt.Length == 0)
            {

                if (mDataTable.Columns[col].DataType == typeof(System.Int32) ||
                    mDataTable.Columns[col].DataType == typeof(System.Double) ||
                    mDataTable.Columns[col].DataType == typeof(System.Int64) ||
                    mDataTable.Columns[col].DataType == typeof(System.Decimal) ||
                    mDataTable.Columns[col].DataType == typeof(System.Int16) ||
                    mDataTable.Columns[col].DataType == typeof(System.Byte) ||
                    mDataTable.Columns[col].DataType == typeof(System.Single) ||
                    mDataTable.Columns[col].DataType == typeof(System.UInt16) ||
                    mDataTable.Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataTable.Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataTable.Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }

            }
            return rt;
        }
        /// <summary>
        /// Reads a cell from the table at position TableIndex in the data set, by row index and
        /// column name. Tables are counted from zero in the order they were added, so a DataSet
        /// filled from one query has its rows at TableIndex 0. A TableIndex out of range throws
        /// before the empty-table check.
        /// </summary>
        public static string GetData(ref DataSet mDataSet, int TableIndex, int row, String ColumnName)
        {
            // Every comparison in these chains looks the table and column up again through
            // Tables[TableIndex]; they resolve to the same objects each time, so a change to which
            // table or column is read must be made in all of them.
            if (mDataSet.Tables[TableIndex].Rows.Count == 0)
            {
                if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int32) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                else
                {
                    return "";
                }
            }
            // Once the table has rows the row must exist; a row index equal to Rows.Count, for
            // example 3 in a three-row table, throws here.
            if (mDataSet.Tables[TableIndex].Rows[row].IsNull(ColumnName))
            {
                if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int32) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }

            }
            // Example: an Int64 cell of 9000000000 gives "9000000000", as integer ToString uses no
            // digit grouping.
            string rt = mDataSet.Tables[TableIndex].Rows[row][ColumnName].ToString().Trim();
            if (rt.Length == 0)
            {

                if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int32) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Double) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int64) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Decimal) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Int16) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Byte) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Single) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.UInt16) ||
                    mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataSet.Tables[TableIndex].Columns[ColumnName].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                
            }
            return rt;
        }
        /// <summary>
        /// Fully index-based: table, row and column are all positions, so the result depends on
        /// column order in the source query, and reordering the SELECT list changes which cell is
        /// read.
        /// </summary>
        public static string GetData(ref DataSet mDataSet, int TableIndex, int row, int col)
        {
            // An empty table needs a valid TableIndex and col but ignores row.
            if (mDataSet.Tables[TableIndex].Rows.Count == 0)
            {
                if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int32) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Double) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int64) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Decimal) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int16) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Byte) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Single) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.UInt16) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }
                else { 
                    return "";
                }
            }
            // Reached only with at least one row; a null cell of a type outside the three groups
            // falls through to ToString and returns "".
            if (mDataSet.Tables[TableIndex].Rows[row].IsNull(col))
            {
                if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int32) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Double) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int64) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Decimal) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int16) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Byte) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Single) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.UInt16) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }

            }
            // Example: a Single cell of 1.5 gives "1.5" under a culture using '.' as decimal
            // separator, or "1,5" under one using ','.
            string rt = mDataSet.Tables[TableIndex].Rows[row][col].ToString().Trim();
            if (rt.Length == 0)
            {

                if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int32) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Double) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int64) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Decimal) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Int16) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Byte) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Single) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.UInt16) ||
                    mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.UInt32))
                {
                    return "0";
                }
                else if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.Boolean))
                {
                    return "False";
                }
                else if (mDataSet.Tables[TableIndex].Columns[col].DataType == typeof(System.DateTime))
                {
                    return "01/01/2000";
                }

            }
            // Same contract as every overload: never null, trimmed, and typed defaults for null or
            // blank cells.
            return rt;
        }
       
        /// <summary>
        /// Groups the OleDb helpers. Each method builds its own connection, runs one statement and
        /// closes it, so no connection outlives a call. Every returned DataSet or DataTable is
        /// disconnected and stays usable afterwards.
        /// </summary>
        public class MSAccess
        {
            /// <summary>
            /// Recomputed on each read from Environment.CurrentDirectory, so the database is looked
            /// for in the working directory at the time of the call, not beside the executable. The
            /// path moves if the process changes directory. The Jet 4.0 provider it names is
            /// available only to 32-bit processes.
            /// </summary>
            public static string AccessConnectionString
            {
                // Example: with the working directory C:\data the string ends in Data
                // Source=C:\data\ssdata.mdb.
                get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.Environment.CurrentDirectory + "\\ssdata.mdb"; }
            }
            /// <summary>
            /// Execute a nonquery SQL statement within Access. Returns the number of affected rows.
            /// </summary>
            public static int ExecuteCommand(string query)
            {
                // If Open or ExecuteNonQuery throws, the using block still disposes the connection
                // and the exception reaches the caller; a failing statement is reported by
                // exception, not through the returned count.
                using (OleDbConnection conn = new OleDbConnection(AccessConnectionString))
                {
                    conn.Open();
                    // The query text is run as given, with no parameters, so any values must
                    // already be part of the string.
                    OleDbCommand oCmd = new OleDbCommand(query, conn);
                    // For INSERT, UPDATE and DELETE this is the number of rows changed, e.g. 3 for
                    // an UPDATE matching three rows; for other statements it is whatever the
                    // provider reports.
                    int i = oCmd.ExecuteNonQuery();
                    oCmd.Dispose();
                    conn.Close();
                    return i;
                }
            }
            /// <summary>
            /// This method returns a DataSet object populated by an SQL query.
            /// </summary>
            public static DataSet PopulateDataSet(string query)
            {
                // The connection is opened before Fill, so Fill leaves it open. The explicit Close
                // below is what releases it, or the using block when Fill throws.
                using (OleDbConnection accessConnection = new OleDbConnection(AccessConnectionString))
                {
                    accessConnection.Open();
                    OleDbDataAdapter accessAdapter = new OleDbDataAdapter();
                    accessAdapter.SelectCommand = new OleDbCommand(query, accessConnection);
                    DataSet ds = new DataSet();
                    // Fill adds one table per result set, the first named "Table"; its column
                    // types come from the provider and are what GetData inspects through DataType
                    // to choose defaults.
                    accessAdapter.Fill(ds);
                    accessAdapter.Dispose();
                    accessConnection.Close();
                    return ds;
                }
            }
            /// <summary>
            /// This method returns a DataTable object populated by an SQL query.
            /// </summary>
            public static DataTable PopulateDataTable(string query)
            {
                // Fills one DataTable with no surrounding DataSet; a query that matches no rows
                // still gives the table its typed columns, which is the case the zero-row branches
                // of GetData answer.
                using (OleDbConnection accessConnection = new OleDbConnection(AccessConnectionString))
                {
                    accessConnection.Open();
                    OleDbDataAdapter accessAdapter = new OleDbDataAdapter();
                    accessAdapter.SelectCommand = new OleDbCommand(query, accessConnection);
                    DataTable dt = new DataTable();
                    accessAdapter.Fill(dt);
                    accessAdapter.Dispose();
                    accessConnection.Close();
                    return dt;
                }
            }
            /// <summary>
            /// The parameter shares the property's name and hides it inside this method, so the
            /// caller's string is used and the file in the working directory is not touched; the
            /// steps are otherwise the same as the other overload.
            /// </summary>
            public static DataTable PopulateDataTable(string query, string AccessConnectionString)
            {
                using (OleDbConnection accessConnection = new OleDbConnection(AccessConnectionString))
                {
                    accessConnection.Open();
                    OleDbDataAdapter accessAdapter = new OleDbDataAdapter();
                    accessAdapter.SelectCommand = new OleDbCommand(query, accessConnection);
                    DataTable dt = new DataTable();
                    accessAdapter.Fill(dt);
                    accessAdapter.Dispose();
                    accessConnection.Close();
                    return dt;
                }
            }
            /// <summary>
            /// Reports whether a user table with exactly this name exists in the default database
            /// file; the connection is opened here and released by the explicit Close and Dispose
            /// at the end.
            /// </summary>
            public static bool TableExists(string TableName)
            {
                OleDbConnection accessConnection = new OleDbConnection(AccessConnectionString);
                accessConnection.Open();
                // The restriction array stands for catalog, schema, table name and table type;
                // only the type is set, to "TABLE", so views and system tables are left out of the
                // result.
                DataTable schemaTable = accessConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                bool TableFound = false;
                // Stops at the first match; an empty schema table skips the loop and the result
                // stays false.
                for (int i = 0; i < schemaTable.Rows.Count; i++)
                {
                    // GetData trims TABLE_NAME, and == compares ordinally and with case, so
                    // TableExists("items") is false for a table stored as "Items".
                    if (DataHandler.GetData(ref schemaTable, i, "TABLE_NAME") == TableName)
                    {
                        TableFound = true;
                        break;
                    }
                }
                schemaTable.Dispose();
                accessConnection.Close();
                accessConnection.Dispose();
                return TableFound;
            }
        }
    }
}
