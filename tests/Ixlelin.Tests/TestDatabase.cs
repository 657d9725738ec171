/*
 * Each call builds a throwaway SQLite database from the shipped schema and seed scripts in a
 * uniquely named temp file. Scalar reads single values back through the application's own query
 * classes, so tests check what was actually stored.
 */
using System;
using System.IO;
using Dot.StreamObject;
using Mono.Data.Sqlite;

namespace Ixlelin.Tests
{
    /// A fresh database made from the shipped SQL (src/Database), one file a test.
    public static class TestDatabase
    {
        public static string Create()
        {
            // A new GUID per call gives each test instance its own file.
            string cPath = Path.Combine(Path.GetTempPath(), "ixlelin-test-" + Guid.NewGuid().ToString("N") + ".db");
            string cDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database");
            using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + cPath))
            {
                objConnection.Open();
                using (SqliteCommand objCommand = objConnection.CreateCommand())
                {
                    // The schema text comes first so the seed rows have tables to go into, and
                    // both scripts run as a single command.
                    objCommand.CommandText = File.ReadAllText(Path.Combine(cDir, "schema.sql")) + File.ReadAllText(Path.Combine(cDir, "seed.sql"));
                    objCommand.ExecuteNonQuery();
                }
            }
            return cPath;
        }

        public static object Scalar(string cDb, string cSQL)
        {
            StreamContext objTrans = new StreamContext(cDb);
            QueryRows objRows = new QueryRows(objTrans);
            objRows.CommandText = cSQL;
            objRows.Open();
            // Only the first column of the first row is returned, and a query with no rows gives
            // null.
            object oValue = objRows.EOF ? null : objRows[0];
            objRows.Close();
            objTrans.Close();
            return oValue;
        }
    }
}
