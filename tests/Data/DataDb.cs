using System;
using System.IO;
using Com.Cyvenex.H1.DataSQLite;
using UnityEngine;

namespace Tests.Data
{
    // Builds the dictionary database from src/Resources/DB into a temp persistentDataPath and points the game at it.
    public static class DataDb
    {
        public static readonly string SqlDir = Path.Combine(AppContext.BaseDirectory, "Resources", "DB");
        static string full;

        // Each use gets a folder of its own (its own PlayerPrefs) with a copy of the database built once.
        public static void UseFull()
        {
            if (full == null)
            {
                full = NewDir();
                SqliteBuilder.Build(SqlDir, full + "/H1");
            }
            string dir = NewDir();
            File.Copy(full + "/H1", dir + "/H1");
            Use(dir);
        }

        // A database with every table and no rows.
        public static void UseEmpty()
        {
            string dir = NewDir();
            string sql = NewDir();
            File.Copy(Path.Combine(SqlDir, "00_schema.sql"), Path.Combine(sql, "00_schema.sql"));
            SqliteBuilder.Build(sql, dir + "/H1");
            Use(dir);
        }

        static void Use(string dir)
        {
            SqliteGate.Close();
            Application.persistentDataPath = dir;
            CacheManager.Clear();
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "H1-data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
