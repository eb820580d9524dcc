/*
 * Holds the article lists for wall and roof mounting plus the chosen article. Both list getters
 * create an empty list when none is set, so they never return null. The chosen article has no
 * default and stays null until assigned.
 */
using System.Collections.Generic;
using AlvaLor.PrilatixLogic;

namespace AlvaLor.Logic.Page4_DeviceModel
{
    public class DeviceModel
    {
        List<ArticleModelPHP> l_ArtModelWall;
        public List<ArticleModelPHP> L_ArtModelWall
        {
            get
            {
                // A null assigned through the setter is replaced by a new empty list on the next
                // read.
                if (object.Equals(null, l_ArtModelWall))
                {
                    l_ArtModelWall = new List<ArticleModelPHP>();
                }
                return l_ArtModelWall;
            }
            set
            {
                l_ArtModelWall = value;
            }
        }

        List<ArticleModelPHP> l_ArtModelRoof;
        public List<ArticleModelPHP> L_ArtModelRoof
        {
            get
            {
                if (object.Equals(null, l_ArtModelRoof))
                {
                    l_ArtModelRoof = new List<ArticleModelPHP>();
                }
                return l_ArtModelRoof;
            }
            set
            {
                l_ArtModelRoof = value;
            }
        }

        ArticleModelPHP _article;
        /// <summary>
        /// calculatePowerForDefaultTemperatures reads this through the session, so it must be set
        /// before that call.
        /// </summary>
        public ArticleModelPHP Article
        {
            get { return _article; }
            set { _article = value; }
        }
    }
}
