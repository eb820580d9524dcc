using AlvaLor.PrilatixLogic;

namespace AlvaLor.Logic.Page4_5_AirAirRecuperatorModel
{
    /// <summary>
    /// Holds a selected air-air exchanger: an index and its article, which may be null.
    /// </summary>
    public class AirAirRecuperatorModel
    {
        private int index;
        public int Index {
            get{ return index; }
            set{ index = value; }
        }
        ArticleModelPHP _ArticleModelPHP;
		public ArticleModelPHP ArticleModelPHP {
			get { return _ArticleModelPHP; }
			set { _ArticleModelPHP = value; }
		}

    }
}
