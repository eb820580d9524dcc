/*
 * Pairs a Gruppe value with four text columns named after languages.
 */
namespace AlvaLor.Database.Models
{
    public class gehaeuse_gr
    {
        public string Gruppe { get; set; }
        public string deutsch { get; set; }
        public string english { get; set; }
        public string francais { get; set; }
        public string espanol { get; set; }
    }
}
