using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using System.Linq;

namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    public class BiPROZugriffMeldungsliste
    {
        /// <summary>
        /// Enthält die Meldungselemente.
        /// </summary>
        public BT_List<IBT_Meldung> Meldungsliste { get; private set; }

        public BiPROZugriffMeldungsliste(BT_List<IBT_Meldung> meldungsListe)
        {
            Meldungsliste = meldungsListe;
        }
        /// <summary>
        /// Prüft, ob die Liste der Meldungen mindestens ein Element enthält, dessen ArtID Fehler meldet.
        /// </summary>
        public bool HatFehler()
        {
            return Meldungsliste.Where(m => m.ArtID == BT_ST_Meldungsart.Fehler).Any();
        }
    }
}
