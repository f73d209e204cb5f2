/*
 * Checks the payment frequency of a life product against the frequencies that the tariff limits
 * allow for that product and the current user. The constructor loads that list once through Init,
 * and PruefeZahlweise compares against it by key.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_Zahlweise : BT_LebenPruefung
    {
        private List<BT_AuswahlEintrag<string>> m_liste;

        public List<BT_AuswahlEintrag<string>> Liste
        {
            // Never returns null: a missing list, including one set to null, is replaced by an
            // empty one on read.
            get { return m_liste ?? (m_liste = new List<BT_AuswahlEintrag<string>>()); }
            set { m_liste = value; }
        }

        public BT_Zahlweise(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            Init();
        }

        private const string Feldtext = "Zahlweise";

        #region Initialisierung

        private void Init()
        {
            // Without tariff limits the list stays empty, and PruefeZahlweise then rejects every
            // frequency.
            if (TarifBegrenzungen == null)
            {
                return;
            }

            var produkt = Lebenprodukt;

            Liste = TarifBegrenzungen.SucheZahlweisen(produkt, AktuellerBenutzer);
        }

        #endregion

        #region Public

        public IBT_Meldung PruefeZahlweise()
        {
            var zahlungsweise = Lebenprodukt.GetZahlweise();

            // The key is compared with the frequency's ToString text, so the list's Schluessel
            // values must use the same form; a match returns null, and otherwise an error message
            // is returned.
            if (!Liste.Any(_x => _x.Schluessel == zahlungsweise.ToString()))
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Die gewünschte Zahlweise ist nicht erlaubt.");
            }
            return null;
        }

        public bool KorrigiereZahlweisen(out IBT_Meldung _meldung)
        {
            IBT_Meldung meldung = null;

            _meldung = meldung;
            return false;
        }

        #endregion
    }
}
