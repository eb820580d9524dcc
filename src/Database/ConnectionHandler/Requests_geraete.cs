/*
 * Reads device rows (geraete) from the local SQLite database and turns them into placement
 * options. Each get… method reads the whole table and filters it in memory by device type, by the
 * user's frequency and voltage, and by limits on certain columns. matchCursor then takes such a
 * list and sorts the devices that are strong enough and fit the chosen case into roof and wall
 * lists. One lazily created instance holds the connection, and every query runs under one static
 * lock, so this class's queries never run at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using AlvaLor.Database.Models;
using AlvaLor.ViewModel.Page2ParameterViewModel;
using AlvaLor.Logic.Page2ParameterModel;
using AlvaLor.PrilatixLogic;
using AlvaLor.Logic.Page3_2ChooseArticleModel;
using AlvaLor.Logic.Calculator;
using AlvaLor.Logic.SessionModel;

namespace AlvaLor.Database.ConnectionHandler
{
    public sealed class Requests_geraete
    {
        private SQLite.SQLiteConnection database;
        private static volatile Requests_geraete instance;
        /// <summary>
        /// Serialises every query of this class on the shared connection; creating the instance
        /// uses syncRoot instead, and the two locks never nest.
        /// </summary>
        private static object locker = new Object();
        private static object syncRoot = new System.Object();
        public static Requests_geraete Instance
        {
            get
            {
                // Double-checked creation: the lock is taken only while no instance exists, and
                // the second check stops two threads that both saw null from building two
                // instances.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new Requests_geraete();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Asks Xamarin.Forms DependencyService for the platform ISQLite implementation; without
        /// one registered, GetConnection fails here, on the first read of Instance.
        /// </summary>
        private Requests_geraete()
        {
            if (object.Equals(database, null))
            {
                database = DependencyService.Get<ISQLite>().GetConnection();
            }
        }

        /// <summary>
        ///  Choose cooling devices, which are of type heating and corresponds the surface heat loss value
        ///  according to the SZ matrix.
        /// </summary>
        /// <param name="surfaceHeatLoss">surface heat loss value</param>
        internal List<geraete> getHeatersForPotential(ParameterModel paraModel, int surfaceHeatLoss)
        {
            lock (locker)
            {

                // ToList runs before Where, so every row is read and then filtered in memory. The
                // stored Frequence and Voltage are indexes, looked up in l_Frequence and l_Voltage
                // of this new ParameterViewModel to get the values held in Frequenz and Spannung;
                // heaters also need F1 of at least surfaceHeatLoss.
                ParameterViewModel model = new ParameterViewModel();

                return database.Table<geraete>().ToList()
                        .Where(w => w.Geraeteart == (double)TYPE.TYPE_HEATING
                        && w.F1 >= surfaceHeatLoss
                        && w.Frequenz == model.l_Frequence[paraModel.Frequence]
                        && w.Spannung == model.l_Voltage[paraModel.Voltage]).ToList();
            }
        }

        internal List<geraete> getFansForPotential(ParameterModel paraModel, int airPowerForFans)
        {

            lock (locker)
            {
                // Uses the same filter as for heaters, but for fans, with airPowerForFans as the lowest
                // accepted F1: 300 keeps fans with F1 of 300 or more.
                ParameterViewModel model = new ParameterViewModel();

                return database.Table<geraete>().ToList()
                        .Where(w => w.Geraeteart == (double)TYPE.TYPE_FAN
                        && w.F1 >= airPowerForFans
                        && w.Frequenz == model.l_Frequence[paraModel.Frequence]
                        && w.Spannung == model.l_Voltage[paraModel.Voltage]).ToList();
            }
        }


        /// <summary>
        /// Each row becomes an ArticleModelPHP and is kept only if getPower reaches minCoolingPower
        /// and fitsInCase accepts caseObj and position. Kept rows whose getWandDach equals
        /// MOUNT.MOUNT_WALL go to resultWall; other kept rows go to resultRoof unless position is
        /// Position.OUTDOOR, in which case they are dropped. Example: with minCoolingPower 500, a
        /// fitting non-wall device with power 800 lands in resultRoof; with position OUTDOOR the
        /// same device appears in neither list.
        /// </summary>
        public Dictionary<string, List<ArticleModelPHP>> matchCursor(List<geraete> l_devices, TYPE deviceType, ChooseArticleModel caseObj, int position, double minCoolingPower)
        {
            //Create our dictionary struct
            Dictionary<string, List<ArticleModelPHP>> result = new Dictionary<string, List<ArticleModelPHP>>();

            //Item 1 Article for the roof 
            List<ArticleModelPHP> resultRoof = new List<ArticleModelPHP>();

            //Item 2 Articles for the wall
            List<ArticleModelPHP> resultWall = new List<ArticleModelPHP>();

            // A negative minCoolingPower returns both lists empty at once, unless deviceType is
            // TYPE_HEATING, in which case matching goes on as usual.
            if (minCoolingPower < 0 && deviceType != TYPE.TYPE_HEATING)
            {
                result.Add("resultRoof", resultRoof);
                result.Add("resultWall", resultWall);
                return result;
            }

            // t keeps its last value when a row's Geraeteart matches none of the five types, so
            // such a row takes the type of the row before it, or TYPE_AACHANGER if it comes first.
            TYPE t = TYPE.TYPE_AACHANGER;

            //Iterate through every article which was selected according to ...
            foreach (geraete geraet in l_devices)
            {
                //Check for the type of the data set
                if (geraet.Geraeteart == (double)TYPE.TYPE_COOLER)
                    t = TYPE.TYPE_COOLER;

                if (geraet.Geraeteart == (double)TYPE.TYPE_AACHANGER)
                    t = TYPE.TYPE_AACHANGER;

                if (geraet.Geraeteart == (double)TYPE.TYPE_FAN)
                    t = TYPE.TYPE_FAN;

                if (geraet.Geraeteart == (double)TYPE.TYPE_AWCHANGER)
                    t = TYPE.TYPE_AWCHANGER;

                if (geraet.Geraeteart == (double)TYPE.TYPE_HEATING)
                    t = TYPE.TYPE_HEATING;

                //Create a new ArticleModelPHP object
                ArticleModelPHP article = new ArticleModelPHP(geraet._id, t, geraet.Artnr, geraet.Breite, geraet.Hoehe,
                                                            geraet.Tiefe, geraet.WandDach, geraet.F1, geraet.F2,
                                                            geraet.F3, geraet.Klimatuer1200mm_links, geraet.Klimatuer1200mm_rechts,
                                                            geraet.Klimatuer800mm, geraet.Klimatuer600mm, geraet.Basiscontroller,
                                                            geraet.Comfortcontroller, geraet.AusfuehrgEdelstahl_wasserfuehrTeile_V4A,
                                                            geraet.KTSSchrankTuer, geraet.Frequenz, geraet.Spannung, geraet.Bildname,
                                                            geraet.Schrankbreite, geraet.Schrankhoehe, geraet.Schranktiefe, geraet.CSOutdoor, geraet.Variant);

                //Calculate the power of the specific device

                if (article.getPower() >= minCoolingPower
                    && article.fitsInCase(caseObj, position))
                {
                    //We store the device in the dictionary

                    //if WandDach is false, yes device can only installed outdoor
                    //and must therefore be installed on the switching cabinet roof
                    if (article.getWandDach() == (int)MOUNT.MOUNT_WALL)
                        resultWall.Add(article);

                    //if the selected position is 'outdoor', do nothing
                    else if (position != (int)Position.OUTDOOR)
                        resultRoof.Add(article);
                }
            }
            // Both keys are always present, even with empty lists, so callers can index them
            // without a check.
            result.Add("resultRoof", resultRoof);
            result.Add("resultWall", resultWall);
            return result;
        }



        internal List<geraete> getAAHeatExchangers(ParameterModel paraModel)
        {
            // The required power comes from the session, not from paraModel. The heat load text is
            // parsed with int.Parse, which throws on null or non-numeric input, and the outdoor
            // temperature range comes from the session's ParameterModel.
            double power = Calculator.calculateWarmingPower(int.Parse(SessionModel.Instance.PowerDissipationModel.Power), SessionModel.Instance.ParameterModel.MinTempOut, SessionModel.Instance.ParameterModel.MaxTempOut);

            lock (locker)
            {
                ParameterViewModel model = new ParameterViewModel();

                // Only rows whose F1 reaches the computed power are returned; a power of 36 finds
                // rows with F1 36 or more, not 35.
                return database.Table<geraete>().ToList()
                        .Where(w => w.Geraeteart == (double)TYPE.TYPE_AACHANGER
                        && w.Frequenz == model.l_Frequence[paraModel.Frequence]
                        && w.Spannung == model.l_Voltage[paraModel.Voltage]
                        && w.F1 >= power).ToList();
            }
        }

        internal List<geraete> getAWHeatExchangers(ParameterModel paraModel)
        {
            lock (locker)
            {
                ParameterViewModel model = new ParameterViewModel();

                // Returns air-air-water exchangers for the chosen frequency and voltage, with
                // Comfortcontroller equal to "x" and AusfuehrgEdelstahl_wasserfuehrTeile_V4A other
                // than the empty string.
                return database.Table<geraete>().ToList()
                        .Where(w => w.Geraeteart == (double)TYPE.TYPE_AWCHANGER
                        && w.Frequenz == model.l_Frequence[paraModel.Frequence]
                        && w.Spannung == model.l_Voltage[paraModel.Voltage]
                        && w.Comfortcontroller == "x"
                        && w.AusfuehrgEdelstahl_wasserfuehrTeile_V4A != "").ToList();
            }
        }



        /// <summary>
        /// Return the cooling devices (Geraeteart = 1)
        /// which corresponde to the parameter model
        /// </summary>
        public List<geraete> getCoolingDevices(ParameterModel paraModel)
        {

            lock (locker)
            {
                ParameterViewModel model = new ParameterViewModel();

                // Returns coolers for the chosen frequency and voltage, further limited to
                // KTSSchrankTuer below 1, Comfortcontroller equal to "x",
                // AusfuehrgEdelstahl_wasserfuehrTeile_V4A other than "x", and an empty Variant.
                return database.Table<geraete>().ToList()
                        .Where(w => w.Geraeteart == (double)TYPE.TYPE_COOLER
                        && w.Frequenz == model.l_Frequence[paraModel.Frequence]
                        && w.Spannung == model.l_Voltage[paraModel.Voltage]
                        && w.KTSSchrankTuer < 1
                        && w.Comfortcontroller == "x"
                        && w.AusfuehrgEdelstahl_wasserfuehrTeile_V4A != "x" && w.Variant == "").ToList();
            }
        }

        public List<geraete> GetAllItems()
        {
            lock (locker)
            {
                // Returns every row, unfiltered and unsorted.
                return database.Table<geraete>().ToList();
            }
        }

        internal geraete GetItemById(int Id)
        {
            lock (locker)
            {
                // Returns null when no row has this _id.
                return database.Table<geraete>().FirstOrDefault(f => f._id == Id);
            }
        }





    }

}
