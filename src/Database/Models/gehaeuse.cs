/*
 * Holds one case record: a string id, a door count kept as text, a group key, a factor, overall
 * dimensions and per-face sizes. ArticleModelPHP.fitsInCase reads the overall sizes, the roof
 * sizes and the door count.
 */
namespace AlvaLor.Database.Models
{
    public class gehaeuse
    {
        public string _id { get; set; }

        /// <summary>
        /// fitsInCase parses this with Int32.TryParse and treats any text that is not an integer as
        /// 1.
        /// </summary>
        public string AnzahlTueren { get; set; }
        public string Gruppe { get; set; }
        public double KFaktor { get; set; }
        public double Breite { get; set; }
        public double Hoehe { get; set; }
        public double Tiefe { get; set; }
        public double Frontbreite { get; set; }
        public double Fronthoehe { get; set; }
        public double Rueckbreite { get; set; }
        public double Rueckhoehe { get; set; }
        public double Seitentiefe { get; set; }
        public double Seitenhoehe { get; set; }
        public double Dachbreite { get; set; }
        public double Dachtiefe { get; set; }

    }
}
