/*
 * Describes one device row for the SQLite-net ORM: an auto-incremented integer key, type code,
 * article number, dimensions, mount flag, three F values, accessory texts, electrical values, an
 * image name and cabinet sizes. The columns match the constructor parameters of ArticleModelPHP,
 * except that Geraeteart and WandDach are stored here as doubles.
 */
using SQLite;

namespace AlvaLor.Database.Models
{
    public class geraete
    {
        /// <summary>
        /// SQLite assigns this key on insert; unlike gehaeuse._id it is an integer.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int _id { get; set; }

        /// <summary>
        /// ArticleModelPHP expects the TYPE values 1 to 5 for this column.
        /// </summary>
        public double Geraeteart { get; set; }
        public string Artnr { get; set; }
        public double Breite { get; set; }
        public double Hoehe { get; set; }
        public double Tiefe { get; set; }
        /// <summary>
        /// ArticleModelPHP truncates this to int and compares it with MOUNT, so 1 means wall and 2
        /// means roof.
        /// </summary>
        public double WandDach { get; set; }
        public double F1 { get; set; }
        public double F2 { get; set; }
        public double F3 { get; set; }
        public string Klimatuer1200mm_links { get; set; }
        public string Klimatuer1200mm_rechts { get; set; }
        public string Klimatuer800mm { get; set; }
        public string Klimatuer600mm { get; set; }
        public string Basiscontroller { get; set; }
        public string Comfortcontroller { get; set; }
        public string AusfuehrgEdelstahl_wasserfuehrTeile_V4A { get; set; }
        public double KTSSchrankTuer { get; set; }
        public double Frequenz { get; set; }
        public double Spannung { get; set; }
        public string Bildname { get; set; }
        public double Schrankbreite { get; set; }
        public double Schrankhoehe { get; set; }
        public double Schranktiefe { get; set; }
        public string CSOutdoor { get; set; }
        public string Variant { get; set; }

    }
}
