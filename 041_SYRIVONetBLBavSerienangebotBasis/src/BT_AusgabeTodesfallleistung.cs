/*
 * Supplies a death-benefit output that has a fixed header block of labels only, 50 entries, no
 * footer lines, a null heading for every index and an empty value for every column.
 */
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Bipro.Tarifierung;
namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    public class BT_AusgabeTodesfallleistung : BT_Ausgabe
    {
        #region private Variables
        private const string LFD_NR = "lfd. Nr.";
        private const string PERSONAL_NR = "Personal-Nr";
        private const string GEBURTSDATUM = "Geburtsdatum";
        private const string GESCHLECHT = "Geschlecht";
        private const string BETRIEBSEINTRITT = "Betriebseintritt";
        private const string BRUTTOBEITRAG = "Bruttobeitrag";
        #endregion
        #region constructor
        public BT_AusgabeTodesfallleistung(BT_Antrag antrag)
            : base(antrag)
        {
           
        }
        #endregion
        #region properties
        protected override int AnzahlEintraege
        {
            // The entry count is fixed at 50 and does not depend on any contract data.
            get { return 50; }
        }
        public override string[] CSVKopf
        {
            get 
            {
                // Only labels are emitted here; no tariff, date or age values are appended to
                // them.
                return new string[] { "Todesfallleistung", "Tarif:", "Vertragsbeginn:", "Rentenbeginnalter::", "Überschussverwendung", "" };
            }
        }
        public override string[] CSVFuss
        {
            get { return new string[0]; }
        }
        #endregion
        #region methods
        protected override string Ueberschrift(int index)
        {
            // Every index yields null, whatever it is.
            return null;
        }
        protected override string GetWert(string spaltenname)
        {
            // Every column yields an empty string, so all value cells are blank.
            return string.Empty;
        }
        #endregion
    }
}
