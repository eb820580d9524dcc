/*
 * Computes enclosure heat figures: surface area from case size and mounting position, power loss
 * through that surface, the resulting temperatures, and the power needed from coolers, heat
 * exchangers, fans and heaters. Most methods read their inputs straight from the shared
 * SessionModel singleton (position index, case size, K factor, parameter, heating and device
 * models), so those session values must be set before calling them. Surface results feed
 * calculatePowerLoss, and that loss is subtracted from the dissipated power to get cooling demand.
 * Where a coefficient passes through the loss path, a factor of 5 or 3 is replaced by 5.5 or 3.5
 * before use.
 */
using System;

namespace AlvaLor.Logic.Calculator
{
    public sealed class Calculator
    {
        /// <summary>
        /// Marked volatile so a thread that passes the first null check sees a fully constructed
        /// instance published by another thread.
        /// </summary>
        private static volatile Calculator instance;
        private static object syncRoot = new Object();

        private Calculator() { } // Make the constructor private so it can't be instantiated.
        public static Calculator Instance
        {
            get
            {

                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from each creating one.
                if (instance == null)
                {

                    lock (syncRoot)
                    {

                        if (instance == null)
                        {

                            instance = new Calculator();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Note the order: outerTemp is declared first here but passed last to calculatePowerLoss.
        /// Case dimensions are divided by 1000 and the surface is rounded once more to one decimal.
        /// With both temperatures left at their default 0, the loss is 0.
        /// </summary>
        public double calcDissipation(int outerTemp = 0, int innerTemp = 0)
        {
            return calculatePowerLoss(
                 Math.Round(CalculateSurface(SessionModel.SessionModel.Instance.PositionModel.Index, SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Breite / 1000, SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Hoehe / 1000, SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Tiefe / 1000) * 10) / 10,
                 SessionModel.SessionModel.Instance.ChooseArticleModel.Case.KFaktor,
                 innerTemp, outerTemp);

            /*Verlustleistung = Umlaufoberfläche * K-Faktor * (Innentemperatur - Außentemperatur)
                    			= 6.50 m * 5 * (45 °C - 35 °C)
                    			= 325.00 W*/
        }

        /// <summary>
        /// Multiplies surface, coefficient and temperature difference and rounds with the default
        /// to-even midpoint rule. Example: surface 6.5, coefficient 5 becoming 5.5, 45 and 35 °C
        /// give 6.5 * 5.5 * 10 = 357.5, rounded to 358. An inner temperature below the outer one
        /// gives a negative result.
        /// </summary>
        public static double calculatePowerLoss(double surface, double coefficient, double innerTemp, double outerTemp)
        {
            if (coefficient == 5) { coefficient = 5.5; }
            if (coefficient == 3) { coefficient = 3.5; }

            return Math.Round(surface * coefficient * (innerTemp - outerTemp));
        }


        /// <summary>
        /// Applies the same substitution and then delegates; 5.5 and 3.5 match neither check again,
        /// so calculatePowerLoss leaves them unchanged.
        /// </summary>
        public static double calculatePowerOverSurface(double surface, double coefficient, double innerTemp, double outerTemp)
        {
            if (coefficient == 5) { coefficient = 5.5; }
            if (coefficient == 3) { coefficient = 3.5; }
            return calculatePowerLoss(surface, coefficient, innerTemp, outerTemp);
        }

        /// <summary>
        /// Weights each face of the box by 1.8, 1.4, 0.7 or 1.0 depending on position 0 to 6; any
        /// other position leaves the surface at 0. Example for position 0 with width 0.6, height
        /// 1.2, depth 0.4: 1.8 * 1.2 * 1.0 + 1.4 * 0.24 = 2.496.
        /// </summary>
        public static double CalculateSurface(int position, double width, double height, double depth)
        {
            double surface = 0.0;
            switch (position)
            {
                //front / rear wall
                case 0:
                    surface = (1.8 * (height) * (width + depth)) + (1.4 * (width * depth));
                    break;
                //side wall
                case 1:
                    surface = (1.4 * width * (height + depth)) + (1.8 * (depth * height));
                    break;
                //front / rear roof
                case 2:
                    surface = 1.4 * (depth * (height + width)) + 1.8 * (width * height);
                    break;
                //side wall with roof
                case 3:
                    surface = (1.4 * height * (width + depth)) + 1.4 * (width * depth);
                    break;
                //free standing
                case 4:
                    surface = 1.8 * (width * height)
                    + 1.4 * (width * depth) + (depth * height);
                    break;
                //free standing with roof
                case 5:
                    surface = 1.4 * width * (height + depth) + (depth * height);
                    break;
                //with side wall
                case 6:
                    surface = 1.4 * (width * height) + 0.7 * (width * depth) + (depth * height);
                    break;
            }
            // Two-step rounding: to hundredths with the to-even rule, then to tenths away from
            // zero, so 2.496 becomes 2.50 and then 2.5.
            surface = Math.Round(surface * 100) / 100;
            return Math.Round(surface * 10, MidpointRounding.AwayFromZero) / 10;
        }
        /// <summary>
        /// Uses the same position formulas as CalculateSurface but returns the raw value;
        /// calculateTemperatureWithoutCooling relies on this unrounded surface.
        /// </summary>
        public static double CalculateSurfaceWithoutRounding(int position, double width, double height, double depth)
        {
            double surface = 0.0;
            switch (position)
            {
                //front / rear wall
                case 0:
                    surface = (1.8 * (height) * (width + depth)) + (1.4 * (width * depth));
                    break;
                //side wall
                case 1:
                    surface = (1.4 * width * (height + depth)) + (1.8 * (depth * height));
                    break;
                //front / rear roof
                case 2:
                    surface = 1.4 * (depth * (height + width)) + 1.8 * (width * height);
                    break;
                //side wall with roof
                case 3:
                    surface = (1.4 * height * (width + depth)) + 1.4 * (width * depth);
                    break;
                //free standing
                case 4:
                    surface = 1.8 * (width * height)
                    + 1.4 * (width * depth) + (depth * height);
                    break;
                //free standing with roof
                case 5:
                    surface = 1.4 * width * (height + depth) + (depth * height);
                    break;
                //with side wall
                case 6:
                    surface = 1.4 * (width * height) + 0.7 * (width * depth) + (depth * height);
                    break;
            }
            return surface;
        }

        /*Innentemperatur = (Verlustleistung / Umlaufoberfläche) / K-Faktor + Außentemperatur [Formel aus den Vorgaben von Prilatix]
                        =(325.00W / 6.50m) / 5 + 35 °C
                        = 45 °C*/

        public static double calculateTemperatureWithoutCooling(
            double powerOverSurface,
            double coefficient,
            double surface,
            double innerTemp)
        {
            if (coefficient == 5) { coefficient = 5.5; }
            if (coefficient == 3) { coefficient = 3.5; }

            // The surface argument is overwritten here with the unrounded surface of the session
            // case, so the value passed in has no effect on the result.
            surface = CalculateSurfaceWithoutRounding(
                SessionModel.SessionModel.Instance.PositionModel.Index,
                SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Breite / 1000,
                SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Hoehe / 1000,
                SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Tiefe / 1000);

            // Example: 325 W with coefficient 5.5 and surface 6.5 gives 325 / 35.75 ≈ 9.09; adding
            // an inner temperature of 35 gives 44.09, rounded to 44.
            return Math.Round((powerOverSurface / (coefficient * surface)) + innerTemp);

        }

        public static double calculatePowerForHeatExchanger(
            double flowTemp,
            double fx,
            double innerTemp)
        {
            // Scales the gap between inner and flow temperature by fx. Example: fx 20, inner 35,
            // flow 10 gives 20 * 25 = 500.
            return Math.Round(fx * (innerTemp - flowTemp), MidpointRounding.AwayFromZero);
        }

        /*Kälteleistung(Watt) = f1 + f2 * Außentemperatur(°C) + (f3 x (Innentemperatur(°C) - 35°C))*/

        public static double calculatePowerForCoolingDevice(
            double f1,
            double f2,
            double f3,
            int innerTemp,
            int outerTemp)
        {

            // At an inner temperature of 35 the f3 term drops out, leaving f1 + f2 * outerTemp.
            return Math.Round(
                    f1 +
                    (f2 * outerTemp) +
                    (f3 * (innerTemp - 35)),
                    MidpointRounding.AwayFromZero);
        }

        //Lüfterleistung [m³/h] = 3,4 * Verlustleistung [W] / (max. Temperatur [°C] - min. Temperatur [°C])
        public static double calculatePowerForFan(Page2ParameterModel.ParameterModel paraModel)
        {
            //Calculate what the difference would be at the minimum temperature
            double coolingPower = (Instance.CalculateCoolingPower(
                SessionModel.SessionModel.Instance.PositionModel.Index,

                SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Breite,
                SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Hoehe,
                SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Tiefe,

                SessionModel.SessionModel.Instance.ChooseArticleModel.Case.KFaktor,

                SessionModel.SessionModel.Instance.ParameterModel.MinTempOut,
                SessionModel.SessionModel.Instance.ParameterModel.MaxTempOut,
                SessionModel.SessionModel.Instance.PowerDissipationModel.Power));

            // The cooling power above takes the session's MinTempOut as interior and MaxTempOut as
            // exterior temperature, while the divisor below uses the values of paraModel.
            double minTempOut = paraModel.MinTempOut;
            double maxTempOut = paraModel.MaxTempOut;
            // Equal temperatures would make the divisor zero, so the minimum is shifted by 0.01.
            if (minTempOut.Equals(maxTempOut))
            {
                minTempOut = minTempOut + 0.01;
            }

            double altitudeFactor = 0.0;

            // Altitude indices 1 to 8 select factors from 3.1 to 4.1; index 0 and any other value
            // use 3.4, the same as index 4.
            switch (SessionModel.SessionModel.Instance.FanAltitudeModel.Index)
            {
                case 1:
                    altitudeFactor = 3.1;
                    break;
                case 2:
                    altitudeFactor = 3.2;
                    break;
                case 3:
                    altitudeFactor = 3.3;
                    break;
                case 4:
                    altitudeFactor = 3.4;
                    break;
                case 5:
                    altitudeFactor = 3.5;
                    break;
                case 6:
                    altitudeFactor = 3.6;
                    break;
                case 7:
                    altitudeFactor = 3.8;
                    break;
                case 8:
                    altitudeFactor = 4.1;
                    break;
                default:
                    altitudeFactor = 3.4;
                    break;
            }

            // The divisor is minimum minus maximum temperature, in that order.
            double calculatedPower = altitudeFactor * coolingPower / (minTempOut - maxTempOut);
            return Math.Round(calculatedPower, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Equal temperatures are shifted by 0.1 so the division never hits zero. Example: 500 W
        /// with 20 and 10 °C gives 500 / 10 = 50.
        /// </summary>
        public static double calculateWarmingPower(double totalPowerLoss, double innerTemp, double outerTemp)
        {
            if (innerTemp.Equals(outerTemp)) { innerTemp += 0.1; }
            return Math.Round(totalPowerLoss / (innerTemp - outerTemp), MidpointRounding.AwayFromZero);
        }

        //Berechne die Kühlleistung aus der Differenz der Verlustleistung und der berechneten Leistung aus Abmessungen und Temperaturen
        
        public double CalculateCoolingPower(
            int position,
            double caseWidth, double caseHeight, double caseDepth,
            double coefficient, int tempInterior, int tempExterior, string powerLoss)
        {

            if (coefficient == 5) { coefficient = 5.5; }
            if (coefficient == 3) { coefficient = 3.5; }

            // double.Parse follows the current culture and throws if powerLoss is null or not a
            // number.
            double powerLossDouble = double.Parse(powerLoss);


            double powerOverSurface = calculatePowerOverSurface(
                CalculateSurface(
                    position,
                    caseWidth / 1000,
                    caseHeight / 1000,
                    caseDepth / 1000),
                coefficient,
                tempInterior,
                tempExterior);

            // The int cast keeps the result whole. Example: powerLoss 500, surface 2.5,
            // coefficient 5 used as 5.5, 45 and 35 °C: 2.5 * 5.5 * 10 = 137.5, rounded to 138,
            // leaves 362.
            return (int)Math.Round(powerLossDouble - powerOverSurface, MidpointRounding.AwayFromZero);

        }

        //Berechne die mindestens benötigte Kühlleistung
        static double minCoolingPower(PrilatixLogic.TYPE deviceType)
        {
            int pos = SessionModel.SessionModel.Instance.PositionModel.Index;
            double result;

            //Kühlleistung = Verlustleistung - Leistung der Umlauffläche
            //Heizleistung = Leistung der Umlauffläche * -1

            int width = (int)SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Breite;
            // Like width, height and depth are cast to int, dropping any fraction before the
            // division by 1000.
            int height = (int)SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Hoehe;
            int depth = (int)SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Tiefe;

            double kFaktor = SessionModel.SessionModel.Instance.ChooseArticleModel.Case.KFaktor;
            if (kFaktor == 5)
            {
                kFaktor = 5.5;
            }
            if (kFaktor == 3)
            {
                kFaktor = 3.5;
            }

            // int.Parse throws if the power text is not a whole number.
            int max = SessionModel.SessionModel.Instance.ParameterModel.MaxTempOut,
                min = SessionModel.SessionModel.Instance.ParameterModel.MinTempOut,
                powerLoss = int.Parse(SessionModel.SessionModel.Instance.PowerDissipationModel.Power);

            // MaxTempOut is passed as the inner and MinTempOut as the outer temperature.
            double powerOverSurface = calculatePowerOverSurface(CalculateSurface(pos, (double)width / 1000, (double)height / 1000, (double)depth / 1000), kFaktor, max, min);

            // For heating the needed power is the surface loss with its sign flipped; for other
            // types it is dissipated power minus surface loss.
            if (deviceType == PrilatixLogic.TYPE.TYPE_HEATING)
            {
                result = powerOverSurface * -1;
            }
            else
            {
                result = powerLoss - powerOverSurface;
            }

            return Math.Round(result, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Passes the session's own parameter model, so the cooling power and the fan divisor come
        /// from the same temperatures.
        /// </summary>
        public static double airPowerForFans()
        { return calculatePowerForFan(SessionModel.SessionModel.Instance.ParameterModel); }


        /// <summary>
        /// Evaluates the selected device at fixed conditions: a cooler at 35 °C inside and outside
        /// gives f1 + 35 * f2; an air-water exchanger with flow temperature 10, volume flow 200 and
        /// 35 inside gives 25 * F2; an air-air exchanger gives F1 rounded. Fans, heaters and any
        /// other type give 0.
        /// </summary>
        public static double calculatePowerForDefaultTemperatures()
        {

            double result = 0.0;

            switch (SessionModel.SessionModel.Instance.DeviceModel.Article.getGeraeteArt())
            {
                case PrilatixLogic.TYPE.TYPE_COOLER:
                    result = calculatePowerForCoolingDevice(
                        SessionModel.SessionModel.Instance.DeviceModel.Article.getF1(), SessionModel.SessionModel.Instance.DeviceModel.Article.getF2(),
                        SessionModel.SessionModel.Instance.DeviceModel.Article.getF3(),
                        35, 35); break;
                case PrilatixLogic.TYPE.TYPE_AWCHANGER:
                    result = calculatePowerForHeatExchanger(10.0, getFxForVolumeFlow(SessionModel.SessionModel.Instance.DeviceModel.Article, 200), 35.0);
                    break;
                case PrilatixLogic.TYPE.TYPE_AACHANGER: result = Math.Round(SessionModel.SessionModel.Instance.DeviceModel.Article.getF1()); break;
                case PrilatixLogic.TYPE.TYPE_FAN: result = 0; break;
                case PrilatixLogic.TYPE.TYPE_HEATING: result = 0; break;
            }

            return result;
        }

        /// <summary>
        /// Volume flows 100, 200 and 400 select F1, F2 and F3; any other value falls back to F1.
        /// </summary>
        public static double getFxForVolumeFlow(PrilatixLogic.ArticleModelPHP device, int volumeFlow)
        {
            switch (volumeFlow)
            {
                case 100: return device.getF1();
                case 200: return device.getF2();
                case 400: return device.getF3();
                default: return device.getF1();
            }
        }

        /// <summary>
        /// MinTempOut is the inner and MaxTempOut the outer temperature. The difference is not
        /// rounded here, and int.Parse throws on power text that is not a whole number.
        /// </summary>
        public static double calculateMinCoolingPower()
        {
            double powerOverSurface = calculatePowerOverSurface(
               CalculateSurface(
                   SessionModel.SessionModel.Instance.PositionModel.Index,
                   SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Breite / 1000,
                   SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Hoehe / 1000,
                   SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Tiefe / 1000),
               SessionModel.SessionModel.Instance.ChooseArticleModel.Case.KFaktor,
               SessionModel.SessionModel.Instance.ParameterModel.MinTempOut,
               SessionModel.SessionModel.Instance.ParameterModel.MaxTempOut);

            return int.Parse(SessionModel.SessionModel.Instance.PowerDissipationModel.Power) - powerOverSurface;
        }

        //Berechne Leistung des Heizelements aus der berechneten Leistung aus Abmessungen und Temperaturen
        public static double calculatePowerOverSurfaceForHeaters()
        {
            // Uses the heating model's wanted inside and minimum outside temperatures.
            // calculatePowerLoss already returns a whole number, so the one-decimal rounding
            // leaves it unchanged.
            return Math.Round(
                    calculatePowerOverSurface
                    (
                        CalculateSurface(SessionModel.SessionModel.Instance.PositionModel.Index,
                            SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Breite / 1000,
                            SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Hoehe / 1000,
                            SessionModel.SessionModel.Instance.ChooseArticleModel.Case.Tiefe / 1000),
                        SessionModel.SessionModel.Instance.ChooseArticleModel.Case.KFaktor,
                        SessionModel.SessionModel.Instance.HeatingModel.WantedIn,
                        SessionModel.SessionModel.Instance.HeatingModel.MinOut)
                    * 10, MidpointRounding.AwayFromZero) / 10;
        }
    }
}
