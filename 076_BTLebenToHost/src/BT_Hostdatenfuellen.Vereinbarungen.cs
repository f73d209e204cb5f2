/*
 * Fills the host agreement, beneficiary, note and PIB segments of a life insurance application
 * from the object state the partial class holds: the application, main insurance, product, insured
 * person, intermediary and combination code. fuellenVereinbarungen first records benefit
 * deviations, then collects special keys into a four-slot array through
 * fuelleBesondereSchluesselArray, spilling any extra keys into a text field. The order of the
 * checks decides which keys win the four slots. The beneficiary texts are cut into 79-character
 * lines, and the note and PIB methods set fixed defaults that some product data can override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Antrag;
using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        /// <summary>
        /// Must run after the class fields (antrag, hauptversicherung, produkt, vermittler and the
        /// auslaender codes) are set, because it dereferences them without null checks. Keys are
        /// appended in a fixed order, so the first four conditions that match fill slots 1 to 4 and
        /// later keys go to Leerfeld.
        /// </summary>
        public void fuellenVereinbarungen(BT_Vereinbarungen vereinbarungen)
        {
            // Benefit deviations are only derived when an insured person exists, because
            // FuelleLeistungsabweichung40 reads versicherteperson without checking it for null.
            if (versicherteperson != null)
            {
                FuelleLeistungsabweichungen();
            }
            BT_Person hauptperson =
                antrag.GetPartner(hauptversicherung.MitversichertePerson) as BT_Person;
            // Holds the four special keys in the order they are found, and index counts how many
            // slots are taken.
            double[] besarr = new double[4];
            int index = 0;
            BT_Antragspruefung temp;
            int index1 = 0;
            // A numeric ConsumerKey is added to a base value, so "17" gives the key 45000017; a
            // non-numeric key adds nothing.
            bool test = int.TryParse(antrag.ConsumerKey, out index1);
            if (test)
            {
                fuelleBesondereSchluesselArray(besarr, ref index, 45000000 + index1, vereinbarungen);
            }
            // Takes the first fund portfolio that holds a guarantee fund, then the number of that
            // portfolio's first guarantee fund. A missing portfolio or a null number leaves index2
            // at 0.
            BT_FondsPortfolio fondsportfolio = hauptversicherung.FondsPortfolio.Find(
                f => f.FondsAnteil.Any(fa => fa.Garantiefonds == true));
            int index2 = 0;
            if (fondsportfolio != null)
            {
                index2 = fondsportfolio.FondsAnteil.Find(fa => fa.Garantiefonds == true).Fondsnummer ?? 0;
            }
            if (hauptversicherung.IstSgu())
            {
                // hatHandwerkerschutz is true only for combination code "S", which picks the other
                // of the two keys.
                if (hatHandwerkerschutz())
                {
                    fuelleBesondereSchluesselArray(besarr, ref index, 92810000, vereinbarungen);
                }
                else
                {
                    fuelleBesondereSchluesselArray(besarr, ref index, 92800000, vereinbarungen);
                }
            }
            if (hauptversicherung.UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
                fuelleBesondereSchluesselArray(besarr, ref index, 77000000, vereinbarungen);
            if (produkt.IstMischfinanzierteBav())
            {
                // The guarantee fund number is added to the base, so fund 345 gives 12000345, and
                // no guarantee fund gives 12000000.
                fuelleBesondereSchluesselArray(besarr, ref index, 12000000 + index2, vereinbarungen);
            }
            // Once a pupil or student key is written, this flag stops the later product and
            // funeral-cover branches from adding a second key of the same kind.
            bool schuelerSchluesselGesetzt = false;
            if ((versicherteperson != null) &&
                versicherteperson.IstSchuelerStudent() && !hauptversicherung.IstDaxRente())
            {
                if (hauptversicherung.IstSchuelerOderStudentBU(versicherteperson) ||
                    produkt.HatJuniorSchutzBriefOhneVersorger())
                {
                    // Basteleien für das Host
                    double d = 21240000;
                    if (hauptversicherung.IstBieneMaja())
                    {
                        if (mitKIZ())
                        {
                            if (HatKranken())
                            {
                                // With a junior protection letter without a provider the 205x
                                // values are used, otherwise the 925x values; the third digit pair
                                // reflects the KIZ code (F or Y) and the health cover.
                                d = produkt.HatJuniorSchutzBriefOhneVersorger() ? 20530000 : 92530000;
                            }
                            else
                            {
                                d = produkt.HatJuniorSchutzBriefOhneVersorger() ? 20510000 : 92510000;
                            }
                        }
                        else
                        {
                            if (HatKranken())
                            {
                                d = produkt.HatJuniorSchutzBriefOhneVersorger() ? 20520000 : 92520000;
                            }
                            else
                            {
                                d = produkt.HatJuniorSchutzBriefOhneVersorger() ? 20500000 : 92500000;
                            }
                        }
                    }
                    else
                    {
                        // Outside the BieneMaja product, only KIZ and health cover choose among
                        // the four 926x values.
                        if (mitKIZ())
                        {
                            d = HatKranken() ? 92630000 : 92610000;
                        }
                        else
                        {
                            d = HatKranken() ? 92620000 : 92600000;
                        }
                    }

                    fuelleBesondereSchluesselArray(besarr, ref index, d, vereinbarungen);
                    schuelerSchluesselGesetzt = true;
                }
            }
            // Also reached when the tariff code has "16" at positions 3 and 4. getTarif must
            // return at least four characters here, or Substring throws
            // ArgumentOutOfRangeException.
            if (!schuelerSchluesselGesetzt && (istTwinVest(hauptversicherung) || produkt.IstBieneMaja() ||
                getTarif(hauptversicherung.Bezeichnung, 1).Substring(2, 2) == "16"))
            {
                double d = 21240000;
                // For BieneMaja with a DAX pension, d starts at 92500000 and goes up by 10000 for
                // KIZ and by 20000 for health cover, so both together give 92530000.
                if (hauptversicherung.IstBieneMaja() && hauptversicherung.IstDaxRente())
                {
                    d = 92500000;
                    if (mitKIZ() && HatKranken())
                    {
                        d = 92530000;
                    }
                    else if (mitKIZ())
                    {
                        d = 92510000;
                    }
                    else if (HatKranken())
                    {
                        d = 92520000;
                    }
                }
                else
                {
                    if (hauptversicherung.IstBieneMaja())
                    {
                        if (mitKIZ())
                        {
                            d = HatKranken() ? 21530000 : 21510000;
                        }
                        else
                        {
                            d = HatKranken() ? 21520000 : 21500000;
                        }
                    }
                    else
                    {
                        if (mitKIZ())
                        {
                            d = HatKranken() ? 21630000 : 21610000;
                        }
                        else
                        {
                            d = HatKranken() ? 21620000 : 21600000;
                        }
                    }

                    // A junior protection letter without a provider lowers the key by one million,
                    // so 21620000 becomes 20620000.
                    if (hauptversicherung.IstJuniorSchutzBriefOhneVersorger())
                    {
                        if (d > 1000000)
                        {
                            d = d - 1000000;
                        }
                    }
                }

                // Adds the month and year in which the child reaches the transition age. This is
                // only done when the BieneMaja data, the transition age, the main person and the
                // start date are all present.
                if (produkt.BieneMajaDaten != null &&
                    produkt.BieneMajaDaten.UebergangsalterKind != null &&
                    hauptperson != null &&
                    produkt.Beginn_DateTime != null)
                {
                    DateTime dtEintritt = produkt.Beginn_DateTime.Value;

                    // For a transition age of 18 and an entry age of 3, the start date moves
                    // forward 15 years; a null entry age makes jahreBis null, and the date then
                    // stays unchanged.
                    int? jahreBis =
                        produkt.BieneMajaDaten.UebergangsalterKind -
                        BT_EintrittsalterHV.Eintrittsalter(produkt, hauptperson);

                    dtEintritt =
                        dtEintritt.AddYears(jahreBis ?? 0);

                    double dBan;
                    // The MMyy text drops its leading zero when parsed, so "0341" adds 341 and
                    // 21500000 becomes 21500341, filling the four low digits that the base keys
                    // leave at zero.
                    if (double.TryParse(dtEintritt.ToString("MMyy"), out dBan))
                    {
                        d = d + dBan;
                    }
                }

                fuelleBesondereSchluesselArray(besarr, ref index, d, vereinbarungen);
            }
            else if (!schuelerSchluesselGesetzt && hauptversicherung.IstNP())
            {
                // Only the funeral-cover and accident-cover cases write a key here; an NP main
                // insurance without either adds nothing.
                double d = 92100000;
                if (produkt.HatUnfallAbsicherung())
                {
                    d = mitBestatter() ? 92130000 : 92110000;
                    fuelleBesondereSchluesselArray(besarr, ref index, d, vereinbarungen);
                }
                else
                {
                    if (mitBestatter())
                    {
                        d = 92120000;
                        fuelleBesondereSchluesselArray(besarr, ref index, d, vereinbarungen);
                    }
                }
            }
            // A subsidy pension gets this key when paid by direct debit, or when its subsidy data
            // has AVWL set to true.
            if (hauptversicherung.IstZulagenRente() && (antrag.Zahlungsart == BT_ST_Zahlungsart.Bankeinzug_5 ||
                ((hauptversicherung is BT_ZulagenRente) &&
                  ((hauptversicherung as BT_ZulagenRente).ZulagenDaten != null) &&
                  ((hauptversicherung as BT_ZulagenRente).ZulagenDaten.AVWL == true))))
            {
                fuelleBesondereSchluesselArray(besarr, ref index, 70240026, vereinbarungen);
            }
            if (produkt.IstDirektversicherung() || produkt.IstNPK())
            {
                // A Zusageform of 0 maps to 13000002 and 1 to 13000001; any other value adds no
                // key. produkt.BAV must not be null for direct insurance or NPK products.
                if (produkt.BAV.Zusageform == BT_ST_Zusageform.Steuerliche_Foerderung_0)

                    fuelleBesondereSchluesselArray(besarr, ref index, 13000002, vereinbarungen);
                else if (produkt.BAV.Zusageform == BT_ST_Zusageform.Sonderausgabenabzug_1)
                    fuelleBesondereSchluesselArray(besarr, ref index, 13000001, vereinbarungen);
            }
            // § 10a EStG
            if (hauptversicherung.IstAvmG())
            {
                // Needs the NR flag together with either an NFV product or an NV main insurance.
                if ((produkt.IstNFV() && hauptversicherung.IstNR()) ||
                    (hauptversicherung.IstNV() && hauptversicherung.IstNR()))
                {
                    fuelleBesondereSchluesselArray(besarr, ref index, 94000001, vereinbarungen);
                }
            }
            if (BT_ZulagenantragHelper.HatAnbieterWechsel(antrag))
            {
                fuelleBesondereSchluesselArray(besarr, ref index, 94000100, vereinbarungen);
            }
            // The foreigner codes set elsewhere in the class are written as keys unchanged, and 0
            // means none.
            if (this.auslaenderVn != 0)
            {
                this.fuelleBesondereSchluesselArray(besarr, ref index, this.auslaenderVn, vereinbarungen);
            }
            if (this.auslaenderVp != 0)
            {
                this.fuelleBesondereSchluesselArray(besarr, ref index, this.auslaenderVp, vereinbarungen);
            }
            if (this.auslaenderMvp != 0)
            {
                this.fuelleBesondereSchluesselArray(besarr, ref index, this.auslaenderMvp, vereinbarungen);
            }
            // Only the first application check entry counts, and it adds a key only if questions
            // were asked at the point of sale, a result exists and at least one check was run.
            temp = antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            if (temp != null && temp.fragenAmPOS == true && temp.Pruefergebnis != null)
            {
                if (temp.AnzahlPruefungen > 0)
                {
                    fuelleBesondereSchluesselArray(besarr, ref index, 92900000, vereinbarungen);
                }
            }
            // The two keys exclude each other: a politically exposed person gets 70251000, and
            // otherwise any one of the three source-of-funds, purpose or reason fields being set
            // gives 70252000.
            if (antrag.PersonMitPEP == true)
            {
                fuelleBesondereSchluesselArray(besarr, ref index, 70251000, vereinbarungen);
            }
            else if (antrag.HerkunftVermoegenswerte != null ||
            antrag.ZweckDerVersicherung != null ||
            antrag.AbschlussGrund != null)
            {
                fuelleBesondereSchluesselArray(besarr, ref index, 70252000, vereinbarungen);
            }

            // Slots that no key filled stay at 0.0.
            vereinbarungen.Besonderheitenschluessel1 = besarr[0];
            vereinbarungen.Besonderheitenschluessel2 = besarr[1];
            vereinbarungen.Besonderheitenschluessel3 = besarr[2];
            vereinbarungen.Besonderheitenschluessel4 = besarr[3];

            // A temporary employee number from the branch data wins if it is non-empty and all
            // digits; otherwise the intermediary number is used if it is non-empty, else the field
            // is left as it was.
            if (vermittler.Niederlassungsdaten != null &&
                !string.IsNullOrEmpty(vermittler.Niederlassungsdaten.MitarbeiterNrTemp) &&
                (HatNurZiffern(vermittler.Niederlassungsdaten.MitarbeiterNrTemp)))
            {
                vereinbarungen.Fremde_Kennziffer = vermittler.Niederlassungsdaten.MitarbeiterNrTemp;
            }
            else if (!string.IsNullOrEmpty(vermittler.VermittlernummerVM))
            {
                vereinbarungen.Fremde_Kennziffer = vermittler.VermittlernummerVM;
            }

            // The exception key is only set for these products; for all others it keeps its
            // earlier value.
            if (istTwinVest(hauptversicherung) ||
                hauptversicherung.IstJuniorSchutzBriefOhneVersorger() ||
                hauptversicherung.IstJuniorSchutzBriefEinVersorger())
            {
                vereinbarungen.Ausnahmeschluessel = "00";
            }
        }

        /// <summary>
        /// Each step may register one deviation number on the shared manager, and the manager
        /// writes them all into the Vereinbarungen property in one call at the end.
        /// </summary>
        private void FuelleLeistungsabweichungen()
        {
            LeistungsabweichungManager manager = new LeistungsabweichungManager();
            this.FuelleLeistungsabweichung22(manager);
            FuelleLeistungsabweichung37(manager);
            FuelleLeistungsabweichung38(manager);
            this.FuelleLeistungsabweichung40(manager);
            manager.FuelleBtVereinbarung(this.Vereinbarungen);
        }

        private void FuelleLeistungsabweichung22(LeistungsabweichungManager leistungsabweichungManager)
        {
            if (this.IstN2x23TarifinKapitalLeben())
            {
                leistungsabweichungManager.AddLeistungsabweichung(22);
            }
        }

        private void FuelleLeistungsabweichung37(LeistungsabweichungManager leistungsabweichungManager )
        {
            if (HatTrixiBuZusatz())
            {
                leistungsabweichungManager.AddLeistungsabweichung(37);
            }
        }

        /// <summary>
        /// Registers deviation 38 only when the main insurance is a work-capacity insurance whose
        /// scale is set and equals Staffel2_2.
        /// </summary>
        private void FuelleLeistungsabweichung38(LeistungsabweichungManager leistungsabweichungManager)
        {
            if (this.hauptversicherung == null)
            {
                return;
            }

            BT_ArbeitskraftAbsicherung berufsUnfaehigkeitsAbsicherung = this.hauptversicherung as BT_ArbeitskraftAbsicherung;
            if (berufsUnfaehigkeitsAbsicherung == null)
            {
                return;
            }
            if (!berufsUnfaehigkeitsAbsicherung.Staffel.HasValue)
            {
                return;
            }
            if (berufsUnfaehigkeitsAbsicherung.Staffel == BT_ST_BUStaffel.Staffel2_2)
            {
                leistungsabweichungManager.AddLeistungsabweichung(38);
            }
        }

        private void FuelleLeistungsabweichung40(LeistungsabweichungManager leistungsabweichungManager)
        {
            if (this.versicherteperson.Berufstaetigkeit != null
                && this.versicherteperson.Berufstaetigkeit.Beruf != null)
            {
                // Matches two profession constants exactly and the rest by case-sensitive
                // substring, so "Tierarzt/ärztin" or "Rechtsanwalt/anwältin" match, but a text
                // starting with a capital "Arzt" would not match "arzt/ärztin".
                if (this.versicherteperson.Berufstaetigkeit.Beruf == BT_PersonBeruf.BerufSchueler
                    || this.versicherteperson.Berufstaetigkeit.Beruf ==
                    BT_PersonBeruf.BerufStudentSchuelerBu
                     || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("arzt/ärztin")
                    || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("Apotheker/in")
                    || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("anwältin")
                    || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("Richter/in")
                    || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("Wirtschaftsprüfer/in")
                    || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("Steuerberater/in")
                    || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("Gerichtsvollzieher/in")
                    || this.versicherteperson.Berufstaetigkeit.Beruf.Contains("notar/in")
                    )
                {
                    leistungsabweichungManager.AddLeistungsabweichung(40);
                }
            }
        }

        /// <summary>
        /// Checks the supplementary BU covers first and then the main insurance, and returns true
        /// on the first one with TrixiJN set to true. A null list from GetBUZen returns false
        /// before the main insurance is checked.
        /// </summary>
        private bool HatTrixiBuZusatz()
        {
            if (this.produkt == null) { return false; }
            List<BT_ArbeitskraftAbsicherung> buZen = this.produkt.GetBUZen();
            if (buZen == null) { return false; }
            if (buZen.Any(buz => buz.TrixiJN == true))
            {
                return true;
            }
            if (this.hauptversicherung == null) { return false; }
            BT_ArbeitskraftAbsicherung buzHauptVertrag = this.hauptversicherung as BT_ArbeitskraftAbsicherung;
            if (buzHauptVertrag != null && buzHauptVertrag.TrixiJN == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the value into the next free slot and advances the shared index. When all slots
        /// are taken, the value is appended to Leerfeld after the prefix "Besonderheitenschluessel:
        /// ", so a fifth key is kept as text rather than lost.
        /// </summary>
        public void fuelleBesondereSchluesselArray(double[] _besarr, ref int _index,
            double _wert, BT_Vereinbarungen _vereinbarungen)
        {
            if (_index < _besarr.Count())
            {
                _besarr[_index] = _wert;
                _index++;
            }
            else
            {
                _vereinbarungen.Leerfeld += @"Besonderheitenschluessel: " + _wert;
            }
        }


        /// <summary>
        /// True as soon as one product whose name contains "TA" holds a health tariff whose ID also
        /// contains "TA"; both checks are case-sensitive.
        /// </summary>
        public bool hatTA()
        {
            BT_Antrag antrag = gv as BT_Antrag;
            if (antrag != null)
            {
                foreach (BT_Verkaufsprodukt verkaufsprodukt in antrag.Verkaufsprodukt)
                {
                    foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt in verkaufsprodukt.Produkt)
                    {
                        if (!string.IsNullOrEmpty(produkt.Bezeichnung) && produkt.Bezeichnung.Contains("TA"))
                            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elemprod in produkt.Elementarprodukt)
                            {
                                if ((elemprod is SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif) && (elemprod as SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif).TarifID.Contains("TA"))
                                {
                                    return true;
                                }
                            }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for a null person or when gv is not an application; otherwise true if any
        /// life product reports RRaRdJn for that person.
        /// </summary>
        public bool hatRaRd(BT_Person person)
        {
            BT_Antrag antrag = gv as BT_Antrag;
            if (antrag != null && person != null)
            {
                foreach (BT_Produkt produkt in antrag.GetLebenProdukte())
                {
                    if (produkt.RRaRdJn(person))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The KIZ flag is derived only from the combination code, which must be exactly "F" or
        /// "Y".
        /// </summary>
        public bool mitKIZ()
        {
            return this.m_kombiproduktKennzeichen == "F" || this.m_kombiproduktKennzeichen == "Y";
        }

        /// <summary>
        /// Requires both an NFCR main insurance and "16" at positions 3 and 4 of its tariff code.
        /// </summary>
        private bool istTwinVest(BT_Elementarprodukt hv)
        {
            if (hv.IstNFCR())
            {
                if (getTarif(hv.Bezeichnung, 1).Substring(2, 2) == "16")
                    return true;
            }
            return false;
        }

        private bool hatHandwerkerschutz()
        {
            return m_kombiproduktKennzeichen == "S";
        }

        private bool mitBestatter()
        {
            return false;
        }

        /// <summary>
        /// Returns the bank details of the premium payer, or null when gv is not an application or
        /// there is no payer.
        /// </summary>
        private BT_Bankverbindung getBankverbindung()
        {
            BT_Antrag antrag = gv as BT_Antrag;
            if (antrag != null)            {
                BT_Partner bt_P=antrag.GetBeitragszahler();
                if (bt_P != null)                {
                    return bt_P.GetBankverbindung();
                }
            }
            return null;
        }

        /// <summary>
        /// Each text is written in up to three 79-character lines, and lines the text does not
        /// reach keep their earlier contents.
        /// </summary>
        public void fuellenBeguenstigungstexte(BT_Beguenstigungstexte beguenstigungstexte)
        {
            int index00 = 0;
            int index01 = 0;
            string temp;
            if (erlebensbezugsrecht != null)
            {
                temp = ErsetztSonderzeichen(
                        erlebensbezugsrecht.Individualabzug, 
                        sonderzeichenallgemein);
                if (temp != null && temp.Count() <= 237)
                {
                    for (; index00 < 3; index00++)
                    {
                        if (temp.Length > 79 * index00)
                        {
                            beguenstigungstexte.Beguenstigung_Erleben[index00] =
                                temp.Length > 79 * (index00 + 1) ? temp.Substring(79 * index00, 79) :
                                temp.Substring(79 * index00);
                        }
                    }
                }
            }

            // Funeral-cover products get no death beneficiary text here.
            if (todesbezugsrecht != null && !hauptversicherung.IstBestattungsvorsorge())
            {
                temp = ErsetztSonderzeichen(
                        todesbezugsrecht.Individualabzug,
                        sonderzeichenallgemein);
                // A basic pension always uses the fixed survivors text, whatever was entered.
                if (hauptversicherung.IstBasisRente())
                {
                    temp = "Hinterbliebene im Sinne von § 1 der Tarifbedingungen";
                }
                if (temp != null && hauptversicherung.IstJuniorSchutzBriefEinVersorger())
                {
                    beguenstigungstexte.Beguenstigung_Tod[0] = "Versicherter Versorger";
                    if (temp.Count() <= 79)
                    {
                        beguenstigungstexte.Beguenstigung_Tod[2] = temp;
                    }
                }
                else if (temp != null && temp.Count() <= 237)
                {
                    for (; index01 < 3; index01++)
                    {
                        if (temp.Length > 79 * index01)
                        {
                            beguenstigungstexte.Beguenstigung_Tod[index01] =
                                temp.Length > 79 * (index01 + 1) ? temp.Substring(79 * index01, 79) :
                        temp.Substring(79 * index01);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Text key 58 is always set, and the variable text is filled only when the first life
        /// product has a positive premium deposit.
        /// </summary>
        public void fuellenInformationen_Nota(BT_Informationen_Nota informationenNota)
        {
            informationenNota.Variabler_Textschluessel = 58;
            BT_Produkt lebensversicherung = antrag.GetLebenProdukte().FirstOrDefault();
            if (lebensversicherung != null && lebensversicherung.Beitragsdepot != null 
                    && lebensversicherung.Beitragsdepot.Wert > 0)
            {
                // The dot in the converted amount becomes a dash. If the conversion gives
                // "1234.50", the result is "1234-50", which is zero-padded to "001234-50" and then
                // given 15 leading spaces. Values longer than nine characters are not cut.
                String teilDepotwert = BT_DatenKonvertieren.doubleToString(
                    Convert.ToDouble(lebensversicherung.Beitragsdepot.Wert), "", "", 2, 1);
                teilDepotwert = teilDepotwert.Replace(".", "-");
                int length = teilDepotwert.Length;
                for (int i = 0; i < (9 - length); i++)
                {
                    teilDepotwert = "0" + teilDepotwert;
                }
                for (int i = 0; i < 15; i++)
                {
                    teilDepotwert = " " + teilDepotwert;
                }
                length = teilDepotwert.Length;
                informationenNota.Variabler_Text = teilDepotwert;
            }

            // All premium, back-payment and condition fields are set to zero on every call,
            // whatever the deposit branch did.
            informationenNota.Einloesebeitraege_Ueberschreiben_Plus = 0;
            informationenNota.Einloesebeitraege_Ueberschreiben_Minus = 0;
            informationenNota.Einloesebeitraege_Korrektur_Plus = 0;
            informationenNota.Einloesebeitraege_Korrektur_Minus = 0;

            informationenNota.Nachzahl_Ueberschreiben_Plus = 0;
            informationenNota.Nachzahl_Ueberschreiben_Minus = 0;
            informationenNota.Nachzahl_Korrektur_Plus = 0;
            informationenNota.Nachzahl_Korrektur_Minus = 0;

            informationenNota.Nachzahl_EP_Ueberschreiben_Plus = 0;
            informationenNota.Nachzahl_EP_Ueberschreiben_Minus = 0;
            informationenNota.Nachzahl_EP_Korrektur_Plus = 0;
            informationenNota.Nachzahl_EP_Korrektur_Minus = 0;

            informationenNota.Einloesebeitraege_Von = 0;
            informationenNota.Einloesebeitraege_Bis = 0;
            informationenNota.Ueberschuss_Konto = 0;
            informationenNota.Bedingung1 = 0;
            informationenNota.Bedingung2 = 0;
        }


        /// <summary>
        /// Sets a default class "000" and five empty tabs; only a pension main insurance replaces
        /// the class, with the converted value passed to setPrefix with width 3 and fill "0".
        /// </summary>
        public void fuellenPIB_Segment(BT_PIB_segment pibsegment)
        {
            pibsegment.Chanchen_Risiko_Klasse = "000";
            pibsegment.PIB_Tabs = new BT_PIB_segment.PIB_Tab[] {
                    new BT_PIB_segment.PIB_Tab(), new BT_PIB_segment.PIB_Tab(),
                    new BT_PIB_segment.PIB_Tab(), new BT_PIB_segment.PIB_Tab(),
                    new BT_PIB_segment.PIB_Tab()
                } ;

            BT_Rente rente = hauptversicherung as BT_Rente;
            if (rente != null)
            {
                pibsegment.Chanchen_Risiko_Klasse = setPrefix(
                    ConvertChanceRisikoKlasse(rente.ChanceRisikoKlasse), 3, "0");
            }
            // Every dot is removed from the date text returned for the product.
            pibsegment.PIB_Stand = BT_LebenBasis.LiefereDatumStandAltZertPib(produkt).Replace(".", "");
        }

    }
}
