/*
 * Builds the input-field tree for a compact full private health calculation (PrivatmedVoll)
 * covering the customer, a partner, a first child and, if AnzahlKinder is at least 1, a second
 * child. For each person with a birth date, the code makes sure a health product exists in the
 * sale and adds that person's tariff group. For each person without one, it removes the product
 * and the person's entry from PartnerListe. All groups sit under the start module group. The code
 * then walks the tree and rewrites the UIDs, giving each a person suffix and numbering the hint
 * entries.
 */
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner
{
    public partial class BT_ZusatzKompaktOF : BT_VollZusatzOF
    {
        /// <summary>
        /// Besides building the tree, the method changes the sale: it creates or removes health
        /// products and persons in Verkaufsprodukt and PartnerListe, depending on which birth dates
        /// are set. With pruefen true, the customer's birth date field gets an error message in two
        /// cases: when KrankenProdukte is empty, or when none of the persons has a birth date. The
        /// returned list holds exactly one element, the start module group, with all groups placed
        /// in its KindInfos.
        /// </summary>
        public override List<BT_ErfassungsfeldInfo> GetKompaktErfassungsfelder(bool pruefen)
        {
            BT_Verkaufsprodukt verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault<BT_Verkaufsprodukt>();
            // Only the first sales product of TAA is pruned. If TAA holds none, nothing is removed
            // here.
            if (null != verkaufsprodukt)
            {
                // Drops every health product whose insurance kind is not PrivatmedVoll. Products
                // of other types stay in the list.
                verkaufsprodukt.Produkt.RemoveAll((produkt) =>
                    {
                        if (produkt is BT_KrankenProdukt && ((BT_KrankenProdukt)produkt).Versicherungsart != BT_ST_KVVersicherungart.PrivatmedVoll)
                            return true;
                        return false;
                    });
            }
            var personKunde = getKunde();
            var Erfassungsfelder = BT_BasisOF.GetStartModulGruppe();
            List<BT_ErfassungsfeldInfo> Rueckgabe = new List<BT_ErfassungsfeldInfo>();
            List<BT_ErfassungsfeldInfo> Inhalt = new List<BT_ErfassungsfeldInfo>();
            
            var Zusatz = HoleKrankenProdukt(VN_ID);
            // If VN_ID has no product, one is created for the customer and set up as PrivatmedVoll
            // with the sale's payment mode. If the second lookup still finds nothing, the call
            // ends with an exception.
            if (null == Zusatz)
            {
                ErzeugeKrankenProduktFuerPerson(personKunde);
                Zusatz = HoleKrankenProdukt(personKunde);
                if (null == Zusatz)
                    throw new NullReferenceException("GetKompaktErfassungsfelder benötigt ein gültiges Krankenprodukt!");
                Zusatz.Versicherungsart = BT_ST_KVVersicherungart.PrivatmedVoll;
                Zusatz.GewuenschteZahlungsweise = Verkaufsprodukt.GewuenschteZahlungsweise;
                BT_ST_Berechnungsgrundlage Berech;
                // Berechnungsgrundlage is only set when the stored technical value parses as a
                // member of the enum. Otherwise the product keeps the value it already has.
                if (Enum.TryParse(TechnischeDaten.GetWertZuSchluessel(BT_KrankenBasis.BT_TechnischeDatenEnum.Berechnungsgrundlage.ToString())
                    , out Berech))
                    Zusatz.Berechnungsgrundlage = Berech;
            }

            // These four tariff groups stay null unless the matching person qualifies. They are
            // added to GruppeTarifEfi only near the end, after all the input fields, so they
            // appear below those fields.
            BT_ErfassungsfeldInfo GruppeTarif = null;
            BT_ErfassungsfeldInfo GruppeTarifKind1 = null;
            BT_ErfassungsfeldInfo GruppeTarifKind2 = null;
            BT_ErfassungsfeldInfo GruppeTarifKind3 = null;
            BT_ErfassungsfeldInfo GruppeButtonZeile = null;
            BT_ErfassungsfeldInfo GruppeTarifEfi = BT_KrankenEfiFactory.GruppeTarifEfi;

            BT_ErfassungsfeldInfo<DateTime?> Versicherungsbeginn = GetVersicherungsbeginnEfi(Zusatz);
            // The default start date is the first day of the next month.
            Versicherungsbeginn.StandardWert = BT_AllgemeineFunktionen.NaechsterMonatsErster();
            Versicherungsbeginn.UpdateNoetig = true;

            Versicherungsbeginn.AddTo(GruppeTarifEfi, Zusatz, GetWertProduktObj, Versicherungsbeginn.StandardWert, SetWertProduktObj, false);
            // If no age can be worked out for the product's start date, Lebensalter is called
            // again with the first day of the next month, and its result is discarded.
            if (!personKunde.Lebensalter(Zusatz.Beginn_DateTime).HasValue)
            {
                personKunde.Lebensalter(BT_AllgemeineFunktionen.NaechsterMonatsErster());
            }
            BT_ErfassungsfeldInfo<string> Zahlweise = BT_KrankenEfiFactory.ZahlweiseEfi;
            // The key is overwritten before the field is bound to the product object through
            // GetWertProduktObj and SetWertProduktObj. The default is the monthly payment mode.
            Zahlweise.Schluessel = "ZahlweiseInVerkaufsprodukt";
            Zahlweise.AuswahlListe = BT_ZahlweiseInfo.AuswahlListe().ToList<BT_AuswahlEintrag<string>>();
            Zahlweise.StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel;
            Zahlweise.UpdateNoetig = true;
            Zahlweise.AddTo(GruppeTarifEfi, Zusatz, GetWertProduktObj, SetWertProduktObj, false);

            // Rabattstufe hinzufügen
            AddRabattstufeEfis(GruppeTarifEfi, Zusatz, null, false, true);

            Inhalt.Add(GruppeTarifEfi);

            BT_ErfassungsfeldInfo<Boolean?> KundeVersichern = BT_KrankenEfiFactory.KundeVersichernJNEfi;
            // If the customer has no birth date or does not want health cover, technical entries
            // are deleted. An entry is deleted only if its key contains all three of the
            // customer's PartnerID, m_schluesselTarif and m_schluesselGesetztFuer.
            if (!personKunde.Geburtsdatum_DateTime.HasValue || !personKunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken))
                TechnischeDaten.SchluesselWert.RemoveAll((schluesselWert) => schluesselWert.Schluessel.Contains(personKunde.PartnerID) &&
                    schluesselWert.Schluessel.Contains(m_schluesselTarif) && schluesselWert.Schluessel.Contains(m_schluesselGesetztFuer));
            KundeVersichern.AddTo(GruppeTarifEfi, personKunde, GetWertPersonObj, SetWertPersonObj, false);
            BT_ErfassungsfeldInfo<DateTime?> Geburtsdatum = GetGeburtsdatumEfi("Kunde", "Geburtsdatum", true);

            // KrankenProdukte is checked after the pruning above. A sale left with no health
            // product at this point gets the error.
            if (pruefen && !KrankenProdukte.Any())
            {
                Geburtsdatum.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, KrankenBasis.Properties.Resources.FehlerVPEingeben));
            }
            // The birth date is a required field only while health cover is wanted for the
            // customer.
            Geburtsdatum.PflichtFeld = personKunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken);
            Geburtsdatum.AddTo(GruppeTarifEfi, personKunde, GetWertPersonObj, Geburtsdatum.StandardWert, SetWertPersonObj, false);

            // The customer's tariff group needs both a birth date and wanted health cover. If
            // either is missing, GruppeTarif stays null.
            if (personKunde.Geburtsdatum_DateTime.HasValue && personKunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken))
            {
                GruppeTarif = GetGruppeTarifeFuerKompaktRechner(personKunde);
            }

            // Gibt es einen Partner (2.Person)
            var partner = getPartner();
            // A partner is created when none exists, so the partner's birth date field has a
            // person to bind to. The following lines use partner without a null check.
            if (null == partner)
            {
                // ggf Partner anlegen
                ErzeugePartner();
                partner = getPartner();
            }
            // Analysis data and their care-need part are created on demand, because later lines
            // read GetAnalysePartnerDaten(...).PflegeBedarfDaten without a null check.
            if (null == GetAnalysePartnerDaten(partner.PartnerID))
            {
                partner.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
            }
            if (null == GetAnalysePartnerDaten(partner.PartnerID).PflegeBedarfDaten)
                GetAnalysePartnerDaten(partner.PartnerID).PflegeBedarfDaten = new BT_PflegeBedarfDaten();
            if (null != partner.Berufstaetigkeit)
            {
                partner.Berufstaetigkeit.Bundesland = partner.GetBundesland();
            }
            SetzeAbsicherungsstatusFuerPerson(partner, true);
            // The partner's need data are given the customer's federal state, not the partner's
            // own.
            SetWertBedarfBundesland(partner, personKunde.GetBundesland().ToString());

            //Geburtsdatum
            BT_ErfassungsfeldInfo<DateTime?> GebDatPartner = GetGeburtsdatumEfi("Partner", "GebDatPartner", false);
            GebDatPartner.AddTo(GruppeTarifEfi, partner, GetWertPersonObj, SetWertPersonObj, false);
            // A new product for the partner copies start date, payment mode and calculation basis
            // from the customer's product, so all persons are calculated on the same terms. A
            // product that already exists keeps its values.
            if (partner.Geburtsdatum_DateTime.HasValue)
            {
                if (null == HoleKrankenProdukt(partner.PartnerID))
                {
                    ErzeugeKrankenProduktFuerPerson(partner);
                    var zusatzProdukt = HoleKrankenProdukt(partner.PartnerID);
                    zusatzProdukt.Versicherungsart = BT_ST_KVVersicherungart.PrivatmedVoll;
                    zusatzProdukt.Beginn_DateTime = Zusatz.Beginn_DateTime;
                    zusatzProdukt.GewuenschteZahlungsweise = Zusatz.GewuenschteZahlungsweise;
                    zusatzProdukt.Berechnungsgrundlage = Zusatz.Berechnungsgrundlage;
                }
                GruppeTarifKind1 = GetGruppeTarifeFuerKompaktRechner(partner);
            }
            else // Keine Gebdat erfasst -> Aus der Auflistung streichen
            {
                // Without a birth date, the partner's product and list entry are removed. The
                // partner object itself is still used by the checks further down.
                var zusatzProdukt = HoleKrankenProdukt(partner.PartnerID);
                if (null != zusatzProdukt)
                    Verkaufsprodukt.Produkt.Remove(zusatzProdukt);
                PartnerListe.RemoveAll((pAnderer) => pAnderer.PartnerID == partner.PartnerID);
            }
            // The first child has index 0. If none exists, SetKinder(1, ...) is called and the
            // lookup is repeated.
            var kind = GetKind(personKunde, 0);
            if (null == kind)
            {
                SetKinder(1, personKunde);
                kind = GetKind(personKunde, 0);
            }
            // Bundesland für Krankentarife setzen
            SetWertBedarfBundesland(kind, personKunde.GetBundesland().ToString());

            // Same on-demand setup as for the partner. It is needed because PflegeBedarfDaten is
            // read directly below.
            if (null == GetAnalysePartnerDaten(kind.PartnerID))
            {
                kind.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
            }
            if (null == GetAnalysePartnerDaten(kind.PartnerID).PflegeBedarfDaten)
                GetAnalysePartnerDaten(kind.PartnerID).PflegeBedarfDaten = new BT_PflegeBedarfDaten();
            if (null != kind.Berufstaetigkeit)
            {
                kind.Berufstaetigkeit.Bundesland = kind.GetBundesland();
            }
            SetzeAbsicherungsstatusFuerPerson(kind, true);

            // Bundesland des Kunden, wegen Ortszuschlag für Krankentarif
            SetWertBedarfBundesland(kind, personKunde.GetBundesland().ToString());

            // Variable Efis anlegen
            BT_ErfassungsfeldInfo<DateTime?> GebDatKind1 = GetGeburtsdatumEfi("1. Kind", "GeburtsdatumKind0", false);
            // The renaming loop below recognises "1. Kind" and "Kind0" in display texts. It gives
            // such fields the suffix "_Kind1".
            GebDatKind1.AddTo(GruppeTarifEfi, kind, GetWertPersonObj, SetWertPersonObj, false);
            // wenn ein Geburtsdatum angegeben ist, wird das Produkt an das Kind gehängt 
            if (kind.Geburtsdatum_DateTime.HasValue)
            {
                // As for the partner, a new product for the child takes its start date, payment
                // mode and calculation basis from the customer's product.
                if (null == HoleKrankenProdukt(kind.PartnerID))
                {
                    ErzeugeKrankenProduktFuerPerson(kind);
                    var zusatzProdukt = HoleKrankenProdukt(kind.PartnerID);
                    zusatzProdukt.Versicherungsart = BT_ST_KVVersicherungart.PrivatmedVoll;
                    zusatzProdukt.Beginn_DateTime = Zusatz.Beginn_DateTime;
                    zusatzProdukt.GewuenschteZahlungsweise = Zusatz.GewuenschteZahlungsweise;
                    zusatzProdukt.Berechnungsgrundlage = Zusatz.Berechnungsgrundlage;
                }
                GruppeTarifKind2 = GetGruppeTarifeFuerKompaktRechner(kind);
            }
            else // Keine Gebdat erfasst -> Aus der Auflistung streichen
            {
                var zusatzProdukt = HoleKrankenProdukt(kind.PartnerID);
                if (null != zusatzProdukt)
                    Verkaufsprodukt.Produkt.Remove(zusatzProdukt);
                PartnerListe.RemoveAll((pAnderer) => pAnderer.PartnerID == kind.PartnerID);
            }
            BT_Person kind2 = null;
            // The second child is only handled when AnzahlKinder is at least 1. It has index 1,
            // and SetKinder(2, ...) is called if it is missing. When this block is skipped, kind2
            // stays null and every later kind2 check treats it as absent.
            if (this.AnzahlKinder >= 1)
            {
                kind2 = GetKind(personKunde, 1);
                if (kind2 == null)
                {
                    this.SetKinder(2, personKunde);
                    kind2 = GetKind(personKunde, 1);
                }

                // Bundesland für Krankentarife setzen
                SetWertBedarfBundesland(kind2, personKunde.GetBundesland().ToString());

                if (null == GetAnalysePartnerDaten(kind2.PartnerID))
                {
                    kind2.ZusaetzlichePartnerdaten.Add(new BT_AnalysePartnerDaten());
                }
                if (null == GetAnalysePartnerDaten(kind2.PartnerID).PflegeBedarfDaten)
                    GetAnalysePartnerDaten(kind2.PartnerID).PflegeBedarfDaten = new BT_PflegeBedarfDaten();
                if (null != kind2.Berufstaetigkeit)
                {
                    kind2.Berufstaetigkeit.Bundesland = kind2.GetBundesland();
                }
                SetzeAbsicherungsstatusFuerPerson(kind2, true);

                // Bundesland für Krankentarife setzen
                SetWertBedarfBundesland(kind2, personKunde.GetBundesland().ToString());

                // Variable Efis anlegen
                BT_ErfassungsfeldInfo<DateTime?> GebDatKind2 = GetGeburtsdatumEfi("2. Kind", "GeburtsdatumKind1", false);
                GebDatKind2.AddTo(GruppeTarifEfi, kind2, GetWertPersonObj, SetWertPersonObj, false);
                // wenn ein Geburtsdatum angegeben ist, wird das Produkt an das Kind gehängt 
                if (kind2.Geburtsdatum_DateTime.HasValue)
                {
                    if (null == HoleKrankenProdukt(kind2.PartnerID))
                    {
                        ErzeugeKrankenProduktFuerPerson(kind2);
                        var zusatzProdukt = HoleKrankenProdukt(kind2.PartnerID);
                        zusatzProdukt.Versicherungsart = BT_ST_KVVersicherungart.PrivatmedVoll;
                        zusatzProdukt.Beginn_DateTime = Zusatz.Beginn_DateTime;
                        zusatzProdukt.GewuenschteZahlungsweise = Zusatz.GewuenschteZahlungsweise;
                        zusatzProdukt.Berechnungsgrundlage = Zusatz.Berechnungsgrundlage;
                    }
                    GruppeTarifKind3 = GetGruppeTarifeFuerKompaktRechner(kind2);
                }
                else // Keine Gebdat erfasst -> Aus der Auflistung streichen
                {
                    var zusatzProdukt = HoleKrankenProdukt(kind2.PartnerID);
                    if (null != zusatzProdukt)
                        Verkaufsprodukt.Produkt.Remove(zusatzProdukt);
                    PartnerListe.RemoveAll((pAnderer) => pAnderer.PartnerID == kind2.PartnerID);
                }
            }
            // Example: customer, partner and first child all lack birth dates and there is no
            // second child. This gives one error on the customer's birth date field. A birth date
            // on any one of them suppresses it.
            if (pruefen)
            {
                // Es wurde kein Partner erfasst der für das Produkt Krankenversicherung berücksichtigt wird.
                // Grundlage ist das Geburtsdatum
                if (!personKunde.Geburtsdatum_DateTime.HasValue && !partner.Geburtsdatum_DateTime.HasValue
                    && !kind.Geburtsdatum_DateTime.HasValue
                    && (null == kind2 || !kind2.Geburtsdatum_DateTime.HasValue))
                {
                    Geburtsdatum.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Keine, KrankenBasis.Properties.Resources.FehlerVPEingeben));
                }
            }
            // Final cleanup. The customer's product is removed unless both a birth date and health
            // cover are present. For each other person without a birth date, the product and list
            // entry are removed again, repeating the removals in the branches above.
            if (!personKunde.Geburtsdatum_DateTime.HasValue || !personKunde.GetAbsicherungGewuenscht(BT_ST_Versorgungsart.Kranken))
            {
                Verkaufsprodukt.Produkt.Remove(Zusatz);
            }
            if (!partner.Geburtsdatum_DateTime.HasValue)
            {
                var zusatzProdukt = HoleKrankenProdukt(partner.PartnerID);
                if (null != zusatzProdukt)
                    Verkaufsprodukt.Produkt.Remove(zusatzProdukt);
                PartnerListe.RemoveAll((pAnderer) => pAnderer.PartnerID == partner.PartnerID);
            }
            if (!kind.Geburtsdatum_DateTime.HasValue)
            {
                var zusatzProdukt = HoleKrankenProdukt(kind.PartnerID);
                if (null != zusatzProdukt)
                    Verkaufsprodukt.Produkt.Remove(zusatzProdukt);
                PartnerListe.RemoveAll((pAnderer) => pAnderer.PartnerID == kind.PartnerID);
            }
            // kind2 exists only when the second-child block ran, so it is null-checked here,
            // unlike partner and kind.
            if (null != kind2)
            {
                if (!kind2.Geburtsdatum_DateTime.HasValue)
                {
                    var zusatzProdukt = HoleKrankenProdukt(kind2.PartnerID);
                    if (null != zusatzProdukt)
                        Verkaufsprodukt.Produkt.Remove(zusatzProdukt);
                    PartnerListe.RemoveAll((pAnderer) => pAnderer.PartnerID == kind2.PartnerID);
                }
            }
            // Groups are added in a fixed order: customer, partner, first child, second child,
            // then the calculate button row.
            if (null != GruppeTarif) GruppeTarifEfi.Add(GruppeTarif);
            if (null != GruppeTarifKind1) GruppeTarifEfi.Add(GruppeTarifKind1);
            if (null != GruppeTarifKind2) GruppeTarifEfi.Add(GruppeTarifKind2);
            if (null != GruppeTarifKind3) GruppeTarifEfi.Add(GruppeTarifKind3);

            GruppeButtonZeile = GetButtonZeileBerechnen("Berechnen");
            if (null != GruppeButtonZeile)
                GruppeTarifEfi.Add(GruppeButtonZeile);

            // DebugButtons
            var buttonzeile = GetDebugButtonsFuerProduktseite();
            if (buttonzeile != null)
            {
                Inhalt.Add(buttonzeile);
            }

            // Renaming runs after Inhalt has been attached to Erfassungsfelder. It changes those
            // same objects, so the returned tree carries the new UIDs.
            Erfassungsfelder.KindInfos.AddRange(Inhalt);
            Rueckgabe.Add(Erfassungsfelder);


            // One Counter is shared across all groups and levels. Every "Hinweis" UID at the third
            // and fourth level therefore gets a distinct number, in traversal order.
            int Counter = 1;
            if (Inhalt != null)
            {
                // Ersetzen des Hinweistextes, damit der Hinweis bei jeder Produktrechnung angezeigt wird
                foreach (BT_ErfassungsfeldInfo singleInhalt in Inhalt)
                {
                    // This rename applies only to top-level entries of Inhalt.
                    if (singleInhalt.Uid == "GruppeTarif")
                    {
                        singleInhalt.Uid = "GruppeVertragsdaten";
                    }

                    // Identifizierung nach Kunde, Partner, Kind1 oder Kind2
                    string Id = "";
                    foreach (BT_ErfassungsfeldInfo KindInfo in singleInhalt.KindInfos)
                    {
                        // Clearing Id at the button row means that row, and any child after it
                        // that sets no new Id, gets no person suffix.
                        if (KindInfo.Uid == "GruppeButtonZeile")
                        {
                            Id = "";
                        }
                        if (KindInfo.Uid.StartsWith("Zahlweise"))
                        {
                            KindInfo.Uid = "Zahlweise";
                        }
                        if (KindInfo.Uid.StartsWith("Geburtsdatum"))
                        {
                            KindInfo.Uid = "Geburtsdatum";
                        }
                        // The rules run in order and later ones win. "Kind1" in a display text
                        // means the second child, matching the key GeburtsdatumKind1. Example: a
                        // child with Uid "GeburtsdatumKind1" and display text "2. Kind" becomes
                        // "Geburtsdatum", then "Geburtsdatum_Kind2".
                        if (KindInfo.AnzeigeText.Contains("Versicherungsnehmer") || KindInfo.AnzeigeText.Contains("Kunde"))
                        {
                            Id = "_Kunde";
                        }
                        if (KindInfo.AnzeigeText.Contains("Partner"))
                        {
                            Id = "_Partner";
                        }
                        if (KindInfo.AnzeigeText.Contains("1. Kind") || KindInfo.AnzeigeText.Contains("Kind0"))
                        {
                            Id = "_Kind1";
                        }
                        if (KindInfo.AnzeigeText.Contains("2. Kind") || KindInfo.AnzeigeText.Contains("Kind1"))
                        {
                            Id = "_Kind2";
                        }
                        // Tariff groups are collapsed to the Uid "GruppeTarif". One whose old Uid
                        // contains "Kunde" is tagged as the customer's; the others keep the Id set
                        // before.
                        if (KindInfo.Uid.StartsWith("GruppeTarif") || KindInfo.Uid.StartsWith("kind"))
                        {
                            if (KindInfo.Uid.Contains("Kunde"))
                            {
                                Id = "_Kunde";
                            }
                            KindInfo.Uid = "GruppeTarif";
                        }
                        // Both spellings of the insurance-cover group are merged into the one Uid
                        // "Versicherungsschutz", which then gets a person suffix.
                        if (KindInfo.Uid.StartsWith("GruppeVersSchutz") || KindInfo.Uid.StartsWith("GruppeVersicherungsschutz"))
                        {
                            KindInfo.Uid = "Versicherungsschutz";
                        }

                        // The suffix is added to this child and its descendants down to the fourth
                        // level. Levels below that keep their UIDs.
                        KindInfo.Uid += Id;
                        foreach (BT_ErfassungsfeldInfo SecondKindInfo in KindInfo.KindInfos)
                        {
                            SecondKindInfo.Uid += Id;
                            foreach (BT_ErfassungsfeldInfo ThirdKindInfo in SecondKindInfo.KindInfos)
                            {
                                // Example: with Counter at 1 and Id "_Partner", a third-level
                                // "Hinweis" becomes "Hinweis_1_Partner" and Counter moves to 2.
                                if (ThirdKindInfo.Uid.Contains("Hinweis"))
                                {
                                    ThirdKindInfo.Uid += "_" + Counter;
                                    Counter++;
                                }
                                ThirdKindInfo.Uid += Id;
                                foreach (BT_ErfassungsfeldInfo FourthKindInfo in ThirdKindInfo.KindInfos)
                                {
                                    // At the fourth level the Uid is checked for null before
                                    // Contains is called.
                                    if (FourthKindInfo.Uid != null && FourthKindInfo.Uid.Contains("Hinweis"))
                                    {
                                        FourthKindInfo.Uid += "_" + Counter;
                                        Counter++;
                                    }
                                    FourthKindInfo.Uid += Id;
                                }
                            }
                        }
                    }
                }
            }
            return Rueckgabe;
        }
    }
}
