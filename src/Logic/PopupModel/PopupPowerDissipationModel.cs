/*
 * Holds three integer values, PowerIn, PowerOut and Result, all 0 until set; nothing here computes
 * Result from the other two.
 */
namespace AlvaLor.Logic.PopupModel
{
    public class PopupPowerDissipationModel
    {
        private int powerIn;

        public int PowerIn
        {
            get { return powerIn; }
            // Assigns only when the value differs; since the setter does nothing else, this acts
            // like a plain assignment, and the same holds for the two setters below.
            set
            {
                if (powerIn != value)
                {
                    powerIn = value;
                }
            }
        }

        private int result;

        public int Result
        {
            get { return result; }
            set
            {
                if (result != value)
                {
                    result = value;
                }
            }
        }

        private int powerOut;

        public int PowerOut
        {
            get { return powerOut; }
            set
            {
                if (powerOut != value)
                {
                    powerOut = value;
                }
            }
        }


    }
}
