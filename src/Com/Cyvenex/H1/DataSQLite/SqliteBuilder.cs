using System.IO;
using System.IO.Compression;
using Microsoft.Data.Sqlite;

namespace Com.Cyvenex.H1.DataSQLite
{
    /// <summary>
    /// Turns the SQL text of the dictionary database (the *.sql files of one folder, in name order) into
    /// the SQLite file the game opens, or into the zip that holds it as the entry "H1". A database the game
    /// has open (SqliteGate) is closed with SqliteGate.Close before its file is rebuilt.
    /// </summary>
    public static class SqliteBuilder
    {
        public static void Build(string sqlDir, string dbPath)
        {
            File.Delete(dbPath);
            using (SqliteConnection db = new SqliteConnection("Data Source=" + dbPath + ";Pooling=False"))
            {
                db.Open();
                using (SqliteTransaction tx = db.BeginTransaction())
                {
                    string[] files = Directory.GetFiles(sqlDir, "*.sql");
                    System.Array.Sort(files, System.StringComparer.Ordinal);
                    foreach (string file in files)
                    {
                        using (SqliteCommand cmd = db.CreateCommand())
                        {
                            cmd.Transaction = tx;
                            cmd.CommandText = File.ReadAllText(file);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
            }
        }

        public static void BuildZip(string sqlDir, string zipPath)
        {
            string dbPath = zipPath + ".db";
            Build(sqlDir, dbPath);
            File.Delete(zipPath);
            using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(dbPath, "H1");
            }
            File.Delete(dbPath);
        }
    }
}
