/*
 * Builds the print blocks for a health insurance application: the child questions of the
 * supplementary care insurance, the application heading and the signature section.
 * ErzeugePpvKinderDaten returns its blocks as a list. The other two methods append to the shared
 * m_variantenListe and reuse the instance fields werteListe, varWert and druckInf, so each call
 * overwrites what the previous one left there. Blocks are identified by a form name plus a report
 * variant number, and their order in the list follows the order of the calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Die Klasse enthält Methoden zum Ausfüllen der Drucklisten.
    /// </summary>
    public partial class BT_KrankenDruck
        : BT_KrankenBasis
    {
        #region BPPV

        /// <summary>
        /// Erstellt Daten für Drucklisten zu Kindern bei der Beihilfeergänzenden Pflegeversicherung.
        /// </summary>
        /// <param name="kinder">Die Liste aller bekannten Kinder.</param>
        /// <param name="ehegattenDatenVorhanden">Es sind Angaben zu einem Ehegatten bekannt <c>wahr</c>, sonst <c>falsch</c>.</param>
        /// <returns>Liste der Datensätze für den Druck.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugePpvKinderDaten(IEnumerable<BT_Person> kinder, bool ehegattenDatenVorhanden)
        {
            var result = new List<BT_DruckInfo>();
            
            // Without spouse data, an extra BT080T001 block with no values is placed first; it
            // opens the group, and the following blocks attach to it.
            if (!ehegattenDatenVorhanden)
            {
                result.Add(
                    new BT_DruckInfo("BT080T001")
                    {
                         VariantenNrInReport = 801,
                         ErsterBausteinInGruppe = true, 
                         AnGruppeAnhaengen = true, 
                         Abstand = BT_BausteinAbstand.Einzeilig
                    });
            }

            // Only children whose care insurance record carries a contribution-exemption value
            // take part. The query is deferred, so it is evaluated again by every Any() below and
            // by every name list built from it.
            var beitFreiheit = from k in kinder.OfType<BT_Person>()
                               where k.PrivatePflegepflichtversicherung != null
                               && k.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung.HasValue
                               select k;

            // Both stay null when no child has an exemption value, so the four checkboxes and name
            // fields then receive null instead of 0 and an empty string.
            int? ppvKinderWert = null;
            string ppvKinderText = null;
            if (beitFreiheit.Any())
            {
                // Names the children exempted under Absatz_1. A child with a blank NamensString
                // falls back to GetKundenbezeichnung. With exemption data present but no match,
                // the checkbox gets 0 and the text an empty string.
                ppvKinderText = ErzeugePpvKinderNamen(
                    from p in beitFreiheit
                    where p.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung == BT_ST_BeitragsfreiheitPflegeversicherung.kostenfreieRe65_Absatz_1
                    select !String.IsNullOrWhiteSpace(p.NamensString(false))
                               ? p.NamensString(false)
                               : GetKundenbezeichnung(p, true, 0, true),
                    out ppvKinderWert);
            }

            // formularName prefixes every FeldName, so the first checkbox field is named
            // BT083T000BPPVFrage1_JN.
            string formularName = "BT083T000";
            var werteListe = new List<BT_DruckVarWert>();

            werteListe.Add(new BT_DruckVarWert("Jahr", _jetzt.Year.ToString()));
            // This is the family income limit for the year of _jetzt, requested with monthly
            // payment mode; ToString() formats it with the current culture.
            decimal summeEinnahmen = BT_SozVers.KVFamilienFreiGrenze(1, _jetzt.Year, BT_ST_Zahlungsweise.Monatlich_8);
            werteListe.Add(new BT_DruckVarWert("Gesamteinkommen", summeEinnahmen.ToString()));

            werteListe.Add(
                new BT_DruckVarWert("Frage1_JN", ppvKinderWert)
                {
                    FeldName = String.Format("{0}BPPVFrage1_JN", formularName),
                    Checkbox = true
                });

            werteListe.Add(
                new BT_DruckVarWert("Person1", ppvKinderText)
                {
                    FeldName = String.Format("{0}BPPVPerson1", formularName),
                    FeldBreite = 1415
                });
            

            // The two values are overwritten only when exemption data exists; otherwise they still
            // hold null from above, so nothing from question 1 carries into question 2.
            if (beitFreiheit.Any())
            {
                ppvKinderText = ErzeugePpvKinderNamen(
                    from p in beitFreiheit
                    where p.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung == BT_ST_BeitragsfreiheitPflegeversicherung.kostenfreieRe65_Absatz_2
                    select !String.IsNullOrWhiteSpace(p.NamensString(false))
                               ? p.NamensString(false)
                               : GetKundenbezeichnung(p, true, 0, true),
                    out ppvKinderWert);
            }

            werteListe.Add(
                new BT_DruckVarWert("Frage2_JN", ppvKinderWert)
                {
                    FeldName = String.Format("{0}BPPVFrage2_JN", formularName),
                    Checkbox = true
                });

            werteListe.Add(
                new BT_DruckVarWert("Person2", ppvKinderText)
                {
                    FeldName = String.Format("{0}BPPVPerson2", formularName),
                    FeldBreite = 1415
                });

            if (beitFreiheit.Any())
            {
                ppvKinderText = ErzeugePpvKinderNamen(
                    from p in beitFreiheit
                    where p.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung == BT_ST_BeitragsfreiheitPflegeversicherung.kostenfreieRe65_Absatz_3
                    select !String.IsNullOrWhiteSpace(p.NamensString(false))
                               ? p.NamensString(false)
                               : GetKundenbezeichnung(p, true, 0, true),
                    out ppvKinderWert);
            }

            werteListe.Add(
                new BT_DruckVarWert("Frage3_JN", ppvKinderWert)
                {
                    FeldName = String.Format("{0}BPPVFrage3_JN", formularName),
                    Checkbox = true
                });

            werteListe.Add(
                new BT_DruckVarWert("Person3", ppvKinderText)
                {
                    FeldName = String.Format("{0}BPPVPerson3", formularName),
                    FeldBreite = 1415
                });

            // Each of the four questions is filled only from children with exactly that paragraph
            // value, so a child is named under at most one of them.
            if (beitFreiheit.Any())
            {
                ppvKinderText = ErzeugePpvKinderNamen(
                    from p in beitFreiheit
                    where p.PrivatePflegepflichtversicherung.BeitragsfreiheitPflegeversicherung == BT_ST_BeitragsfreiheitPflegeversicherung.kostenfreieRe65_Absatz_4
                    select !String.IsNullOrWhiteSpace(p.NamensString(false))
                               ? p.NamensString(false)
                               : GetKundenbezeichnung(p, true, 0, true),
                    out ppvKinderWert);
            }

            werteListe.Add(
                new BT_DruckVarWert("Frage4_JN", ppvKinderWert)
                {
                    FeldName = String.Format("{0}BPPVFrage4_JN", formularName),
                    Checkbox = true
                });

            werteListe.Add(
                new BT_DruckVarWert("Person4", ppvKinderText)
                {
                    FeldName = String.Format("{0}BPPVPerson4", formularName),
                    FeldBreite = 1415
                });

            // This is the marginal-employment threshold for the same year and payment mode, again
            // formatted with the current culture.
            werteListe.Add(new BT_DruckVarWert("geringfuegig", BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(1, _jetzt.Year, BT_ST_Zahlungsweise.Monatlich_8).ToString()));

            // ErsterBausteinInGruppe mirrors ehegattenDatenVorhanden: with spouse data this block
            // opens the group, and without it the BT080T001 block added earlier already has.
            result.Add(
                new BT_DruckInfo(formularName, werteListe)
                {
                    VariantenNrInReport = 830,
                    ErsterBausteinInGruppe = ehegattenDatenVorhanden,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.KEIN
                });



            // Second pass over the same children, now selecting those with any student-tariff
            // value; beitFreiheit is reassigned to this new query.
            beitFreiheit = from k in kinder.OfType<BT_Person>()
                           where k.PrivatePflegepflichtversicherung != null
                              && k.PrivatePflegepflichtversicherung.StudententarifPflegeversicherung.HasValue
                           select k;

            // The reset keeps the values left by question 4 from being printed for the student
            // question when no child has a student-tariff value.
            ppvKinderWert = null;
            ppvKinderText = null;
            if (beitFreiheit.Any())
            {
                // Only children whose flag is true are named. A flag set to false still makes the
                // sequence non-empty, which yields checkbox 0 and an empty string.
                ppvKinderText = ErzeugePpvKinderNamen(
                    from p in beitFreiheit
                    where p.PrivatePflegepflichtversicherung.StudententarifPflegeversicherung == true
                    select !String.IsNullOrWhiteSpace(p.NamensString(false))
                               ? p.NamensString(false)
                               : GetKundenbezeichnung(p, true, 0, true),
                    out ppvKinderWert);
            }

            formularName = "BT084T000";
            werteListe = new List<BT_DruckVarWert>();

            werteListe.Add(
                new BT_DruckVarWert("Frage1_JN", ppvKinderWert)
                {
                    FeldName = String.Format("{0}StudentenPPVFrage1_JN", formularName),
                    Checkbox = true
                });

            werteListe.Add(
                new BT_DruckVarWert("Person5", ppvKinderText)
                {
                    FeldName = String.Format("{0}BPPVPerson5", formularName),
                    FeldBreite = 1415
                });

            // LetzterBausteinInGruppe closes the group, so the returned order is 801 (only without
            // spouse data), 830, 840.
            result.Add(
                new BT_DruckInfo(formularName, werteListe)
                {
                    VariantenNrInReport = 840,
                    LetzterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.KEIN
                });

            return result;
        }

        /// <summary>
        /// Gibt eine Zeichenkette mit den Namen aller Kinder zurück, die durch Komma getrennt sind.
        /// </summary>
        /// <param name="namenListe">Die Liste der Namen der Kinder, gültige Zeichenfolgen werden verkettet.</param>
        /// <param name="checkWert">1 wenn die Liste Einträge enthält, sonst 0.</param>
        /// <returns>Details siehe Rückgabe-Argument.</returns>
        private static string ErzeugePpvKinderNamen(IEnumerable<string> namenListe,
            out int? checkWert)
        {
            // Any() and the loop enumerate namenListe separately, so a query passed in runs twice.
            // Example: "Anna", " " and "Ben" give checkWert 1 and "Anna, Ben". Only blank names
            // give checkWert 1 and null, and an empty sequence gives checkWert 0 and an empty
            // string.
            if (namenListe.Any())
            {
                checkWert = 1;
                
                var sb = new StringBuilder();
                foreach (var n in namenListe.Where(n => !String.IsNullOrWhiteSpace(n)))
                {
                    if (sb.Length > 0)
                        sb.Append(", ");
                    sb.Append(n);
                }
                return sb.Length > 0 ? sb.ToString() : null;
            }
            checkWert = 0;
            return String.Empty;
        }

        /// <summary>
        /// Returns the BT082T000 block (variant 820) without values instead of adding it to
        /// m_variantenListe.
        /// </summary>
        private static BT_DruckInfo ErzeugePpvAuszugLebenspartnerschaftsgesetz()
        {
            return new BT_DruckInfo("BT082T000")
                   {
                       VariantenNrInReport = 820,
                       Abstand = BT_BausteinAbstand.KEIN
                   };
        }

        #endregion BPPV

        #region private-Methoden

        /// <summary>
        /// Erzeugt die Überschrift des Antrags
        /// </summary>
        private void SchreibeAntragÜberschrift()
        {
            // werteListe, varWert and druckInf are instance fields also used by
            // SchreibeUnterschriftKopf; a fresh list is created here before filling.
            werteListe = new List<BT_DruckVarWert>();
            // The checks run in the order Pflege, Auslandsreise, Zusatz, Voll. An application
            // flagged as both care and supplementary insurance gets the heading
            // Pflegeversicherung, and one matching none gets the generic Krankenversicherung.
            varWert = new BT_DruckVarWert("versicherung", _istPflegeversicherung
                                                                ? "Pflegeversicherung"
                                                                      : (_istAuslandsreise
                                                                  ? "Auslandsreise-Krankenversicherung"
                                                                  : (IstZusatzversicherung() ? "Krankenzusatzversicherung" :
                                                                     (IstVollversicherung() ? "Krankenvollversicherung" :
                                                                     "Krankenversicherung"))));
            werteListe.Add(varWert);

            // Group-contract details are printed only when both VN and its Gruppenvertragspartner
            // exist. This also selects heading variant BT005T001 (51) over BT005T000 (50).
            if (VN != null &&
                VN.Gruppenvertragspartner != null)
            {
                varWert = new BT_DruckVarWert("vertragspartner", VN.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("gruppenvertragsnummer", VN.Gruppenvertragspartner.Gruppenvertragsnummer);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("versichertennummer", VN.Gruppenvertragspartner.Mitgliedsnummer);
                werteListe.Add(varWert);

                // wert stays null when no membership status is set, so the checkbox is left
                // undetermined; any status other than Mitglied gives 0.
                int? wert = null;
                if (VN.Gruppenvertragspartner.Mitgliedsstatus != null)
                    wert = VN.Gruppenvertragspartner.Mitgliedsstatus == BT_ST_Mitgliedsstatus.Mitglied ? 1 : 0;
                varWert = new BT_DruckVarWert("VNmitarbeiterJN", wert) { Checkbox = true };
                werteListe.Add(varWert);

                if (VN.Gruppenvertragspartner.Mitgliedsstatus != null)
                    wert = VN.Gruppenvertragspartner.Mitgliedsstatus == BT_ST_Mitgliedsstatus.Mitglied ? 1 : 0;
                // The VPfamilieJN checkbox ends up 1 only for Familienangehoeriger and 0 for every
                // other status, including Mitglied; with no status it stays null.
                if (VN.Gruppenvertragspartner.Mitgliedsstatus != null)
                    wert = VN.Gruppenvertragspartner.Mitgliedsstatus == BT_ST_Mitgliedsstatus.Familienangehoeriger ? 1 : 0;
                varWert = new BT_DruckVarWert("VPfamilieJN", wert) { Checkbox = true };
                werteListe.Add(varWert);

                druckInf = new BT_DruckInfo("BT005T001", werteListe)
                    {
                        VariantenNrInReport = 51
                    };
            }
            else
            {
                druckInf = new BT_DruckInfo("BT005T000", werteListe)
                    {
                        VariantenNrInReport = 50
                    };
            }

            // Setting the spacing after the branch gives both heading variants single-line
            // spacing.
            druckInf.Abstand = BT_BausteinAbstand.Einzeilig;
            m_variantenListe.Add(druckInf);

        }

        /// <summary>
        /// Schreibt die Unterschriftzeilen oder den Versicherungsbeginn,
        /// wenn die Druckzeile angegeben wurde.
        /// </summary>
        private void SchreibeUnterschriftKopf(IEnumerable<BT_DruckInfo> unterschriften)
        {
            // For glasses insurance, the BT025T000 block and all check results are left out.
            if (!IstBrillenversicherung())
            {
                druckInf = new BT_DruckInfo("BT025T000") { VariantenNrInReport = 250, Abstand = BT_BausteinAbstand.Kompakt };
                m_variantenListe.Add(druckInf);

                if (PruefergebnisseImAntragErlaubt())
                {
                    #region Prüfungen nach den Prüflisten einfügen

                    // Gesamtergebnis:
                    int anzPruefListen = 0;
                    // A missing application, a missing Gesamtpruefung entry or a null
                    // AnzahlPruefungen leaves the printed count at 0.
                    BT_Antragspruefung pruefInfo = Antrag == null ? null : (from _z in Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>()
                                                                            where _z.ArtID == BT_ST_ArtAntragspruefung.Gesamtpruefung
                                                                            select _z).FirstOrDefault();
                    if (pruefInfo != null)
                        anzPruefListen = pruefInfo.AnzahlPruefungen ?? 0;

                    werteListe = new List<BT_DruckVarWert>
                                     {
                                         new BT_DruckVarWert("gesamtergebnis", TextGesamtergebnis(true)),
                                         new BT_DruckVarWert("anzahlPrüfungen", anzPruefListen.ToString())
                                     };
                    druckInf = new BT_DruckInfo("BT090T000", werteListe)
                               {
                                   VariantenNrInReport = 900,
                                   Abstand = BT_BausteinAbstand.Kompakt
                               };
                    // The summary block 900 is appended before the entries of _prüfergebnisse, so
                    // the count precedes the details.
                    m_variantenListe.Add(druckInf);

                    // Prüfergebnisse zu Krankenversicherungen:
                    m_variantenListe.AddRange(_prüfergebnisse);

                    #endregion Prüfungen nach den Prüflisten einfügen
                }
            }

            // Ort, Datum and the signature field below are shared by both signature variants.
            werteListe = new List<BT_DruckVarWert>();
            werteListe.Add(new BT_DruckVarWert("Ort", Antragsort()));
            werteListe.Add(new BT_DruckVarWert("Datum", Antragsdatum()));
            // The field name is the same in both variants; only the tooltip switches between
            // Erziehungsberechtigter for glasses insurance and Zeichnungsberechtigter otherwise.
            werteListe.Add(
                new BT_DruckVarWert("Unterschrift_Antragsteller")
                {
                    FeldName = "BT025T000Unterschrift_Antragsteller",
                    FeldQuickInfo = IstBrillenversicherung()
                                        ? "Antragsteller/Erziehungsberechtigter (Vor- und Familienname)"
                                        : "Antragsteller/Zeichnungsberechtigter (Vor- und Familienname)"
                });

            // Glasses insurance ends here with block 252, so no notice lines, no guardian checkbox
            // and no blocks from unterschriften are added.
            if (IstBrillenversicherung())
            {
                var uschrift = new BT_DruckInfo("BT025T002", werteListe)
                               {
                                   VariantenNrInReport = 252,
                                   Abstand = BT_BausteinAbstand.Kompakt
                               };
                m_variantenListe.Add(uschrift);

                return;
            }

            // These notice lines become a group element of the signature block, and the two
            // ZusatzInfo flags are combined bitwise.
            var hinweistexte = new BT_DruckInfoErweitert("hinweistexte")
                               {
                                   ZusatzInfo = BT_BausteinZusatzInfo.TestamentszugrundelegungStreichen | BT_BausteinZusatzInfo.SteuernummerStreichen
                               };

            // null means no child under 18 was found. 1 means VersicherungsNehmer is the legal
            // representative of at least one minor, and 0 means minors exist but none of them is
            // represented.
            int? minderjaehriger = null;
            if (AnzahlKinder > 0)
            {
                // Age is measured at the application date, falling back to today when the
                // application or its date is missing.
                DateTime datum = Antrag == null
                                     ? DateTime.Today
                                     : (Antrag.Antragsdatum_DateTime ?? DateTime.Today);
                foreach (var k in from k in Daten.GetKinderZuPerson(VersicherungsNehmer.PartnerID)
                                  where k != null
                                  select k)
                {
                    // A child without a birth date gets age 0 and so counts as a minor.
                    int lebensalter = k.Geburtsdatum_DateTime == null
                                          ? 0
                                          : k.Geburtsdatum_DateTime.Value.Lebensalter(datum);
                    // Example: for children aged 20 and 10, with VersicherungsNehmer not
                    // representing the 10-year-old, the loop ends with 0. With representation it
                    // becomes 1 and the loop stops. Adult children never reset the value.
                    if (lebensalter < 18)
                    {
                        minderjaehriger = 0;
                        if (!VersicherungsNehmer.IstGesetzlicherVertreterVon(k.PartnerID))
                            continue;
                        minderjaehriger = 1;
                        break;
                    }
                }
            }

            // Each AddDeleteZeile call removes notice lines; the first argument is the start line
            // and the second is the count. Lines 4 and 5 stay only for IstBKKZalvaro.
            if (!IstBKKZalvaro())
                hinweistexte.AddDeleteZeile(4, 2);

            if (minderjaehriger != null)
            {
                varWert = new BT_DruckVarWert("VertreterJN", minderjaehriger) { Checkbox = true };
                werteListe.Add(varWert);
            }
            else
                hinweistexte.AddDeleteZeile(3, 1);

            if (!HatVollversicherung())
                hinweistexte.AddDeleteZeile(0, 2);

            // BT025T001 carries the signature values and, through AddGruppeelemente, the notice
            // lines.
            var uschrift1 = new BT_DruckInfoGruppen("BT025T001", werteListe)
                            {
                                VariantenNrInReport = 251,
                                Abstand = BT_BausteinAbstand.Kompakt
                            };
            uschrift1.AddGruppeelemente(hinweistexte);
            m_variantenListe.Add(uschrift1);

            // Blocks passed in unterschriften follow the signature block.
            if (unterschriften != null)
                m_variantenListe.AddRange(unterschriften);
        }

        #endregion private-Methoden
    }
}
