/*
 * Shared base for plausibility checks on a tariff product. Each Validiere method reads one value
 * through the product access object. When that value is missing or out of range, the method
 * appends a message to the shared message list instead of throwing. The two-argument constructor
 * must be used before the checks run, since they read ProduktZugriff and write into meldungsListe.
 * Messages are built by PlausiMeldungen and tagged with a source path from GetQuelle. The
 * insurance-start checks run through a chain of private helpers that ask the DAO, created on first
 * use, whether next-year class data exists.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BusinesslogikDAO;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using System;
using System.Linq;

namespace OBRENIX.Businesslogik.Plausi.Allgemein
{
    public abstract class PlausiAllgemein
    {
        /// <summary>
        /// Settable so a DAO can be supplied in advance; while it is still null,
        /// SindTypUndRegionalklasseDesFolgejahresVorhanden creates one through
        /// BusinesslogikDaoFabrik on first use.
        /// </summary>
        public IBusinesslogikDao businesslogikDao { get; set; }

        /// <summary>
        /// Collects every message the checks produce; no check removes entries, and checks keep
        /// adding after earlier failures.
        /// </summary>
        protected BT_List<IBT_Meldung> meldungsListe;
        protected IBiPROZugriffProdukt ProduktZugriff;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="PlausiAllgemein"/> Klasse.
        /// Für den Zugriff auf DAO Methoden.
        /// </summary>
        public PlausiAllgemein()
        {
            businesslogikDao = null;
        }

        /// <summary>
        /// Die Initialisiert Methode bereitet den Plausibilisierungsvorgang vor.
        /// </summary>
        /// <param name="produktZugriff">Element auf den Zugriff auf der Produkt von Tarifrechner</param>
        public PlausiAllgemein(IBiPROZugriffProdukt produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            // Rejects a null product access up front because the checks dereference it, while the
            // message list is stored as given.
            if (produktZugriff == null) throw new ArgumentNullException("produktZugriff ist null");
            this.ProduktZugriff = produktZugriff;
            this.meldungsListe = meldungsListe;
        }

        public void FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID meldungsId, params object[] werte)
        {
            // Looks up the template for the id, fills its placeholders with werte, and tags the
            // message with the product's source path from GetQuelle.
            meldungsListe.Add(PlausiMeldungen.ErzeugeMeldung(meldungsId, GetQuelle(), werte));
        }

        /// <summary>
        /// Validiert Laufzeitjahre
        /// </summary>
        protected void ValidiereLaufzeitJahre()
        {
            var laufzeitJahre = ProduktZugriff.GetLaufzeitJahre();
            var wert = laufzeitJahre != null ? laufzeitJahre.LaufzeitJahre : null;

            // Accepts only 1 to 3 inclusive; a missing access object, a missing value, 0 and 4 all
            // produce the same message.
            if (wert == null || wert < 1 || wert > 3)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerLaufzeitJahreUngültig);
            }
        }

        /// <summary>
        /// Validiert Tarifgeneration
        /// </summary>
        public void ValidiereTarifgeneration()
        {
            if (ProduktZugriff.GetTarifgeneration() == null) FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifgenerationFehlt);
        }

        /// <summary>
        /// Validiert Versicherungsbeginn
        /// </summary>
        public virtual DateTime? ValidiereVersicherungsBeginn()
        {
            // Steps run in order and stop at the first failure with null; the start date is
            // returned only when every step, including the business-case specific ones, passes.
            var versBeginn = ProduktZugriff.GetVersicherungsBeginn();
            if (versBeginn == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerGewünschteVersicherungsbeginnFehlt);
                return null;
            }
            if (ProduktZugriff.GetTarifJahr() == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifjahrFehlt);
                return null;
            }
            // Compares against today's date at midnight, so any start time today counts as valid
            // while yesterday is rejected.
            if (versBeginn < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerBeginndatumLiegtInDerVergangenheit);
                return null;
            }
            // Without an application access the method returns null and adds no message, even for
            // a start date that passed the checks above.
            if (ProduktZugriff.VerkaufsproduktZugriff.TaaZugriff is IBiPROZugriffAntrag)
            {
                IBiPROZugriffAntrag iBiPROZugriffAntrag = (IBiPROZugriffAntrag)ProduktZugriff.VerkaufsproduktZugriff.TaaZugriff;
                switch (iBiPROZugriffAntrag.GetGeschäftsvorfall())
                {
                    // New applications get the extra 180-day limit first; every other business
                    // case goes straight to the next-year class check.
                    case BT_ST_Antragsart.Neuantrag_01:
                        return ValidiereVoraussichtlicheZulassungstag(versBeginn);
                    default:
                        return ValidiereVersicherungsBeginnBeiWechsel(versBeginn);
                }
            }
            return null;
        }

        private bool SindTypUndRegionalklasseDesFolgejahresVorhanden()
        {
            if (businesslogikDao == null)
            {
                businesslogikDao = BusinesslogikDaoFabrik.ErzeugeZugriff(false);
            }
            bool typIstVorhanden = businesslogikDao.SindRegionalklassenDesFolgejahresVorhanden();
            bool regklIstVorhanden = businesslogikDao.SindTypklassenDesFolgejahresVorhanden();

            // The later limit applies only when both kinds of next-year class data are present.
            return typIstVorhanden && regklIstVorhanden;
        }

        private DateTime? ValidiereVoraussichtlicheZulassungstag(DateTime? beginn)
        {
            // Example: a start 200 days ahead is rejected here, while one 100 days ahead moves on
            // to the next-year class check.
            if (beginn.Value > DateTime.Now.AddDays(180))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerBeginndatumLiegtZuWeitInDerZukunft);
                return null;
            }
            return PrüfeObTypUndRegklasseVorhandenUndFügeMeldungHinzu(beginn);
        }

        private DateTime? PrüfeObTypUndRegklasseVorhandenUndFügeMeldungHinzu(DateTime? beginn)
        {
            bool regkl_und_typ_nächstes_jahr_sind_vorhanden = SindTypUndRegionalklasseDesFolgejahresVorhanden();
            if (regkl_und_typ_nächstes_jahr_sind_vorhanden)
            {
                // With next-year class data, the start may reach 14 April of next year; a start on
                // 15 April of next year is rejected.
                if (beginn.Value > new DateTime(DateTime.Now.AddYears(1).Year, 4, 14))
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerBeginndatumLiegtZuWeitInDerZukunft);
                    return null;
                }
            }
            else if (beginn != null)
            {
                // Without that data, the start must fall within the current calendar year; any
                // start after 31 December is rejected.
                if (beginn.Value > new DateTime(DateTime.Now.Year, 12, 31))
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerBeginndatumLiegtZuWeitInDerZukunft);
                    return null;
                }
            }
            // The start is passed back unchanged when it lies within the applicable limit.
            return beginn;
        }

        /// <summary>
        /// Used for every business case other than a new application, so it skips the 180-day
        /// limit.
        /// </summary>
        private DateTime? ValidiereVersicherungsBeginnBeiWechsel(DateTime? beginn)
        {
            return PrüfeObTypUndRegklasseVorhandenUndFügeMeldungHinzu(beginn);
        }

        /// <summary>
        /// Validiert Versicherungsablauf
        /// </summary>
        public bool ValidiereVersicherungsAblauf()
        {
            var versAblauf = ProduktZugriff.GetVersicherungsAblauf();
            var tarifgeneration = ProduktZugriff.GetTarifgeneration();

            if (versAblauf == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerAblaufdatumFehlt);
                return false;
            }

            if (tarifgeneration == null) return true; //FehlerTarifgenerationFehlt liefert bereits ein Fehler

            var dtPTarifgeneration = tarifgeneration.Value;


            // The expiry must be strictly later than the tariff generation; an equal value also
            // yields FehlerAblaufdatumUngültig.
            if (versAblauf.Value.CompareTo(dtPTarifgeneration) <= 0)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerAblaufdatumUngültig);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validiert Zahlweg
        /// </summary>
        protected virtual bool ValidiereZahlweg()
        {
            // Returns false with a message when no payment method is set; derived classes can
            // override this to add checks.
            if (ProduktZugriff.GetZahlweg() == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerZahlwegFehlt);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Both bounds are inclusive and measured from the current moment, including time of day;
        /// for example, IstDatumZwischen(d, 2, 1) accepts dates from exactly two years ago up to
        /// exactly one year ahead.
        /// </summary>
        public static bool IstDatumZwischen(DateTime datum, int jahreVergangenheit, int jahreZukunft)
        {
            var jetzt = DateTime.Now;

            if (datum.CompareTo(jetzt.AddYears(jahreZukunft)) > 0) return false;
            if (datum.CompareTo(jetzt.AddYears(-jahreVergangenheit)) < 0) return false;

            return true;
        }

        /// <summary>
        /// Prüft ob das gegebene Datum im Bereich von 99 Jahren in der Vergangenheit bis 99 Jahren in der Zukunft ist.
        /// </summary>
        public static bool IstDatumRealistisch(DateTime datum)
        {
            return IstDatumZwischen(datum, 99, 99);
        }

        internal string GetQuelle()
        {
            // Missing names become empty strings, so the path is always well formed.
            var verkaufsproduktBezeichnung = ProduktZugriff.VerkaufsproduktZugriff.GetBezeichnung() ?? "";
            var produktBezeichnung = ProduktZugriff.GetBezeichnung() ?? "";

            // Example: names A and B give
            // /Verkaufsprodukt[@Bezeichnung='A']/produkt[@Bezeichnung='B'].
            return String.Format("/Verkaufsprodukt[@Bezeichnung='{0}']/produkt[@Bezeichnung='{1}']", verkaufsproduktBezeichnung, produktBezeichnung);
        }

        protected void ErgänzeBeitragUndSteuerelement()
        {
            // Writes a fixed annual total-premium element with one insurance-tax entry at rate 19
            // into the product, the same rate ValidiereSteuersatz requires.
            ProduktZugriff.AddBeitragUndSteuerelement(ErzeugeBeitragUndSteuerelement());
        }

        private BT_Beitrag ErzeugeBeitragUndSteuerelement()
        {
            var beitrag = new BT_Beitrag
            {
                ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01,
                Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1
            };
            beitrag.Steuer.Add(new BT_Steuer
            {
                ArtID = BT_ST_Steuerart.Versicherungsteuer_1,
                Satz = 19
            });
            return beitrag;
        }

        protected void ValidiereSteuersatz()
        {
            var steuersatz = ProduktZugriff.GetSteuersatz();
            // A missing tax entry and any rate other than 19 both yield FehlerSteuersatzUngültig.
            if (steuersatz == null || steuersatz.Satz != 19)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSteuersatzUngültig);
            }
        }

        protected void ValidiereSonderZuAbschlag()
        {
            var konditionsListe = ProduktZugriff.GetKonditionen();
            // Only special surcharge or discount conditions are checked; each can add up to three
            // messages, one per faulty field, so two faulty conditions can add six.
            var konditionenSonderZuAbschlag = konditionsListe.FindAll(kond => kond.ArtID == BT_EnumKonditionErweitert.SonderZuAbschlag);
            if (konditionenSonderZuAbschlag.Any())
            {
                foreach (var kondition in konditionenSonderZuAbschlag)
                {
                    var kategorieID = kondition.KategorieID;
                    // The category must be either discount or surcharge.
                    if (kategorieID != BT_EnumKategorieIDBasis.Abschlag && kategorieID != BT_EnumKategorieIDBasis.Zuschlag)
                    {
                        FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSonderZuAbschlagKategorieFehlt);
                    }
                    if (kondition.Wert == null)
                    {
                        FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSonderZuAbschlagWertFehlt);
                    }
                    // Any unit other than currency per currency key is reported the same way as a
                    // missing unit.
                    if (kondition.Werteinheit == null || kondition.Werteinheit != BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20)
                    {
                        FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSonderZuAbschlagWerteinheitFehlt);
                    }
                }
            }
        }
    }

}
