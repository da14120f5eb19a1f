/*
 * Tests DataHandler's GetData overloads and its MSAccess helpers. The first class builds a table
 * with int, bool, DateTime, string and ulong columns. It expects every overload, whether reading
 * from a row, a table plus row index, or a set plus table and row index, and whether given a
 * column name or a column index, to return the same result. That result is a typed default string
 * for an empty cell or a missing row, and the trimmed text otherwise. The second class runs each
 * test against the database in a fresh temporary working folder.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace ssunpack.Tests
{
    public class DataHandlerTests
    {
        // One column of each kind of default, and UInt64, which is not in the numeric list.
        private static DataTable Table()
        {
            DataTable dt = new DataTable();
            foreach (Type t in new[] { typeof(int), typeof(bool), typeof(DateTime), typeof(string), typeof(ulong) })
                dt.Columns.Add(t.Name, t);
            return dt;
        }

        /// <summary>
        /// Indexed like Table's columns: int gives "0", bool "False", DateTime "01/01/2000", and
        /// both string and ulong give an empty string.
        /// </summary>
        private static readonly string[] Defaults = { "0", "False", "01/01/2000", "", "" };

        [Fact]
        public void RowGivesTypedDefaultsForEmptyCellsAndTrimmedValues()
        {
            DataTable dt = Table();
            DataRow empty = dt.Rows.Add();
            // Four values for five columns, so the ulong cell stays empty. The string cell holds
            // only spaces and must trim to an empty string.
            DataRow blank = dt.Rows.Add(null, null, null, "   ");
            DataRow full = dt.Rows.Add(7, true, null, "  abc ", 9UL);
            for (int col = 0; col < dt.Columns.Count; col++)
            {
                string name = dt.Columns[col].ColumnName;
                // The name and index overloads must agree for every column.
                Assert.Equal(Defaults[col], DataHandler.GetData(ref empty, name));
                Assert.Equal(Defaults[col], DataHandler.GetData(ref empty, col));
            }
            Assert.Equal("", DataHandler.GetData(ref blank, "String"));
            Assert.Equal("", DataHandler.GetData(ref blank, 3));
            Assert.Equal("abc", DataHandler.GetData(ref full, "String"));
            Assert.Equal("7", DataHandler.GetData(ref full, 0));
        }

        [Fact]
        public void TableAndSetGiveTheDefaultWhenEmptyAndReadTheCellOtherwise()
        {
            DataSet ds = new DataSet();
            DataTable dt = Table();
            ds.Tables.Add(dt);
            for (int col = 0; col < dt.Columns.Count; col++)
            {
                string name = dt.Columns[col].ColumnName;
                // An empty table gives the default whatever row is asked for.
                Assert.Equal(Defaults[col], DataHandler.GetData(ref dt, 5, name));
                Assert.Equal(Defaults[col], DataHandler.GetData(ref dt, 5, col));
                Assert.Equal(Defaults[col], DataHandler.GetData(ref ds, 0, 5, name));
                Assert.Equal(Defaults[col], DataHandler.GetData(ref ds, 0, 5, col));
            }
            // Row 0 is entirely empty, and row 1 sets only the bool and the padded string.
            dt.Rows.Add();
            dt.Rows.Add(null, true, null, " abc  ");
            Assert.Equal("0", DataHandler.GetData(ref dt, 0, "Int32"));
            // The DateTime cell of row 1 is null, so the default comes back even though the row
            // exists.
            Assert.Equal("01/01/2000", DataHandler.GetData(ref dt, 1, 2));
            Assert.Equal("abc", DataHandler.GetData(ref ds, 0, 1, "String"));
            Assert.Equal("True", DataHandler.GetData(ref ds, 0, 1, 1));
            Assert.Equal("", DataHandler.GetData(ref ds, 0, 0, 4));
        }
    }

    public class MSAccessTests : IDisposable
    {
        private readonly string before = Environment.CurrentDirectory;
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts in its own empty folder
        /// and database.
        /// </summary>
        public MSAccessTests() { Environment.CurrentDirectory = dir; }

        public void Dispose()
        {
            Environment.CurrentDirectory = before;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CommandsWriteAndQueriesReadTheWorkingFolderDatabase()
        {
            Assert.Equal(0, DataHandler.MSAccess.ExecuteCommand("CREATE TABLE Volumes (Name TEXT, Files INTEGER)"));
            // The CREATE is expected to report 0 and the two-row INSERT to report 2 affected rows.
            Assert.Equal(2, DataHandler.MSAccess.ExecuteCommand("INSERT INTO Volumes VALUES ('a.vol', 3), ('b.vol', 4)"));

            DataTable dt = DataHandler.MSAccess.PopulateDataTable("SELECT Name FROM Volumes ORDER BY Name");
            // The ORDER BY puts b.vol at index 1.
            Assert.Equal("b.vol", DataHandler.GetData(ref dt, 1, "Name"));
            DataSet ds = DataHandler.MSAccess.PopulateDataSet("SELECT Files FROM Volumes WHERE Name = 'a.vol'");
            // The integer comes back as the text "3".
            Assert.Equal("3", DataHandler.GetData(ref ds, 0, 0, 0));

            // The overload with a connection string reads another database file.
            string other = Directory.CreateDirectory(Path.Combine(dir, "other")).FullName;
            Environment.CurrentDirectory = other;
            DataHandler.MSAccess.ExecuteCommand("CREATE TABLE Other (Id INTEGER)");
            Environment.CurrentDirectory = dir;
            // Names ssdata.mdb in other, which holds the table that the CREATE above made while
            // other was the working folder.
            string connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + other + "\\ssdata.mdb";
            Assert.Equal("Id", DataHandler.MSAccess.PopulateDataTable("SELECT * FROM Other", connection).Columns[0].ColumnName);
        }

        [Fact]
        public void TableExistsMatchesTheExactName()
        {
            DataHandler.MSAccess.ExecuteCommand("CREATE TABLE Volumes (Name TEXT)");
            Assert.True(DataHandler.MSAccess.TableExists("Volumes"));
            Assert.False(DataHandler.MSAccess.TableExists("Files"));
            // A name that differs only in case is not found.
            Assert.False(DataHandler.MSAccess.TableExists("volumes"));
        }
    }
}
