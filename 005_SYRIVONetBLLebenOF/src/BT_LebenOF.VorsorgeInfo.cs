/*
 * Builds the data for one customer's pension and disability overview from a health, accident or
 * life product. It produces premium table rows per tariff, a two-bar chart of monthly net income
 * against statutory disability provision, and a list of disability benefit labels for a life
 * product. BUKompassSaeulenGrafik first calls RechneVersorgungsLueckeMitPruefung, which calls
 * RechnenVersorgungsLuecke to run the provision-gap analysis over this.Daten. Only after that
 * analysis does it read income and partner analysis data from KundeAlsPerson. The analysis step
 * also overwrites the customer's marital status, so it changes shared data before any chart value
 * is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
    {
        #region Bildschirmausgabe
        /// <summary>
        /// gibt 1.1 des Bildschirmausgabe OF als Tabelle zurück
        /// 
        /// erstellt in 2012.44/0 aus ErzeugteBeitragszusammensetzungsTabelle
        /// </summary>
        /// <param name="_krankenProdukt">Kranken Produkt aus dem die Tabelle erstellt wird</param>
        /// <param name="_nettobeitragAusgeben">gibt an, ob zusätzlich der Nettobeitrag ausgegeben wird</param>
        public IEnumerable<BT_AusgabeObjekt> ErzeugtBeitragszusammensetzungTabelleAusKrankenProdukt(SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt _krankenProdukt, bool _nettobeitragAusgeben)
        {
            // Rows are added in the order of Elementarprodukt; OfType skips every element that is
            // not a health BT_Tarif, so those produce no row.
            var TabellenZeilen = new List<BT_AusgabeObjekt>();
            foreach (SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif Tarif in _krankenProdukt.Elementarprodukt.OfType<SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif>())
            {
                decimal? Bruttobeitrag = Tarif.Get_BruttobeitragGemaessZahlweise();


                //Zeile aus Tarif bilden
                if (_nettobeitragAusgeben)
                {
                    decimal? Nettobeitrag = Tarif.Get_NettobeitragGemaessZahlweise();
                    // Only a net premium of exactly 0 is replaced by the gross one; a null net
                    // premium stays null, because a lifted comparison of null with 0 is false.
                    // Example: gross 120, net 0 gives a row showing 120 and 120.
                    if (Nettobeitrag == 0) Nettobeitrag = Bruttobeitrag;
                    TabellenZeilen.Add(BT_BildschirmausgabeFabrik.Tabelle3Normal(Tarif.TarifID, Bruttobeitrag, Nettobeitrag, 2));
                }
                else
                {
                    // Without the net flag each row holds only the tariff ID and the gross
                    // premium.
                    TabellenZeilen.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur(Tarif.TarifID, Bruttobeitrag, 2));
                }
            }
            return TabellenZeilen;
        }

        /// <summary>
        /// gibt 1.1 des Bildschirmausgabe OF als Tabelle zurück
        /// 
        /// erstellt in 2012.43/0 aus ErzeugteBeitragszusammensetzungsTabelle
        /// </summary>
        /// <param name="_unfallProdukt">Unfall Produkt aus dem die Tabelle erstellt wird</param>
        /// <param name="_nettobeitragAusgeben">gibt an, ob zusätzlich der Nettobeitrag ausgegeben wird</param>
        public IEnumerable<BT_AusgabeObjekt> ErzeugtBeitragszusammensetzungTabelleAusUnfallProdukt(SYRIVO.Net.DM.Bipro.Komposit.BT_SUHVersicherung _unfallProdukt, bool _nettobeitragAusgeben)
        {
            var TabellenZeilen = new List<BT_AusgabeObjekt>();
            // Unlike the health variant, no type filter is applied, and the premium is always read
            // for the single-payment mode Einmalig_6 rather than the contract's payment mode.
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt Tarif in _unfallProdukt.Elementarprodukt)
            {
                decimal? Bruttobeitrag = Tarif.GetBruttobeitragWert(BT_ST_Zahlungsweise.Einmalig_6);
                // Elements without a Bezeichnung produce no row at all, even though their premium
                // was already read.
                if (Tarif.Bezeichnung != null)
                {
                    //Zeile aus Tarif bilden
                    if (_nettobeitragAusgeben)
                    {
                        decimal? Nettobeitrag = Tarif.GetNettobeitragWert(BT_ST_Zahlungsweise.Einmalig_6);
                        // A net premium of exactly 0 falls back to gross in the same way as in the
                        // health table.
                        if (Nettobeitrag == 0) Nettobeitrag = Bruttobeitrag;
                        TabellenZeilen.Add(BT_BildschirmausgabeFabrik.Tabelle3Normal(Tarif.Bezeichnung, Bruttobeitrag, Nettobeitrag, 2));
                    }
                    else
                    {
                        TabellenZeilen.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur(Tarif.Bezeichnung, Bruttobeitrag, 2));
                    }
                }
            }
            return TabellenZeilen;
        }
        #endregion

        #region Datenberechnung für VorsorgeInfo

        /// <summary>
        /// Berechnung der Säulenwerte für den BU-Kompass
        /// die erste Säule ist das monatliche Nettoeinkommen
        /// die zweite Säule ist die gesetzliche Versorgung mit der Unterdeckung
        /// 
        /// erstellt in 2012.44/0
        /// </summary>
        /// <returns>Rückgabeliste je Säule mit Beschriftung, Wert und Unterdeckung; bei einem Fehler nur die Fehlermeldung</returns>
        public List<Tuple<string,decimal?,decimal?>> BUKompassSaeulenGrafik()
        {
            // The list holds either a single error tuple or exactly two bar tuples: income, then
            // provision with its shortfall.
            List<Tuple<string, decimal?, decimal?>> RueckgabeListe = new List<Tuple<string, decimal?, decimal?>>();
            string Meldung;
            // The gap calculation must run first because it fills the income and partner analysis
            // data read below. On failure only the message tuple, with null values, is returned.
            if (!RechneVersorgungsLueckeMitPruefung(out Meldung))
            {
                if (string.IsNullOrWhiteSpace(Meldung))
                    RueckgabeListe.Add(new Tuple<string, decimal?, decimal?>("interner Fehler bei der Rechnung", null, null));
		        else
                    RueckgabeListe.Add(new Tuple<string,decimal?,decimal?>(Meldung,null,null));
                return RueckgabeListe;
            }
            // No null check is needed here, because RechnenVersorgungsLuecke has already thrown if
            // there is no customer.
            BT_Person Kunde = this.KundeAlsPerson;
            var PartnerDaten = Kunde.GetAnalysePartnerDaten();
            var NettoMtlVP = Kunde.GetNettoMtl();
            // A missing income counts as 0. Math.Round without a mode rounds half to even, so
            // 2450.50 becomes 2450 and 2451.50 becomes 2452.
            decimal KundenEinkommen = Math.Round(NettoMtlVP ?? 0M);
            RueckgabeListe.Add(new Tuple<string,decimal?,decimal?>("Monatliches Nettoeinkommen", KundenEinkommen, null));

            decimal Versorgung;
            // With the BU preset, the BU/DU provision sum is used. Every other preset uses the sum of
            // full reduced earnings, which the analysis files under Berufsunfaehigkeit.
            if (PartnerDaten.BUVorsorgeartVorgabe== BT_ST_BUVorsorgeart.BU)
                Versorgung = Math.Round(PartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.BU_DU));
            else
                Versorgung = Math.Round(PartnerDaten.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit));
            // This default label stays when Create returns null or its key matches none of the
            // three presets checked below. The \n characters break the label into lines.
            string Versorgungsbeschreibung = "Bei Erwerbsminderung";
            if (Kunde.IstBeamter())
                Versorgungsbeschreibung = "Bei Dienstunfähigkeit";
            else
            {
                BT_BUVorsorgeartVorgabeInfo BUVA = BT_BUVorsorgeartVorgabeInfo.Create(Kunde);
                if (BUVA != null)
                {
                    if (BUVA.Schluessel == BT_BUVorsorgeartVorgabeInfo.VolleErwerbsminderungsrente.Schluessel)
                        Versorgungsbeschreibung = "Bei voller\nErwerbsminderung";
                    else if (BUVA.Schluessel == BT_BUVorsorgeartVorgabeInfo.HalbeErwerbsminderungsrente.Schluessel)
                        Versorgungsbeschreibung = "Bei halber\nErwerbsminderung";
                    else if (BUVA.Schluessel == BT_BUVorsorgeartVorgabeInfo.VorgabeKunde.Schluessel)
                    {
                        // Under the customer's own preset, self-employed members of a professional
                        // pension scheme get the occupational-disability label; everyone else gets
                        // the earning-reduction label.
                        if (Kunde.IstSelbststaendigVersorgungswerk())
                            Versorgungsbeschreibung = "Bei Berufsunfähigkeit\n(Vorgabe Kunde)";
                        else
                            Versorgungsbeschreibung = "Bei Erwerbs-\nminderung\n(Vorgabe Kunde)";
                    }
                }
            }
            // The shortfall never goes below zero. Example: income 2500 and provision 900 give
            // 1600; income 2500 and provision 3000 give 0.
            decimal Unterdeckung = Math.Max(KundenEinkommen - Versorgung, 0M);
            RueckgabeListe.Add(new Tuple<string, decimal?, decimal?>(Versorgungsbeschreibung, Versorgung,Unterdeckung));
            return RueckgabeListe;
        }

        /// <summary>
        /// Rechnet die Versorgungslücken ohne Fehler in die Rückgabe zu Schreiben
        /// erstellt in 2012.43/0
        /// </summary>
        private void RechnenVersorgungsLuecke()
        {
            // An explicit exception is thrown when there is no customer, so callers never reach
            // the analysis without one.
            BT_Person Kunde = this.KundeAlsPerson;
            if (Kunde == null)
                throw new NullReferenceException("Zur Berechnung der Grafik-Werte der VorsorgeInfo muss ein Kunde vorhanden sein!");

            // Tax classes III and IV, and "no income from employment", set the status to married;
            // every other class sets it to single. This overwrites the stored status on the
            // customer, so it persists after the call.
            if (!Kunde.Einkommenssteuer.Lohnsteuerklasse.IsIn(BT_ST_Lohnsteuerklasse.III, BT_ST_Lohnsteuerklasse.KeinEinkuenftevonArbeitslohn, BT_ST_Lohnsteuerklasse.IV))
                Kunde.Familienstand = BT_ST_Familienstand.Ledig_1;
            else
                Kunde.Familienstand = BT_ST_Familienstand.Verheiratet_2;

            BT_Versorgungsanalyse VA = new BT_Versorgungsanalyse(this.Daten);
            // The returned value is not used here, which is why RechneVersorgungsLueckeMitPruefung
            // inspects the resulting customer data instead.
            VA.VersorgungsLueckenBerechnungFehlerliste(null, 2, true);
        }

        /// <summary>
        /// rechnet im Lückendienst und validiert, ob die Lücken rechenbar sind
        /// erstellt in 2012.39/0 aus LueckendienstRechnendLuecken
        /// </summary>
        private bool RechneVersorgungsLueckeMitPruefung(out string _meldung)
        {
            RechnenVersorgungsLuecke();
            BT_Person Kunde = this.KundeAlsPerson;
            // Only the first income entry is checked. The Any test comes first so that an empty
            // list fails without indexing element 0.
            if (!Kunde.Einkommen.Any() || !Kunde.Einkommen[0].Nettomonatseinkommen.HasValue)
            {
                _meldung = "Monatliches Nettoeinkommen konnte nicht berechnet werden.";
                return false;
            }

            // Missing partner analysis data after the calculation means no statutory provision is
            // available for the second bar.
            if (Kunde.GetAnalysePartnerDaten() == null)
            {
                _meldung = "Gesetzliche Versorgungen konnten nicht berechnet werden.";
                return false;
            }
            // On success the message is null, so callers must treat null as "no error".
            _meldung = null;
            return true;
        }
        #endregion

        #region Leistungen 
        /// <summary>
        /// Sammlung der Bezeichnungen der BU-Leistungen des Tarifs
        ///
        /// erstellt in 2012.44 / 0
        /// </summary>
        private List<string> TarifleistungenBU(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt)
        {
            // A null product yields an empty list rather than an exception.
            List<String> ausgabe = new List<string>();
            if(_produkt != null)
            {
                // The query is lazy and is enumerated again by each Any call below; only
                // ArbeitskraftAbsicherung elements are considered.
                var ArbeitskraftAbsicherung=_produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>();
                bool HatBU = ArbeitskraftAbsicherung.Any(x => x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU);
                bool HatKomfortBU = ArbeitskraftAbsicherung.Any(x => x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU);
                bool HatPremiumBU = ArbeitskraftAbsicherung.Any(x => x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU);

                // The DU or soldier clause flag is used only together with KomfortBU; with
                // PremiumBU or plain BU it adds nothing.
                bool DUoderSoldatenklauselAngeschlossen = ArbeitskraftAbsicherung.Any(x => x.HatDUoderSoldatenklausel());



                // The order of the Add calls fixes the output order. Example: KomfortBU with a DU
                // clause gives six entries: prognosis, retroactive benefit, age-independent
                // waiver, event-based guarantee, DU clause, event-independent guarantee.
                if (HatBU || HatKomfortBU || HatPremiumBU)
                {
                    ausgabe.Add("verkürzter Prognosezeitraum \"6 Monate\"");
                    ausgabe.Add("rückwirkende BU-Leistung");
                }

                // Plain BU alone yields three entries. If BU and a KomfortBU or PremiumBU are both
                // present, both waiver texts appear.
                if (HatBU)
                    ausgabe.Add("Verzicht auf abstrakte Verweisung ab Alter 55");
                if (HatKomfortBU || HatPremiumBU)
                    ausgabe.Add("altersunabhängiger Verzicht auf die abstrakte Verweisung");
                // This repeats the condition above as a separate step so that the DU clause entry
                // can sit between the two guarantee lines.
                if (HatKomfortBU || HatPremiumBU)
                    ausgabe.Add("Nachversicherungsgarantie bei bestimmten Ereignissen");
                if (HatKomfortBU && DUoderSoldatenklauselAngeschlossen)
                    ausgabe.Add("Dienstunfähigkeits-Klausel");

                if (HatKomfortBU || HatPremiumBU)
                    ausgabe.Add("ereignisunabhängige Nachversicherungsgarantie");

                // PremiumBU adds four more labels after the shared ones, so PremiumBU alone yields
                // nine entries.
                if (HatPremiumBU)  
                {
                    ausgabe.Add("Leistung auch bei Arbeitsunfähigkeit");
                    ausgabe.Add("zusätzliche lebenslange Rente bei Pflegebedürftigkeit");
                    ausgabe.Add("Option auf Anschluss-Pflegerentenversicherung ohne erneute Gesundheitsprüfung");
                    ausgabe.Add("BU-Rente auch bei Vorlage eines unbefristeten GRV-Rentenbescheids wegen voller Erwerbsminderung aus medizinischen Gründen in den letzten 15 Vertragsjahren");
                }
            }
            return ausgabe;
        }
        #endregion
    }
}
