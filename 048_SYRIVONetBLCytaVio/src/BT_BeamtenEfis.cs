/*
 * Builds the input-field tree for a person's salary data and maps each field key to and from the
 * person's Berufstaetigkeit.Besoldungsdaten. GetGruppeBesoldung creates a top-level group through
 * BT_ErfassungsfeldFabrik and attaches child fields, each registered with GetWertBesoldungsdaten
 * as reader and SetWertBesoldungsdaten as writer. Both callbacks dispatch on the same key strings,
 * so a key added to the tree needs a case in each of them. Which fields appear depends on the
 * stored data: the step field only when the chosen group has steps, and the part-time fields only
 * when Teilzeit is true. Writing one field can change others, because setting the group may fill
 * in the step and clearing Teilzeit drops all part-time values.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.CytaVio
{
    public static class BT_BeamtenEfis
    {
        /// <summary>
        /// Every call builds a fresh tree from the person's current data, so fields depend on
        /// values already stored. Bundesbeamter, Besoldungsgruppe and Teilzeit always get
        /// UpdateNoetig set to true, while most other input fields take it from
        /// istGehaltrechnungAufGleichemTab. The two Zulagen fields and the month fields leave it
        /// unset. pruefen only controls whether the part-time years check runs and attaches a
        /// message.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetGruppeBesoldung(BT_Person person, bool pruefen, bool istGehaltrechnungAufGleichemTab)
        {
            // Bounds for the part-time hour fields: part-time hours range from 1 to 48, and
            // full-time hours have an upper limit of 50.
            int teilzeitMin = 1;
            int teilzeitMax = 48;
            int vollzeitMax = 50;

            // One table, looked up for the current date, feeds both the group list and the step
            // list, so the choices offered can change with the date of the call.
            Berechnungsgrundlagen.BesoldungstabelleType tabelle = BT_BeamtenFunktionen.GetBesoldungstabelle(person, DateTime.Now);

            BT_ErfassungsfeldInfo result = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeBesoldung", "Besoldung");

            var efiB = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("Bundesbeamter", "Bundesbeamter");
            // Set unconditionally, unlike the dependent fields below, whose flag follows
            // istGehaltrechnungAufGleichemTab.
            efiB.UpdateNoetig = true;
            efiB.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

            var efiBesoldungsgruppe = BT_ErfassungsfeldFabrik.InfoStringPflicht("Besoldungsgruppe", "Besoldung");
            efiBesoldungsgruppe.AuswahlListe = ListeBesoldungsgruppe(tabelle);
            // The chosen group decides whether the step field exists and what it offers, so a
            // change to it needs a rebuild.
            efiBesoldungsgruppe.UpdateNoetig = true;
            efiBesoldungsgruppe.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

            // Reads the group field's Wert after AddTo has bound it to the person. A null group
            // gives an empty list, and the step field is then left out of the tree entirely.
            var erfahrungsstufen = ListeErfahrungsstufe(tabelle, efiBesoldungsgruppe.Wert);
            if (erfahrungsstufen.Count > 0)
            {
                var efiStufe = BT_ErfassungsfeldFabrik.InfoStringPflicht("Besoldungsstufe", "Stufe");
                efiStufe.UpdateNoetig = istGehaltrechnungAufGleichemTab;
                efiStufe.AuswahlListe = erfahrungsstufen;
                efiStufe.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);
            }

            var efiZ = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("WartezeitBesoldung", "Wartezeit von 2 Jahren erfüllt");
            efiZ.UpdateNoetig = istGehaltrechnungAufGleichemTab;
            efiZ.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

            // Container row with no callbacks of its own. Its two integer children hold the
            // values, and the setter reaches them by recursing over KindInfos under the key
            // ZeileDienstzeit.
            var efiPanelDienstzeit = BT_ErfassungsfeldFabrik.InfoOberpunkt("ZeileDienstzeit", "Dienstzeit bis heute (Jahre/Monate) *");
            efiPanelDienstzeit.Typ = BT_Typ.ZeileZweiIntegerLabel;
            efiPanelDienstzeit.AddTo(result);

            var efiDJ = BT_ErfassungsfeldFabrik.InfoIntPflicht("DienstzeitInJahren", "Dienstzeit bis heute (Jahre)");
            efiDJ.UpdateNoetig = istGehaltrechnungAufGleichemTab;
            // Checks the stored WartezeitErfuellt value, not the field built above, so a newly
            // changed answer only affects the minimum on the next rebuild. When it is true, at
            // least 2 years of service are required.
            if (person != null && person.Berufstaetigkeit != null && person.Berufstaetigkeit.Besoldungsdaten != null &&
                person.Berufstaetigkeit.Besoldungsdaten.WartezeitErfuellt == true)
            {
                efiDJ.Min = 2;
            }
            // Service years are capped one below the person's age, or at 99 when the age is
            // unknown. For example, a 45-year-old gets a maximum of 44.
            efiDJ.Max = (person.Lebensalter() ?? 100) - 1;
            efiDJ.AddTo(efiPanelDienstzeit, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);
            var efiDM = BT_ErfassungsfeldFabrik.InfoInt("DienstzeitInMonaten", "Dienstzeit bis heute (Monate)");
            // Months are limited to 11 because whole years go into the years field.
            efiDM.Max = 11;
            efiDM.AddTo(efiPanelDienstzeit, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

            // Second container row. It works like ZeileDienstzeit, and its children write into
            // SonstigeZeiten instead of Dienstzeit.
            var efiPanelSonstigeZeiten = BT_ErfassungsfeldFabrik.InfoOberpunkt("ZeileSonstigeZeiten", "Sonstige Zeiten (Jahre/Monate)");
            efiPanelSonstigeZeiten.Typ = BT_Typ.ZeileZweiIntegerLabel;
            efiPanelSonstigeZeiten.AddTo(result);

            var efiSJ = BT_ErfassungsfeldFabrik.InfoInt("SonstigeZeitenInJahren", "sonstige Zeiten (Jahre)");
            efiSJ.Max = 99;
            efiSJ.AddTo(efiPanelSonstigeZeiten, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);
            var efiSM = BT_ErfassungsfeldFabrik.InfoInt("SonstigeZeitenInMonaten", "sonstige Zeiten (Monate)");
            efiSM.Max = 11;
            efiSM.AddTo(efiPanelSonstigeZeiten, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

            // Both allowance fields are optional euro amounts with no bounds, stored as they are.
            var efiR = BT_ErfassungsfeldFabrik.InfoDecimalEuro("RuhegehaltfaehigeZulagen", "Ruhegehaltfähige Zulagen");
            efiR.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);
            var efiNR = BT_ErfassungsfeldFabrik.InfoDecimalEuro("NichtRuhegehaltfaehigeZulagen", "Nicht ruhegehaltfähige Zulagen");
            efiNR.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

            var efiTeilzeit = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("Teilzeit", "Teilzeit");
            efiTeilzeit.UpdateNoetig = true;
            // With no stored value the field defaults to false, so the part-time block below is
            // hidden until the user chooses Teilzeit.
            efiTeilzeit.StandardWert = false;
            efiTeilzeit.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);
            // The part-time block is only built when the bound Teilzeit value is true. The getter
            // derives that value from whether Teilzeitdaten exists.
            if (efiTeilzeit.Wert == true)
            {
                var efiTzStd = BT_ErfassungsfeldFabrik.InfoDecimalPflicht("TeilzeitStunden", "Arbeitszeit in Stunden");
                efiTzStd.UpdateNoetig = istGehaltrechnungAufGleichemTab;
                efiTzStd.Min = teilzeitMin;
                efiTzStd.Max = teilzeitMax;
                efiTzStd.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

                var efiVgStd = BT_ErfassungsfeldFabrik.InfoDecimalPflicht("VollzeitStunden", "Regelarbeitszeit in Stunden");
                efiVgStd.UpdateNoetig = istGehaltrechnungAufGleichemTab;
                // The full-time hours must lie between 1.01 and vollzeitMax, which is 50.
                efiVgStd.Min = 1.01M;
                efiVgStd.Max = vollzeitMax;
                efiVgStd.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

                var efiTzJahre = BT_ErfassungsfeldFabrik.InfoIntPflicht("JahreTeilzeit", "Teilzeit in Jahren bis Pensionsbeginn");
                efiTzJahre.UpdateNoetig = istGehaltrechnungAufGleichemTab;
                efiTzJahre.Max = 99;
                efiTzJahre.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

                var efiTzBetrachtung = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("TeilzeitBetrachtung", "Berechnung mit Teilzeitbezügen");
                efiTzBetrachtung.UpdateNoetig = istGehaltrechnungAufGleichemTab;
                // Defaults to true, so part-time pay is used in the calculation unless the user
                // turns it off.
                efiTzBetrachtung.StandardWert = true;
                efiTzBetrachtung.AddTo(result, person, GetWertBesoldungsdaten, SetWertBesoldungsdaten);

                // The check only runs when validation is requested and part-time is active. Any
                // message returned is attached to the years field, not to the group.
                if (pruefen)
                {
                    IBT_Meldung meldung = BT_Teilzeitverwaltung.PruefeTeilzeitJahre(person);
                    if (meldung != null)
                    {
                        efiTzJahre.AddMeldung(meldung);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Public writer used as the store callback for every field built above. It first checks
        /// its arguments, then creates Berufstaetigkeit and Besoldungsdaten if either is missing,
        /// so any write leaves the person with both objects. Unknown keys reach the default case
        /// and change nothing beyond that object creation.
        /// </summary>
        public static void SetWertBesoldungsdaten(BT_ErfassungsfeldInfo efi, object person)
        {
            if (efi == null)
            {
                throw new ArgumentNullException("_efi", "SetWertBesoldungsdaten benötigt Efi");
            }

            // The type test also rejects null, because `is` yields false for a null reference.
            if (!(person is BT_Person))
            {
                throw new ArgumentException("SetWertBesoldungsdaten benötigt gültige Person", "_person");
            }

            BT_Person p = person as BT_Person;
            if (p.Berufstaetigkeit == null)
            {
                p.Berufstaetigkeit = new BT_Berufstaetigkeit();
            }
            if (p.Berufstaetigkeit.Besoldungsdaten == null)
            {
                p.Berufstaetigkeit.Besoldungsdaten = new BT_Besoldungsdaten();
            }

            var besoldungsdaten = p.Berufstaetigkeit.Besoldungsdaten;

            switch (efi.Schluessel)
            { 
                case "Bundesbeamter":
                    besoldungsdaten.Bundesbeamter = efi.WertBool();
                    break;
                case "WartezeitBesoldung":
                    besoldungsdaten.WartezeitErfuellt = efi.WertBool();
                    break;
                // Stores the group text, then splits it into letter and number to look up its
                // steps in today's table. If exactly one step exists, it is stored right away.
                // With zero or several steps, the stored Besoldungsstufe is left as it was.
                case "Besoldungsgruppe":
                    besoldungsdaten.Besoldungsgruppe = efi.WertText();
                    string buchstabe;
                    string stufe;
                    BT_BeamtenFunktionen.SplitBesoldungsgruppe(efi.WertText(), out buchstabe, out stufe);
                    List<string> erfahrungsstufen = BT_BeamtenFunktionen.GetErfahrungsstufen(BT_BeamtenFunktionen.GetBesoldungstabelle(p, DateTime.Now), buchstabe, stufe);
                    if (erfahrungsstufen.Count == 1)
                    {
                        besoldungsdaten.Besoldungsstufe = erfahrungsstufen[0];
                    }
                    break;
                case "Besoldungsstufe":
                    besoldungsdaten.Besoldungsstufe = efi.WertText();
                    break;
                // A row writes nothing itself. It passes each child field back into this method
                // with the same person, so each child lands in its own case below.
                case "ZeileDienstzeit":
                    {
                        foreach (var kind in efi.KindInfos)
                        {
                            SetWertBesoldungsdaten(kind, person);
                        }
                    }
                    break;
                case "DienstzeitInJahren":
                    // Dienstzeit is created on the first write of either years or months, so the
                    // two halves can arrive in any order.
                    if (besoldungsdaten.Dienstzeit == null)
                    {
                        besoldungsdaten.Dienstzeit = new BT_Dauer();
                    }
                    besoldungsdaten.Dienstzeit.LaufzeitJahre = efi.WertZahl();
                    break;
                case "DienstzeitInMonaten":
                    if (besoldungsdaten.Dienstzeit == null)
                    {
                        besoldungsdaten.Dienstzeit = new BT_Dauer();
                    }
                    besoldungsdaten.Dienstzeit.LaufzeitMonate = efi.WertZahl();
                    break;
                case "ZeileSonstigeZeiten":
                    {
                        foreach (var kind in efi.KindInfos)
                        {
                            SetWertBesoldungsdaten(kind, person);
                        }
                    }
                    break;
                case "SonstigeZeitenInJahren":
                    if (besoldungsdaten.SonstigeZeiten == null)
                    {
                        besoldungsdaten.SonstigeZeiten = new BT_Dauer();
                    }
                    besoldungsdaten.SonstigeZeiten.LaufzeitJahre = efi.WertZahl();
                    break;
                case "SonstigeZeitenInMonaten":
                    if (besoldungsdaten.SonstigeZeiten == null)
                    {
                        besoldungsdaten.SonstigeZeiten = new BT_Dauer();
                    }
                    besoldungsdaten.SonstigeZeiten.LaufzeitMonate = efi.WertZahl();
                    break;
                case "RuhegehaltfaehigeZulagen":
                    besoldungsdaten.RuhegehaltfaehigeZulagen = efi.WertDezimal();
                    break;
                case "NichtRuhegehaltfaehigeZulagen":
                    besoldungsdaten.NichtRuhegehaltfaehigeZulagen = efi.WertDezimal();
                    break;
                // False or null discards the whole Teilzeitdaten object, along with any hours and
                // years entered before. True creates the object only when it is missing, so
                // existing part-time values survive another true.
                case "Teilzeit":
                    if (efi.WertBool() != true)
                    {
                        besoldungsdaten.Teilzeitdaten = null;
                    }
                    else if (besoldungsdaten.Teilzeitdaten == null)
                    {
                        besoldungsdaten.Teilzeitdaten = new BT_Teilzeitdaten();
                    }
                    break;
                case "TeilzeitStunden":
                    {
                        // Part-time values are stored only once Teilzeitdaten exists. This means
                        // Teilzeit must be written as true before these fields, or their values
                        // are dropped without notice.
                        if (besoldungsdaten.Teilzeitdaten != null)
                        {
                            besoldungsdaten.Teilzeitdaten.StundenTeilzeit = efi.WertDezimal();
                        }
                    }
                    break;
                case "VollzeitStunden":
                    {
                        if (besoldungsdaten.Teilzeitdaten != null)
                        {
                            besoldungsdaten.Teilzeitdaten.StundenVollzeit = efi.WertDezimal();
                        }
                    }
                    break;
                case "JahreTeilzeit":
                    {
                        if (besoldungsdaten.Teilzeitdaten != null)
                        {
                            besoldungsdaten.Teilzeitdaten.JahreTeilzeitBisPension = efi.WertZahl();
                        }
                    }
                    break;
                case "TeilzeitBetrachtung":
                    {
                        if (besoldungsdaten.Teilzeitdaten != null)
                        {
                            besoldungsdaten.Teilzeitdaten.BerechnungMitTeilzeitbezuegen = efi.WertBool();
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #region interne Funktionen

        /// <summary>
        /// Reader callback that returns the stored value for a field key as an object. It returns
        /// null when nothing is stored or when the key is a container row or unknown.
        /// </summary>
        static object GetWertBesoldungsdaten(BT_ErfassungsfeldInfo efi, object person)
        {
            BT_Person p = person as BT_Person;

            if (efi == null)
            {
                throw new ArgumentNullException("_efi", "GetWertBesoldungsdaten benötigt EFI");
            }

            if (p == null)
            {
                throw new ArgumentException("GetWertBesoldungsdaten benötigt gültige Person", "_person");
            }

            // With no salary data at all, every key returns null, including Teilzeit, which would
            // otherwise return false.
            if (p.Berufstaetigkeit == null || p.Berufstaetigkeit.Besoldungsdaten == null)
            {
                return null;
            }

            var besoldungsdaten = p.Berufstaetigkeit.Besoldungsdaten;

            switch (efi.Schluessel)
            {
                case "Bundesbeamter":
                    return besoldungsdaten.Bundesbeamter;
                case "WartezeitBesoldung":
                    return besoldungsdaten.WartezeitErfuellt;
                case "Besoldungsgruppe":
                    return besoldungsdaten.Besoldungsgruppe;
                case "Besoldungsstufe":
                    return besoldungsdaten.Besoldungsstufe;
                case "DienstzeitInJahren":
                    if (besoldungsdaten.Dienstzeit != null)
                    {
                        return besoldungsdaten.Dienstzeit.LaufzeitJahre;
                    }
                    break;
                case "DienstzeitInMonaten":
                    if (besoldungsdaten.Dienstzeit != null)
                    {
                        return besoldungsdaten.Dienstzeit.LaufzeitMonate;
                    }
                    break;
                case "SonstigeZeitenInJahren":
                    if (besoldungsdaten.SonstigeZeiten != null)
                    {
                        return besoldungsdaten.SonstigeZeiten.LaufzeitJahre;
                    }
                    break;
                case "SonstigeZeitenInMonaten":
                    if (besoldungsdaten.SonstigeZeiten != null)
                    {
                        return besoldungsdaten.SonstigeZeiten.LaufzeitMonate;
                    }
                    break;
                case "RuhegehaltfaehigeZulagen":
                    return besoldungsdaten.RuhegehaltfaehigeZulagen;
                case "NichtRuhegehaltfaehigeZulagen":
                    return besoldungsdaten.NichtRuhegehaltfaehigeZulagen;
                // Teilzeit is not stored as a flag. It is reported as true exactly when a
                // Teilzeitdaten object exists, the same object the setter creates or discards.
                case "Teilzeit":
                    if (besoldungsdaten.Teilzeitdaten == null)
                    {
                        return false;
                    }
                    return true;
                case "TeilzeitStunden":
                    if (besoldungsdaten.Teilzeitdaten != null)
                    {
                        return besoldungsdaten.Teilzeitdaten.StundenTeilzeit;
                    }
                    break;
                case "VollzeitStunden":
                    if (besoldungsdaten.Teilzeitdaten != null)
                    {
                        return besoldungsdaten.Teilzeitdaten.StundenVollzeit;
                    }
                    break;
                case "JahreTeilzeit":
                    if (besoldungsdaten.Teilzeitdaten != null)
                    {
                        return besoldungsdaten.Teilzeitdaten.JahreTeilzeitBisPension;
                    }
                    break;
                case "TeilzeitBetrachtung":
                    if (besoldungsdaten.Teilzeitdaten != null)
                    {
                        return besoldungsdaten.Teilzeitdaten.BerechnungMitTeilzeitbezuegen;
                    }
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Builds the group choices by combining every letter in the table with each of its
        /// numbers. For example, a letter "X" with numbers "1" and "2" gives the entries "X1" and
        /// "X2", each used as both value and display text.
        /// </summary>
        static List<BT_AuswahlEintrag<string>> ListeBesoldungsgruppe(Berechnungsgrundlagen.BesoldungstabelleType tabelle)
        {
            var buchstaben = BT_BeamtenFunktionen.GetBesoldungsgruppen(tabelle);
            List<BT_AuswahlEintrag<string>> lister = new List<BT_AuswahlEintrag<string>>();
            foreach (string buchstabe in buchstaben)
            {
                foreach (string stufe in BT_BeamtenFunktionen.GetBesoldungsstufen(tabelle, buchstabe))
                {
                    string besoldungsgruppe = buchstabe + stufe;
                    lister.Add(new BT_AuswahlEintrag<string>(besoldungsgruppe, besoldungsgruppe));
                }
            }
            // If the table yields no groups, a single default entry is added so the choice list is
            // never empty.
            if (lister.Count == 0)
            {
                lister.Add(new BT_AuswahlEintrag<string>());
            }
            return lister;
        }


        /// <summary>
        /// Returns the step choices for a combined group string. It splits the string with the same
        /// SplitBesoldungsgruppe that the setter uses, so the list offered and the automatic
        /// single-step fill agree on one table.
        /// </summary>
        static List<BT_AuswahlEintrag<string>> ListeErfahrungsstufe(Berechnungsgrundlagen.BesoldungstabelleType tabelle, string besoldungsOrdnung)
        {
            List<BT_AuswahlEintrag<string>> lister = new List<BT_AuswahlEintrag<string>>();
            // No group chosen means no steps. The empty list makes GetGruppeBesoldung leave out
            // the step field.
            if (besoldungsOrdnung == null)
            {
                return lister;
            }

            string buchstabe;
            string stufe;
            BT_BeamtenFunktionen.SplitBesoldungsgruppe(besoldungsOrdnung, out buchstabe, out stufe);
            foreach (var value in BT_BeamtenFunktionen.GetErfahrungsstufen(tabelle, buchstabe, stufe))
            {
                lister.Add(new BT_AuswahlEintrag<string>(value, value));
            }
            return lister;
        }

        #endregion
    }
}
