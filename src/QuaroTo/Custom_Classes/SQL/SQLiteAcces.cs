/*
 * Generic data access to one SQLite database through Dapper, with one instance per type argument T
 * created on first access. Calling init sets the connection string and the table, and each query
 * then opens its own short-lived connection from that string. The string is a static field of a
 * generic class, so each closed type SQLiteAcces<T> has its own copy and init must be called for
 * each T. RowExists, GetLastId, InsertData and CreateTableIfNotExist turn failures into false or
 * -1, while LoadData, LoadDataForId, DeleteDataForId and Execute let exceptions pass to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using GalroNex.Custom_Classes;
using Dapper;

namespace QuaroTo.Custom_Classes.SQL
{
    class SQLiteAcces<T>
    {
        private static SQLiteAcces<T> instance;
        public static SQLiteAcces<T> Instance
        {
            get
            {
                if (instance == null)
                    instance = new SQLiteAcces<T>();
                return instance;
            }
        }

        protected SQLiteConnection _databaseConnection;
        protected String TableName { get; set; }
        private static String ConnectionString = String.Empty;

        private static void LoadConnectionString(string ver = "3", string location = "")
        {
            // Example: location "db\Melvenex.db" with ver "3" gives "Data
            // Source=db\Melvenex.db;Version=3;".
            ConnectionString = "Data Source=" + location + ";Version=" + ver + ";";
        }

        /// <summary>
        /// Uses Melvenex.db in the database folder from the settings, with the table defaulting to
        /// "records".
        /// </summary>
        public void init(string table = "records")
        {
            // The database file name is appended to the settings folder with a backslash.
            LoadConnectionString("3", OBBENIAEnvironment.Instance.GetFormManager().GetSettingsManager().GetDatabaseFolder() + @"\Melvenex.db");
            _databaseConnection = new SQLiteConnection(ConnectionString);
            TableName = table;
        }

        public void init(string loc, string table = "records")
        {
            LoadConnectionString("3", loc);
            _databaseConnection = new SQLiteConnection(ConnectionString);
            TableName = table;
        }

        public void SetTable(String table)
        {
            TableName = table;
        }

        /// <summary>
        /// Runs the given statement as written and returns true whenever it did not throw.
        /// </summary>
        public Boolean CreateTableIfNotExist(string query)
        {
            try
            {
                using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
                    cnn.Execute(query);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Boolean InsertData(T item)
        {
            try
            {
                int rows = 0;
                // Connection string is set to empty
                if (ConnectionString == String.Empty)
                {
                    Logger.Error("QuaroTo.Custom_Classes.SQL.SQLiteAcces.InsertData() #1");
                    return false;
                }
                using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    // The last character of each of the two serialized lists is dropped before the
                    // list goes inside the parentheses. Dapper then takes the parameter values
                    // from the item's members by name.
                    StringBuilder[] props = StringFactory.serializeClass(item);
                    String query = "INSERT INTO " + TableName + " (" + props[0].Remove(props[0].Length - 1, 1) + ") VALUES (" + props[1].Remove(props[1].Length - 1, 1) + ");";
                    rows = cnn.Execute(query, item);
                }
                // Check if rows are inserted correctly
                if (rows < 1)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError(ex);
                Logger.Error("QuaroTo.Custom_Classes.SQL.SQLiteAcces.InsertData() #2");
                return false;
            }
        }

        public List<T> LoadData()
        {
            List<T> list = new List<T>();
            using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
            {
                // Dapper maps each row's columns onto the members of T by name, and an empty table
                // gives an empty list.
                var output = cnn.Query<T>("SELECT * FROM " + TableName, new DynamicParameters());
                list = output.ToList();
            }
            return list;
        }

        public T LoadDataForId(int id)
        {
            T item;
            using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
            {

                var output = cnn.Query<T>($"SELECT * FROM " + TableName + " WHERE id=@id", new { id = id });
                // When no row matches, the result is default(T), which is null for a class.
                item = output.FirstOrDefault();
            }
            return item;
        }

        public Boolean RowExists(int id)
        {
            try
            {
                using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    // A count of 0 reads as false and 1 or more as true; an error, such as a
                    // missing table, also gives false.
                    return cnn.ExecuteScalar<bool>($"SELECT count(1) FROM " + TableName + " WHERE id=@id", new { id = id });
                }
            }
            catch
            {
                return false;
            }
        }

        public int GetLastId()
        {
            try
            {
                using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
                {
                    // An empty table gives 0, because Dapper returns the default for a null
                    // scalar; -1 means the query failed.
                    return cnn.ExecuteScalar<int>($"SELECT id FROM " + TableName + " ORDER BY id DESC LIMIT 1");
                }
            }
            catch
            {
                return -1;
            }
        }

        public int DeleteDataForId(int id)
        {
            int rows = 0;
            using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
            {

                // Returns the number of rows deleted, which is 0 when the id is absent.
                rows = cnn.Execute($"DELETE FROM " + TableName + " WHERE id=@id", new { id = id });
            }
            return rows;
        }

        public int Execute(string query)
        {
            int rows = 0;
            using (IDbConnection cnn = new SQLiteConnection(ConnectionString))
            {

                rows = cnn.Execute(query);
            }
            return rows;
        }

    }
}
