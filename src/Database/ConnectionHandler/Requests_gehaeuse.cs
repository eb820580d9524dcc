/*
 * Reads enclosure rows (gehaeuse) from the local SQLite database through one shared instance,
 * looking them up by _id or listing a whole group sorted by one dimension. Each query runs under
 * this class's own static lock, on the connection taken in the constructor.
 */
using AlvaLor.Database.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace AlvaLor.Database.ConnectionHandler
{
    /** 
    * Creates a sigleton to fetch all data from the housing, because
    * our application does not need to create new housing objects
    * during runtime
    */
    public sealed class Requests_gehaeuse
    {
        private SQLite.SQLiteConnection database;

        private static volatile Requests_gehaeuse instance;

        private static object locker = new Object();
        private static object syncRoot = new System.Object();
        public static Requests_gehaeuse Instance
        {
            get
            {
                // Created once under syncRoot; the second null check keeps a thread that waited on
                // the lock from building a second instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Requests_gehaeuse();
                    }
                }
                return instance;
            }
        }
        public Requests_gehaeuse()
        {
            if (object.Equals(database, null))
            {
                // Needs a platform ISQLite implementation registered with DependencyService.
                database = DependencyService.Get<ISQLite>().GetConnection();
            }
        }

        public gehaeuse GetItem(string id)
        {
            lock (locker)
            {
                // Returns null when no row has this _id; GetItemById runs the same query.
                return database.Table<gehaeuse>().FirstOrDefault(x => x._id == id);
            }
        }
        /// <summary>
        /// Returns all items from the casegroup. Sorted asc by the specified parameter.
        /// </summary>
        /// <param name="casegroup">Casegroup to filter for</param>
        /// <param name="sort">Sorting parameter (width,height,depth)</param>
        public List<gehaeuse> GetItemsByCaseGroup(string casegroup, EnmSort sort)
        {
            lock (locker)
            {
                // Each case filters on Gruppe and sorts ascending by Breite, Hoehe or Tiefe; a
                // group with no rows gives an empty list.
                switch (sort)
                {
                    case EnmSort.Width:
                        return database.Table<gehaeuse>().Where(x => x.Gruppe == casegroup).OrderBy(o => o.Breite).ToList();
                    case EnmSort.Height:
                        return database.Table<gehaeuse>().Where(x => x.Gruppe == casegroup).OrderBy(o => o.Hoehe).ToList();
                    case EnmSort.Depth:
                        return database.Table<gehaeuse>().Where(x => x.Gruppe == casegroup).OrderBy(o => o.Tiefe).ToList();
                }
            }
            // Reached only for a sort value outside the three named ones, such as a cast integer,
            // which yields null instead of a list.
            return null;
        }

        public List<gehaeuse> GetAllItems()
        {
            lock (locker)
            {
                return database.Table<gehaeuse>().ToList();
            }
        }

        internal gehaeuse GetItemById(string caseId)
        {
            lock (locker)
            {
                return database.Table<gehaeuse>().FirstOrDefault(f => f._id == caseId);
            }
        }

        public enum EnmSort
        {
            Width, Height, Depth
        }
    }
}
