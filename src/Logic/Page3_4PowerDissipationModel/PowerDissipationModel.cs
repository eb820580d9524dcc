/*
 * Holds the heat load as text, which getAAHeatExchangers parses with int.Parse, so it must be a
 * whole number.
 */
namespace AlvaLor.Logic.Page3_4PowerDissipationModel
{
    public class PowerDissipationModel
    {

        private string power;

        public string Power
        {
            get { return power; }
            set { power = value; }
        }

    }
}
