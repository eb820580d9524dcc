/*
 * The app's platform head: as a phone's main activity does, it initialises the platform,
 * registers the app's platform services and loads the app.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using AlvaLor.Database.ConnectionHandler;
using PhonePlatform;
using SQLite;
using Xamarin.Forms;

namespace AlvaLor.Head
{
    public static class MainActivity
    {
        public static void Main()
        {
            // Screen output and commands both go through the console; Run returns when standard
            // input ends.
            Start(Console.Out).Run(Console.In);
        }

        public static PhoneActivity Start(TextWriter screen)
        {
            // Forms.Init runs first and the services are registered before App is constructed, so
            // Device and DependencyService are ready for anything App does in its constructor.
            Forms.Init();
            DependencyService.Register<ISQLite, SQLiteCatalogue>();
            DependencyService.Register<ILocalize, Localize>();
            var activity = new PhoneActivity(screen);
            activity.LoadApplication(new App());
            return activity;
        }
    }

    /// <summary>The catalogue: catalogue.sql, loaded into the database the first time it is asked for.</summary>
    public class SQLiteCatalogue : ISQLite
    {
        /// <summary>
        /// Static, so every SQLiteCatalogue instance hands out the same connection and the script
        /// runs at most once per process; the in-memory database lives only as long as this
        /// connection.
        /// </summary>
        private static SQLiteConnection connection;

        public SQLiteConnection GetConnection()
        {
            if (connection == null)
            {
                var catalogue = new SQLiteConnection(":memory:");
                var script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalogue.sql"));
                // sqlite3_exec runs the whole script, all its statements; on failure the field
                // stays null, so the next call reads and runs the script again.
                if (SQLitePCL.raw.sqlite3_exec(catalogue.Handle, script) != SQLitePCL.raw.SQLITE_OK)
                {
                    throw SQLiteException.New(SQLite3.Result.Error, SQLitePCL.raw.sqlite3_errmsg(catalogue.Handle).utf8_to_string());
                }
                connection = catalogue;
            }
            return connection;
        }
    }

    public class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return CultureInfo.CurrentUICulture;
        }

        public void SetLocale(CultureInfo ci)
        {
            // Sets both cultures on the calling thread only.
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
        }
    }
}
