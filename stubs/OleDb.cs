// Stand-in for the Jet OLE DB provider, which Mono lacks (its OleDbConnection throws). It holds only
// the members that DataHandler calls and hands the work on to SQLite through Mono.Data.Sqlite: the
// connection string's Data Source is the database file, and the SQL runs as given.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection conn;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder given = new DbConnectionStringBuilder();
            given.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            // The program joins the folder and the file name with a backslash.
            sqlite.DataSource = given["Data Source"].ToString().Replace('\\', Path.DirectorySeparatorChar);
            conn = new SqliteConnection(sqlite.ConnectionString);
        }

        public void Open() { conn.Open(); }
        public void Close() { conn.Close(); }
        public void Dispose() { conn.Dispose(); }

        /// <summary>
        /// Only the Tables schema restricted to the type TABLE is asked for: a TABLE_NAME column
        /// listing the database's own tables, without SQLite's internal ones.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable dt = new DataTable();
            using (SqliteCommand cmd = new SqliteCommand(
                "SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!'", conn))
            using (SqliteDataReader reader = cmd.ExecuteReader())
                dt.Load(reader);
            return dt;
        }
    }

    public class OleDbCommand : IDisposable
    {
        internal SqliteCommand cmd;

        public OleDbCommand(string query, OleDbConnection connection)
        {
            cmd = new SqliteCommand(query, connection.conn);
        }

        public int ExecuteNonQuery() { return cmd.ExecuteNonQuery(); }
        public void Dispose() { cmd.Dispose(); }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand;

        public int Fill(DataSet ds)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(SelectCommand.cmd))
                return adapter.Fill(ds);
        }

        public int Fill(DataTable dt)
        {
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(SelectCommand.cmd))
                return adapter.Fill(dt);
        }

        public void Dispose() { }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = Guid.NewGuid();
    }
}
