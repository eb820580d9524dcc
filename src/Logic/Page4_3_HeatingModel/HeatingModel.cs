/*
 * Stores a minimum outside and a wanted inside temperature as doubles.
 */
namespace AlvaLor.Logic.Page4_3_HeatingModel
{
    public class HeatingModel
    {
        private double minOut;
		public double MinOut {
			get{ return minOut; }
			set{ minOut = value; }
		}
		private double wantedIn;
		public double WantedIn {
			get{ return wantedIn; }
			set{ wantedIn = value; }
		}
    }
}
