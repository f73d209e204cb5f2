/*
 * Maps a Bipro partner's Bedarfsanalyse choice between four fixed options and the nullable flags
 * of its BT_AnalysePartnerDaten. FuelleBiPro turns a selected key into one flag pattern, Create
 * reads such a pattern back into an option, and IstBedarfanalyseGewuenscht builds on Create.
 * ListeFuerErfassung supplies the entries offered for selection. The free text lives in the same
 * data object but is written by a separate method, which only stores it once that object is
 * attached to the partner.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis.Auswahllisten
{
    /// <summary>
    /// Auswahlinfo für Bedarfsanalyse
    /// </summary>
    public class BT_BedarfsanalyseAuswahlInfo : BT_InfoBasis
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_text"></param>
        public BT_BedarfsanalyseAuswahlInfo(string _text)
            : base(_text)
        {

        }
        /// <summary>
        /// Gewünscht
        /// </summary>
        public static BT_BedarfsanalyseAuswahlInfo Gewuenscht
        {
            // Only the text reaches the base, which supplies Schluessel; each getter returns a
            // fresh instance, so options are compared by Schluessel rather than by reference.
            get { return new BT_BedarfsanalyseAuswahlInfo("wird nachfolgend durchgeführt."); }
        }
        /// <summary>
        /// Nicht gewünscht
        /// </summary>
        public static BT_BedarfsanalyseAuswahlInfo NichtGewuenscht
        {
            get { return new BT_BedarfsanalyseAuswahlInfo("wird nicht gewünscht."); }
        }
        /// <summary>
        /// Separat durchgeführt
        /// </summary>
        public static BT_BedarfsanalyseAuswahlInfo SeparatDurchgefuehrt
        {
            get { return new BT_BedarfsanalyseAuswahlInfo("wurde separat durchgeführt."); }
        }

        /// <summary>
        /// Erfolgte über Versicherungs-Check
        /// </summary>
        public static BT_BedarfsanalyseAuswahlInfo ErfolgteUeberEvradorVersicherungsCheck
        {
            get { return new BT_BedarfsanalyseAuswahlInfo("erfolgte über den MUSTERGRUPPE Versicherungs-Check."); }
        }
        /// <summary>
        /// AuswahlEintrag
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            // Builds a new entry on every access, so a caller may change it without affecting
            // entries in other lists.
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }
        /// <summary>
        /// Alle
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_BedarfsanalyseAuswahlInfo> Alle()
        {
            yield return Gewuenscht;
            yield return NichtGewuenscht;
            yield return SeparatDurchgefuehrt;
            yield return ErfolgteUeberEvradorVersicherungsCheck;
        }
        /// <summary>
        /// Liste für Erfassung
        /// </summary>
        /// <param name="_istBav"></param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<string>> ListeFuerErfassung(bool _istBav)
        {
            var liste = new List<BT_AuswahlEintrag<string>>();
            // With _istBav set, Gewuenscht heads the list and NichtGewuenscht moves to the end;
            // otherwise Gewuenscht is not offered at all.
            if (_istBav)
            {
                liste.Add(Gewuenscht.AuswahlEintrag);
                var eintrag = SeparatDurchgefuehrt.AuswahlEintrag;
                // Only Wert of this fresh entry is replaced; its key stays that of
                // SeparatDurchgefuehrt, so FuelleBiPro stores the same flags for it as for the
                // unchanged entry.
                eintrag.Wert = "ist auf einem Vordruck des Vermittlers durchgeführt und beigefügt.";
                liste.Add(eintrag);
                liste.Add(ErfolgteUeberEvradorVersicherungsCheck.AuswahlEintrag);
                liste.Add(NichtGewuenscht.AuswahlEintrag);
            }
            else
            {
                liste.Add(NichtGewuenscht.AuswahlEintrag);
                liste.Add(SeparatDurchgefuehrt.AuswahlEintrag);
                liste.Add(ErfolgteUeberEvradorVersicherungsCheck.AuswahlEintrag);
            }
            return liste;
        }
        /// <summary>
        /// Erzeugen
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static BT_BedarfsanalyseAuswahlInfo Create(BT_Partner _person)
        {
            if (_person == null)
                return null;
            var ape = _person.GetAnalysePartnerDaten();
            if (ape != null)
            {
                // The checks run in this order: NichtGewuenscht == false wins whatever the other
                // flags hold, and each later case needs its own flag true and the other two null.
                // Any other pattern, such as NichtGewuenscht and SeparatDurchgefuehrt both true or
                // all three flags null, falls through to null.
                if (ape.NichtGewuenscht == false)
                    return Gewuenscht;
                if (ape.NichtGewuenscht == true && ape.SeparatDurchgefuehrt == null && ape.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck == null)
                    return NichtGewuenscht;
                if (ape.SeparatDurchgefuehrt == true && ape.NichtGewuenscht == null && ape.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck == null)
                    return SeparatDurchgefuehrt;
                if (ape.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck == true && ape.NichtGewuenscht == null && ape.SeparatDurchgefuehrt == null)
                    return ErfolgteUeberEvradorVersicherungsCheck;
            }
            return null;
        }
        /// <summary>
        /// Create Bedarfsanalyse Freie Eingabe
        /// </summary>
        /// <param name="_person"></param>
        /// <returns></returns>
        public static string CreateBedarfsanalyseFreieEingabe(BT_Partner _person)
        {
            // Returns null for a missing partner, a missing data object and an unset free text
            // alike, so callers cannot tell these cases apart.
            if (_person == null)
                return null;
            var ape = _person.GetAnalysePartnerDaten();
            if (ape != null)
                return ape.BedarfsanalyseFreieEingabe;
            return null;
        }
        /// <summary>
        /// FüllleBiPro
        /// </summary>
        /// <param name="_wert"></param>
        /// <param name="_person"></param>
        public static void FuelleBiPro(string _wert, BT_Partner _person)
        {
            if (_person != null)
            {
                BT_AnalysePartnerDaten ape = _person.GetAnalysePartnerDaten();
                // Creates and attaches the data object when it is missing, so a later
                // FuelleBiProBedarfsanalyseFreieEingabe call has an object to write into.
                if (ape == null)
                {
                    ape = new BT_AnalysePartnerDaten();
                    _person.SetAnalysePartnerDaten(ape);
                }
                // Each branch writes exactly the flag pattern that Create recognizes for its
                // option, so FuelleBiPro followed by Create returns the same option. An unknown
                // _wert changes no flag, though the data object may already have been created
                // above.
                if (_wert == Gewuenscht.Schluessel)
                {
                    ape.NichtGewuenscht = false;
                    ape.SeparatDurchgefuehrt = null;
                    ape.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck = null;
                    // Choosing this option discards any free text stored earlier.
                    ape.BedarfsanalyseFreieEingabe = null;
                    return;
                }
                if (_wert == NichtGewuenscht.Schluessel)
                {
                    ape.NichtGewuenscht = true;
                    ape.SeparatDurchgefuehrt = null;
                    ape.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck = null;
                    ape.BedarfsanalyseFreieEingabe = null;
                    return;
                }
                if (_wert == SeparatDurchgefuehrt.Schluessel)
                {
                    ape.SeparatDurchgefuehrt = true;
                    ape.NichtGewuenscht = null;
                    ape.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck = null;
                    ape.BedarfsanalyseFreieEingabe = null;
                    return;
                }
                if (_wert == ErfolgteUeberEvradorVersicherungsCheck.Schluessel)
                {
                    // Unlike the three branches above, this one leaves BedarfsanalyseFreieEingabe
                    // unchanged.
                    ape.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck = true;
                    ape.NichtGewuenscht = null;
                    ape.SeparatDurchgefuehrt = null;
                }
            }
        }
        /// <summary>
        /// FüllleBiPro
        /// </summary>
        /// <param name="_wert"></param>
        /// <param name="_person"></param>
        public static void FuelleBiProBedarfsanalyseFreieEingabe(string _wert, BT_Partner _person)
        {
            if (_person != null)
            {
                var ape = _person.GetAnalysePartnerDaten();
                if (ape != null)
                {
                    // A null _wert keeps the existing text, and nothing is written while the
                    // partner has no data object, so FuelleBiPro must run first.
                    if (_wert != null)
                    {
                        ape.BedarfsanalyseFreieEingabe = _wert;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Ist Bedarfanalyse gewünscht?
        /// </summary>
        /// <param name="person"></param>
        /// <returns></returns>
        public static bool IstBedarfanalyseGewuenscht(BT_Partner person)
        {
            var status = Create(person);
            if (status != null)
            {
                // Compares keys because Gewuenscht is a new instance on each access; the result is
                // true only when the stored NichtGewuenscht flag is false.
                if (status.Schluessel == Gewuenscht.Schluessel)
                    return true;
            }
            return false;
        }
    }
}
