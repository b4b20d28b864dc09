/*
 * Backup and restore run the MariaDB command-line tools through /bin/sh. The server, port, user
 * and database come from the CAPCon connection string. The password goes in MYSQL_PWD rather than
 * in the arguments. Every argument built from data passes through Quote, and paths from the page
 * pass through LocalPath. The library backup dumps into a new temporary folder and archives that
 * one file with tar. The library restore extracts the file into another temporary folder and feeds
 * it to the client. The folder is deleted either way. Apart from GetSettings, each method returns
 * '' or error text.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Web;
using MySqlConnector;

namespace NsCAPDAL
{
    // Settings, and backups of the college and library databases with Debian's MariaDB client tools.
    public partial class CAPAdminDAL
    {
        /// <summary>
        /// Names both the library database and the .sql file stored inside the tar archive.
        /// </summary>
        const string LibraryDb = "CollegeDB";

        // The settings' values in order, joined with '|'.
        public string GetSettings()
        {
            // group_concat yields NULL when the table is empty, and both null forms become ''.
            // Long results are cut at the server's group_concat_max_len.
            object value = DataAccess.GetValue("select group_concat(SettingValue order by SettingId separator '|') from tblSettings");
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        // A dump of the college database to path; dbName gets its name.
        public string DatabaseBackUp(string path, ref string dbName)
        {
            MySqlConnectionStringBuilder cs = Connection();
            // Set before the dump runs, so the caller gets the name even when the dump fails.
            dbName = cs.Database;
            // --single-transaction dumps InnoDB tables from one consistent snapshot without
            // locking them. --routines adds stored procedures and functions to the dump.
            return Client(cs, "mariadb-dump", "--single-transaction --routines --result-file=" + Quote(LocalPath(path)) + " " + Quote(dbName), null);
        }

        public string RestoreDatabase(string path)
        {
            MySqlConnectionStringBuilder cs = Connection();
            path = LocalPath(path);
            // Checked first so a missing file gives a clear message instead of a shell redirection
            // error.
            if (!File.Exists(path)) return "Backup file not found";
            // The file is fed to the client's standard input, with the configured database as the
            // default database.
            return Client(cs, "mariadb", Quote(cs.Database), path);
        }

        // A tar archive holding a dump of the library database.
        public string LibraryDataBackUp(string path)
        {
            // A new GUID-named folder on each call keeps concurrent backups from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "capbak" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // --databases puts CREATE DATABASE and USE lines in the dump, which is why the
                // restore can run with no database named.
                string err = Client(Connection(), "mariadb-dump", "--single-transaction --result-file=" + Quote(Path.Combine(dir, LibraryDb + ".sql")) + " --databases " + LibraryDb, null);
                // -C stores the file under its bare name, which is the member name the restore
                // extracts.
                return err != string.Empty ? err : Run("tar", "-cf " + Quote(LocalPath(path)) + " -C " + Quote(dir) + " " + LibraryDb + ".sql", null, null);
            }
            finally
            {
                // Runs after success, error or exception, so no temporary dump is left behind.
                Directory.Delete(dir, true);
            }
        }

        public string LibraryDataRestore(string path)
        {
            path = LocalPath(path);
            if (!File.Exists(path)) return "Backup file not found";
            string dir = Path.Combine(Path.GetTempPath(), "capbak" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Extracts only that one member. An archive without it makes tar fail, and tar's
                // message is returned.
                string err = Run("tar", "-xf " + Quote(path) + " -C " + Quote(dir) + " " + LibraryDb + ".sql", null, null);
                // An empty database argument lets the dump's own USE line choose the database.
                return err != string.Empty ? err : Client(Connection(), "mariadb", "", Path.Combine(dir, LibraryDb + ".sql"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        static MySqlConnectionStringBuilder Connection()
        {
            // Parsed again from the configuration on each call.
            return new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["CAPCon"].ConnectionString);
        }

        // The page's paths have backslashes; a bare file name is taken in the site's backup folder.
        static string LocalPath(string path)
        {
            // For example, 'bak\x.sql' becomes bak/x.sql on Linux and then falls under ~/backup.
            // Rooted paths are kept. Outside a request, relative paths stay relative to the
            // working directory.
            path = (path ?? string.Empty).Trim().Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(path) && HttpContext.Current != null) path = Path.Combine(HttpContext.Current.Server.MapPath("~/backup"), path);
            return path;
        }

        static string Quote(string arg)
        {
            // Ends the quote, adds an escaped quote, and reopens it: it's becomes 'it'\''s', which
            // the shell reads back as it's.
            return "'" + arg.Replace("'", "'\\''") + "'";
        }

        static string Client(MySqlConnectionStringBuilder cs, string tool, string args, string input)
        {
            // --no-defaults ignores option files, so only these settings apply. --protocol=tcp
            // makes the clients use host and port even for localhost instead of a socket.
            return Run(tool, "--no-defaults --protocol=tcp -h " + Quote(cs.Server) + " -P " + cs.Port + " -u " + Quote(cs.UserID) + " " + args, cs.Password, input);
        }

        // Runs tool with args through the shell; input (a file) goes to its standard input. "" or the error text.
        static string Run(string tool, string args, string password, string input)
        {
            // The whole command, redirection included, is quoted once more as the single argument
            // of -c.
            ProcessStartInfo psi = new ProcessStartInfo("/bin/sh", "-c " + Quote(tool + " " + args + (input != null ? " < " + Quote(input) : "")))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };
            // Only the database clients get a password; tar runs without one.
            if (password != null) psi.EnvironmentVariables["MYSQL_PWD"] = password;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    // Drains standard output in the background so a full output pipe cannot block
                    // the tool while standard error is read to the end.
                    p.StandardOutput.ReadToEndAsync();
                    string err = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    // Exit code 0 means success. Otherwise the result is the trimmed error output,
                    // or '<tool> failed' when the tool wrote none.
                    return p.ExitCode == 0 ? string.Empty : (err.Trim() != "" ? err.Trim() : tool + " failed");
                }
            }
            catch (Exception ex)
            {
                // A failure to start the shell is returned as its message instead of being thrown.
                return ex.Message;
            }
        }
    }
}
