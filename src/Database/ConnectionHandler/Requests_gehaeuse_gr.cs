/*
 * Lists the case-group rows (gehaeuse_gr) from the local SQLite database through one lazily
 * created shared instance.
 */
using AlvaLor.Database.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace AlvaLor.Database.ConnectionHandler
{
    /// <summary>
    ///  Creates a singelton to fetch all data from the housing_gr table,
    /// because our project does not need to create new housing_gr objects
    /// during the runtime.
    /// </summary>
    public sealed class Requests_gehaeuse_gr
    {
        private SQLite.SQLiteConnection database;

        private static volatile Requests_gehaeuse_gr instance;

        /// <summary>
        /// Serialises this class's queries; it is separate from the locks of the other request
        /// classes.
        /// </summary>
        private static object locker = new Object();
        private static object syncRoot = new System.Object();
        public static Requests_gehaeuse_gr Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Requests_gehaeuse_gr();
                    }
                }
                return instance;
            }
        }

        public Requests_gehaeuse_gr()
        {
            if (object.Equals(database, null))
            {
                // Requires a platform ISQLite implementation registered with DependencyService.
                database = DependencyService.Get<ISQLite>().GetConnection();
            }
        }

        public List<gehaeuse_gr> GetAllItems()
        {
            lock (locker)
            {
                // Returns every group, unfiltered, sorted ascending by Gruppe; an empty table
                // gives an empty list.
                return database.Table<gehaeuse_gr>().OrderBy(o => o.Gruppe).ToList();
            }
        }



    }
}
