/*
 * Builds the print groups for the pension commitment page and appends them, in print order, to the
 * shared m_variantenListe. SeiteVersorgungsverpflichtung adds logos, then a group for the insured
 * person and spouse, then a group for the employer. It then branches on the commitment form: the
 * "Eigene" form appends the older building-block sequence starting with
 * Anhaengen_BausteinBT000_V1_1 and returns early, and every other form appends the V1_2 sequence
 * and a closing PSV group. Anhaengen_BausteinBT000_V1_1 reads the commitment data through a
 * BT_PzuDruckHelper built from TAA and turns each benefit type into template variables, with "-"
 * or empty text where a benefit is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        // der ursprüngliche PensionszusageDruck-Konstruktor wurde als öffentliche Methode der BAV_Klasse
        // umgewandelt, um die Administration der Druckaufrufe zu reduzieren,
        // die neue Methode wird die - entsprechend angepasste - Originalmethode sein

        void SeiteVersorgungsverpflichtung()
        {
            // Without an elementary product nothing is appended at all, not even the logos.
            if (BavElementarProdukt() == null)
                return;

           // These locals are reused for each group, but each group gets a new list, so the person
           // and employer groups never share a variable list.
           List<BT_DruckVarWert> variablenListe;
            BT_DruckInfoGruppen gruppenInfo = null;
            BT_DruckInfoErweitert erweiterterDruckInfo = null;
            string tempString;
            //Variablenliste für Teil 1.A.

            var arbeitgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();

            // The logos go into the shared list before any group, so they come first in the print
            // order.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            //1.A.) Stammdaten des Vorstandes
            gruppenInfo = new BT_DruckInfoGruppen("A000001") { VariantenNrInReport = 1, ElmevexName = "BT_BavPensionszusage.elmevex" };
            variablenListe = new List<BT_DruckVarWert>();
            // When there is no insured person, the else branch still fills all eight keys with
            // empty text, so every placeholder in the template gets a value.
            if (_vp != null)
            {
                tempString = "";
                // Only male and female get a salutation; any other or unset gender leaves the name
                // without a prefix.
                if (_vp.Geschlecht == BT_ST_Geschlecht.Maennlich_1) tempString = "Herr ";
                else if (_vp.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                    tempString = "Frau ";
                variablenListe.Add(new BT_DruckVarWert("Name", tempString + _vp.NamensString(true)));

                // A missing birth date prints as empty text instead of failing on .Value.
                if (_vp.Geburtsdatum_DateTime != null)
                    variablenListe.Add(new BT_DruckVarWert("Gebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    variablenListe.Add(new BT_DruckVarWert("Gebdat", ""));

                string stellung = StellungImBetrieb(_vp);
                // The PSV suffix is only added when the position text contains both "nicht" and
                // "GGF/Vorstand", or contains "Familienangeh". A PsvPflichtig of null counts the
                // same as false, so it gives ", nicht PSV-pflichtig".
                if ((stellung.Contains("nicht") && stellung.Contains("GGF/Vorstand")) || stellung.Contains("Familienangeh"))
                {
                    if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.PsvPflichtig == true)
                        stellung += ", PSV-pflichtig";
                    else
                        stellung += ", nicht PSV-pflichtig";
                }
                variablenListe.Add(new BT_DruckVarWert("Stellung", stellung));

                // The status text is only read when both the employment data and its Berufsstatus
                // are set.
                if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Berufsstatus != null)
                    variablenListe.Add(new BT_DruckVarWert("Status", _vp.Berufstaetigkeit.BerufsstatusText()));
                else
                    variablenListe.Add(new BT_DruckVarWert("Status", ""));


                if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Betriebseintritt_DateTime != null)
                    variablenListe.Add(new BT_DruckVarWert("Beintritt", _vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
                else
                    variablenListe.Add(new BT_DruckVarWert("Beintritt", ""));
                if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Beruf != null)
                    variablenListe.Add(new BT_DruckVarWert("Beruf", _vp.Berufstaetigkeit.Beruf));
                else
                    variablenListe.Add(new BT_DruckVarWert("Beruf", ""));
                // The spouse lookup uses the insured person's PartnerID; its result decides
                // whether the spouse table is printed or removed.
                var ehepartner = TAA.GetLebenspartnerEhepartner(_vp.PartnerID, false);
                if (ehepartner != null)
                {
                    tempString = "";
                    if (ehepartner.Geschlecht == BT_ST_Geschlecht.Maennlich_1) tempString = "Herr ";
                    else if (ehepartner.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                        tempString = "Frau ";
                    variablenListe.Add(new BT_DruckVarWert("NameEhepartner", tempString + ehepartner.NamensString(true)));

                    if (ehepartner.Geburtsdatum_DateTime != null)
                        variablenListe.Add(new BT_DruckVarWert("GebdatEhepartner", ehepartner.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("GebdatEhepartner", ""));
                    }
                }
                else
                {
                    // With no spouse, the spouse variables are not added; instead the
                    // TabEhepartner element is marked for deletion so the table is dropped rather
                    // than printed empty.
                    erweiterterDruckInfo = new BT_DruckInfoErweitert("TabEhepartner") { ZusatzInfo = BT_BausteinZusatzInfo.Tabellentrennlinie, DeleteObj = true };
                    gruppenInfo.AddGruppeelemente(erweiterterDruckInfo);
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Name", ""));
                variablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
                variablenListe.Add(new BT_DruckVarWert("Stellung", ""));
                variablenListe.Add(new BT_DruckVarWert("Status", ""));
                variablenListe.Add(new BT_DruckVarWert("Beintritt", ""));
                variablenListe.Add(new BT_DruckVarWert("Beruf", ""));
                variablenListe.Add(new BT_DruckVarWert("NameEhepartner", ""));
                variablenListe.Add(new BT_DruckVarWert("GebdatEhepartner", ""));
            }
            // The variable list is attached before the group is added, and the order of the Add
            // calls on m_variantenListe sets the order of the printed blocks.
            gruppenInfo.VariablenListe = variablenListe;
            m_variantenListe.Add(gruppenInfo);

            // The employer data goes in a second group (report variant 2) with its own Name,
            // Strasse and Ort keys, so these do not clash with the person's Name key.
            gruppenInfo = new BT_DruckInfoGruppen("A000001b") { VariantenNrInReport = 2 };
            variablenListe = new List<BT_DruckVarWert>();
            // The employer is the first match from TAA.GetArbeitgeber for the customer's
            // PartnerID; with none found, all three fields are empty.
            if (arbeitgeber != null)
            {
                variablenListe.Add(new BT_DruckVarWert("Name", arbeitgeber.GetNameLang()));
                variablenListe.Add(new BT_DruckVarWert("Strasse", arbeitgeber.StrasseMitHausnummer()));
                variablenListe.Add(new BT_DruckVarWert("Ort", arbeitgeber.LKZ_PLZMitOrt()));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Name", ""));
                variablenListe.Add(new BT_DruckVarWert("Strasse", ""));
                variablenListe.Add(new BT_DruckVarWert("Ort", ""));
            }
            gruppenInfo.VariablenListe = variablenListe;
            m_variantenListe.Add(gruppenInfo);

            // CS0612 and CS0618 are the compiler's obsolete-member warnings, and they are silenced
            // around the calls in this branch. The return at the end of the branch keeps the V1_2
            // sequence below from also being appended.
            if (BavProdukt().BAV.WeitereZusageform == BT_ST_WeitereZusageform.Eigene)
            {
#pragma warning disable 612, 618
                //Vorbemerkungen und Vorläufige Berechnung
                Anhaengen_BausteinBT000_V1_1(BavProdukt());

                //Überschriftszeile
                Anhaengen_BausteinBT000_xx12();

                //Hinweis
                Anhaengen_BausteinBT000_xx0(BavProdukt());

                //Empfehlung
                Anhaengen_BausteinBT000_xx3(BavProdukt(), false);

                //Übergangsregelungen
                Anhaengen_BausteinBT000_xx5(BavProdukt());

                //Informationen RDB
                Anhaengen_BausteinBT000_xx8(BavProdukt());

                //Informationen PSV
                Anhaengen_BausteinBT000_xx9(BavProdukt());

                return;
#pragma warning restore 612, 618
            }

            //Vorbemerkungen und Vorläufige Berechnung
            Anhaengen_BausteinBT000_V1_2(BavProdukt());

            //Überschriftszeile
            Anhaengen_BausteinBT000_xx12();

            //Informationen RDB Neu
            Anhaengen_BausteinBT000_xx11(BavProdukt());

            //Informationen PSV Neu
            gruppenInfo = new BT_DruckInfoGruppen("V1.2c") { VariantenNrInReport = 57, Abstand = BT_BausteinAbstand.Halb };
            // This PSV group is added with no variable list, so only its fixed template content is
            // printed.
            m_variantenListe.Add(gruppenInfo);
        }

        // Aufgetrennt in 2 Methoden, Variante der Ordnungsmäßigkeitsbescheinigung bzw. Zusage älter als Januar 2018, 
        // Variante der Zusagebestätigung bzw. Zusage ab 2018
        // Version V1.1 war gleichzeitig die Letzte für die Ordnungsmäßigkeitsbescheinigung

        #region Anhaengen_BausteinBT000
        //Anhängen (ohne Änderungsverfolgung) des Bausteins BT000 Version V1.1
        //für die Ordnungsmäßigkeitsbescheinigung etc.
        public void Anhaengen_BausteinBT000_V1_1(BT_Produkt _prod, int? _schriftgroesse = null)
        {
            //Gruppe, in der der Baustein angehängt wird vorbereiten
            var druckInfoObj = new BT_DruckInfoGruppen("V1.1a") { VariantenNrInReport = 50 };

            //Hilfsvariablen für die Einträge der Variablenliste
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();

            //Datenstruktur für Pensionszusage
            var bavZusage = _prod.BAV;

            // The helper is built from TAA and supplies the financing type, commitment date,
            // salary dependency, pension increase and the individual benefit records used below.
            var basis = new BT_PzuDruckHelper(TAA);

            BT_AltersVersorgung altersVersorgung;
            BT_InvalidenVersorgung invalidenVersorgung;
            BT_WitwenVersorgung witwenVersorgung;
            BT_WaisenVersorgung waisenVersorgung;

            BT_DruckInfoErweitert erweiterterDruckInfo;


            // 1. Vorbemerkungen

            //erste Zeile
            if (bavZusage != null)
            {
                // Only E and A have their own labels; any other value, including an unset one,
                // prints as "Mischfinanziert".
                if (basis.Finanzierungsart == BT_ST_Finanzierungsform.E)
                    variablenListe.Add(new BT_DruckVarWert("Finanzierungsart", "Entgeltumwandlung"));
                else if (basis.Finanzierungsart == BT_ST_Finanzierungsform.A)
                    variablenListe.Add(new BT_DruckVarWert("Finanzierungsart", "Arbeitgeberfinanziert"));
                else
                    variablenListe.Add(new BT_DruckVarWert("Finanzierungsart", "Mischfinanziert"));
                // Any form other than the two named ones prints as "Leistungszusage".
                if (bavZusage.Zusageform == BT_ST_Zusageform.Beitragsorientierteleistungszusage)
                    variablenListe.Add(new BT_DruckVarWert("Zusageart", "Beitragsorientierte Leistungszusage"));
                else if (bavZusage.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
                    variablenListe.Add(new BT_DruckVarWert("Zusageart", "Beitragszusage mit Mindestleistung"));
                else
                    variablenListe.Add(new BT_DruckVarWert("Zusageart", "Leistungszusage"));
                // A missing commitment date prints as empty text; a set one uses the dd.MM.yyyy
                // pattern.
                variablenListe.Add(new BT_DruckVarWert("Zusagedatum", basis.Zusagedatum == null ? string.Empty : basis.Zusagedatum.Value.ToString("dd.MM.yyyy")));
                // Only an explicit true gives "ja"; null or false gives "nein".
                variablenListe.Add(new BT_DruckVarWert("Gehaltsabhaengigkeit", basis.Zusage.Gehaltsabhaengig == true ? "ja" : "nein"));
                // An increase of null or zero prints "-" with an empty Steigerung suffix. A
                // positive value such as 1.5 is formatted N2 in the current culture, so under a
                // German culture it prints "1,50 % pro Jahr" and adds the "(inkl. evtl.
                // Steigerungen)" suffix.
                if ((basis.SteigerungLaufenderLeistungen != null) && basis.SteigerungLaufenderLeistungen > 0)
                {
                    variablenListe.Add(new BT_DruckVarWert("Rentensteigerung", (basis.SteigerungLaufenderLeistungen ?? 0).ToString("N2") + " % pro Jahr"));
                    variablenListe.Add(new BT_DruckVarWert("Steigerung", " (inkl. evtl. Steigerungen)"));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Rentensteigerung", "-"));
                    variablenListe.Add(new BT_DruckVarWert("Steigerung", ""));
                }
            }
            else
            {
                // With no BAV data, the commitment type still defaults to "Leistungszusage" while
                // the other fields stay empty.
                variablenListe.Add(new BT_DruckVarWert("Finanzierungsart", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("Zusageart", "Leistungszusage"));
                variablenListe.Add(new BT_DruckVarWert("Zusagedatum", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("Rentensteigerung", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("Gehaltsabhaengigkeit", string.Empty));
            }

            //Tabelle
            //Alter
            altersVersorgung = basis.Altersversorgung;
            if (altersVersorgung != null)
            {
                // A null result from ArtDerLeistung becomes empty text, so the placeholder is
                // still filled.
                variablenListe.Add(new BT_DruckVarWert("LeistungAlter", basis.ArtDerLeistung(altersVersorgung) ?? string.Empty));
                // The amount only appears as a fixed amount when Betrag is set; for example, 250
                // prints as "Festbetrag: 250,00 EUR" under a German culture.
                if (altersVersorgung.Betrag != null)
                    variablenListe.Add(new BT_DruckVarWert("HoeheAlter", "Festbetrag: " + (altersVersorgung.Betrag ?? 0).ToString("N2") + " EUR"));
                else
                    variablenListe.Add(new BT_DruckVarWert("HoeheAlter", ""));
                // The start of benefit uses the Termin_Datum text of Altersleistungsbeginn, or
                // empty text when there is no start record.
                variablenListe.Add(new BT_DruckVarWert("LeistungAlterBeginn", ((basis.Altersleistungsbeginn != null) ? basis.Altersleistungsbeginn.Termin_Datum : string.Empty)));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("LeistungAlter", "-"));
                variablenListe.Add(new BT_DruckVarWert("HoeheAlter", "-"));
                variablenListe.Add(new BT_DruckVarWert("LeistungAlterBeginn", string.Empty));
            }
            //BU
            invalidenVersorgung = basis.InvalidenVersorgung;
            if (invalidenVersorgung != null)
            {
                variablenListe.Add(new BT_DruckVarWert("LeistungBU", basis.ArtDerLeistung(invalidenVersorgung) ?? string.Empty));
                // The amount text for disability comes from LiefereVariableBT000_Z30, the same
                // helper used for the survivor row.
                variablenListe.Add(new BT_DruckVarWert("HoeheBU", LiefereVariableBT000_Z30(invalidenVersorgung)));
                // Only an explicit Lebenslang of true gives "lebenslang"; null or false gives
                // "abgekürzt".
                variablenListe.Add(new BT_DruckVarWert("VarianteBU", (invalidenVersorgung.Lebenslang != null && invalidenVersorgung.Lebenslang == true) ? "lebenslang" : "abgekürzt"));
                // When ErreichbarerAnspruchBisAltersleistungsbeginn returns null, this prints
                // "0,00 EUR" (German culture) rather than empty text.
                variablenListe.Add(new BT_DruckVarWert("AnspruchBU", (basis.ErreichbarerAnspruchBisAltersleistungsbeginn(invalidenVersorgung) ?? 0).ToString("N2") + " EUR"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("LeistungBU", "-"));
                variablenListe.Add(new BT_DruckVarWert("HoeheBU", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("VarianteBU", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("AnspruchBU", string.Empty));
            }
            //Tod
            witwenVersorgung = basis.WitwenVersorgung;
            if (witwenVersorgung != null)
            {
                variablenListe.Add(new BT_DruckVarWert("LeistungTod", basis.ArtDerLeistung(witwenVersorgung) ?? string.Empty));//Todesfallleistung
                variablenListe.Add(new BT_DruckVarWert("HoeheTod", LiefereVariableBT000_Z30(witwenVersorgung)));
                variablenListe.Add(new BT_DruckVarWert("DauerTod", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("AnspruchTod", (basis.ErreichbarerAnspruchBisAltersleistungsbeginn(witwenVersorgung) ?? 0).ToString("N2") + " EUR"));
                // Only an explicit true selects "Individuell"; null or false falls back to
                // "Kollektiv".
                variablenListe.Add(new BT_DruckVarWert("Methode", (witwenVersorgung.BerechnungsmethodeIndividuell != null && witwenVersorgung.BerechnungsmethodeIndividuell == true) ? "Individuell" : "Kollektiv"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("LeistungTod", "-"));
                variablenListe.Add(new BT_DruckVarWert("HoeheTod", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("DauerTod", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("AnspruchTod", string.Empty));
                variablenListe.Add(new BT_DruckVarWert("Methode", string.Empty));
            }
            //Waisen
            waisenVersorgung = basis.WaisenVersorgung;
            if (waisenVersorgung != null)
            {
                // The orphan benefit type is fixed text and is not derived from the record.
                variablenListe.Add(new BT_DruckVarWert("LeistungWaisen", "Monatliche Rente"));
                // A missing orphan amount prints as zero, for example "0,00 EUR", not as "-".
                variablenListe.Add(new BT_DruckVarWert("HoeheWaisen", (waisenVersorgung.Betrag ?? 0).ToString("N2") + " EUR"));
                variablenListe.Add(new BT_DruckVarWert("DauerWaisen", string.Empty));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("LeistungWaisen", "-"));
                variablenListe.Add(new BT_DruckVarWert("HoeheWaisen", "-"));
                variablenListe.Add(new BT_DruckVarWert("DauerWaisen", string.Empty));
            }

            //--------------------------------------------------------------------------------------------------//
            //Spezifikation der Deletebefehle
            erweiterterDruckInfo = new BT_DruckInfoErweitert("Tabelle") { ZusatzInfo = BT_BausteinZusatzInfo.Tabellentrennlinie };
            // The font override is only applied when the caller passes a size; otherwise the
            // template's own font is kept.
            if (_schriftgroesse != null)
            {
                erweiterterDruckInfo.SchriftsetzenJa = true;
                erweiterterDruckInfo.Schriftgroesse = _schriftgroesse ?? 10;
            }
            // The orphan row is the only row removed conditionally. The delete requests are added
            // from the highest index downward: 9, then 7, then 5.
            if (waisenVersorgung == null)
                erweiterterDruckInfo.AddDeleteZeile(9, 1);//Zeile 10:Waisenrente
            // Indexes 7 and 5 are requested on every call, whatever benefit data is present.
            erweiterterDruckInfo.AddDeleteZeile(7, 1); //Zeile 8: Todesfall
            erweiterterDruckInfo.AddDeleteZeile(5, 1);//Zeile 6:BU
            druckInfoObj.AddGruppeelemente(erweiterterDruckInfo);
            //--------------------------------------------------------------------------------------------------//

            if (_schriftgroesse != null)
            {
                // The second table, Tab1, only gets its own element when a font size is given, so
                // that both tables use the same size.
                erweiterterDruckInfo = new BT_DruckInfoErweitert("Tab1") { ZusatzInfo = BT_BausteinZusatzInfo.Tabellentrennlinie };
                erweiterterDruckInfo.SchriftsetzenJa = true;
                erweiterterDruckInfo.Schriftgroesse = _schriftgroesse ?? 10;
                druckInfoObj.AddGruppeelemente(erweiterterDruckInfo);
            }
            druckInfoObj.VariablenListe = variablenListe; //die Variablensetzungen werden nur am Ende gesetzt - damit werden die Deletebefehle mit der korrekten Variablenliste durchgeführt

            //Druckobjekt der Liste der Druckgruppen hinzufügen
            m_variantenListe.Add(druckInfoObj);
        }

        #endregion
    }
}
