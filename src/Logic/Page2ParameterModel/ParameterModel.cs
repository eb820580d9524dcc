/*
 * Holds the site parameters as integers, -1 until set.
 */
namespace AlvaLor.Logic.Page2ParameterModel
{
    public class ParameterModel
    {
        private int maxTempOut = -1;
        private int minTempOut = -1;
        private int voltage = -1;
        private int frequence = -1;


        public int MaxTempOut
        {
            get { return maxTempOut; }
            set { maxTempOut = value; }
        }

        public int MinTempOut
        {
            get { return minTempOut; }
            set { minTempOut = value; }
        }


        /// <summary>
        /// Voltage and Frequence are indexes, not values: Requests_geraete looks them up through
        /// ParameterViewModel's l_Voltage and l_Frequence before comparing them with the Spannung
        /// and Frequenz columns.
        /// </summary>
        public int Voltage
        {
            get{ return voltage; }
            set{ voltage = value; }
        }


        public int Frequence
        {
            get{ return frequence; }
            set{ frequence = value; }
        }
        

    }
}
