namespace AlvaLor.Logic.Page4_4_FanAltitude
{
    /// <summary>
    /// Stores one selection index, such as an altitude choice.
    /// </summary>
    public class FanAltitudeModel
    {
        private int index;
		public int Index {
			get{ return index; }
			set{ index = value; }
		}
    }
}
