/*
 * Supplies entry-field values and entry-field trees for a life-insurance application screen in
 * this partial class. Child-allowance lookups take a child person, send seven keys to its
 * tax-child record and all other keys to the generic person lookup.
 * GetErfassungsfelderVorabPruefung first runs the pre-inquiry fill step, holding back any
 * exception. It then builds fields from the first insured person's "Sonstige" question complex and
 * adds a consent checkbox, visibility conditions and hint fields. Any held-back exception is
 * appended as a warning heading. The constructors point the shared allgAntragOF helper at the same
 * business data that the base class receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        #region Kinderzulagen

        /// <summary>
        /// Untyped entry point for callers that only hold an object. It returns null for a missing
        /// field info. It also returns null when _kind is not a BT_Person, because the as-cast then
        /// yields null. Otherwise it delegates to the typed overload.
        /// </summary>
        public object GetWertKinderzulagenObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _kind)
        {
            if (_erfassungsfeldInfo == null)
                return null;

            BT_Person kind = _kind as BT_Person;
            if (kind != null)
            {
                return GetWertKinderzulagen(_erfassungsfeldInfo, kind);
            }
            return null;
        }

        /// <summary>
        /// Expects a non-null field info, which GetWertKinderzulagenObj checks before calling. The
        /// seven allowance keys are answered from the child's tax record. Every other key goes to
        /// BT_BasisOF.GetWertPerson with the child and no further context.
        /// </summary>
        public object GetWertKinderzulagen(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Person _kind)
        {
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "KindergeldanspruchszeitVon":
                case "KindergeldanspruchszeitBis":
                case "Kindergeldberechtigter":
                case "FamiliennamedesKindergeldberechtigters":
                case "VornamedesKindergeldberechtigters":
                case "zustaendigeFamilienkasse":
                case "Kindergeldnummer":
                    // The tax-child record is resolved for this child first and then queried with
                    // the same key.
                    return GetWertSteuerlichesKind(_erfassungsfeldInfo.Schluessel, GetSteuerlichesKind(_kind));
                default:
                    return BT_BasisOF.GetWertPerson(_erfassungsfeldInfo, _kind, null, null);
            }
        }

        /// <summary>
        /// Maps one allowance key to a value of the tax-child record, and unknown keys give null.
        /// _stkind is dereferenced for every listed key, so it must not be null here.
        /// </summary>
        public object GetWertSteuerlichesKind(string _efischluessel, BT_SteuerlichesKind _stkind)
        {
            switch (_efischluessel)
            {
                case "zustaendigeFamilienkasse":
                    return GetZustaendigeFamilienkasseName(_stkind);
                case "Kindergeldnummer":
                    return _stkind.Kindergeldnummer;
                case "KindergeldanspruchszeitVon":
                    return _stkind.KindergeldVon_DateTime;
                case "KindergeldanspruchszeitBis":
                    return _stkind.KindergeldBis_DateTime;
                case "Kindergeldberechtigter":
                    // Returns a code, not a name. For example, if the assigned person's PartnerID
                    // equals the policyholder's, the result is "Zulagenberechtigter". Any other
                    // assigned person gives "anderePerson", and no assigned person gives null.
                    BT_Person person = GetKindergeldbezugsrechtigter(_stkind);
                    if (person!= null)
                    {
                        // Matching is by PartnerID, not by object identity. GetKundeAusWeiterenTAA
                        // is checked for null before its PartnerID is read. When it returns null,
                        // only the policyholder can match.
                        if (person.PartnerID == TAA.Versicherungsnehmer.PartnerID 
                            || (TAA.GetKundeAusWeiterenTAA()!= null && person.PartnerID == TAA.GetKundeAusWeiterenTAA().PartnerID))
                        {
                            return "Zulagenberechtigter";
                        }
                        else
                        {
                            return "anderePerson";
                        }
                    }
                    else
                    {
                        return null;
                    }
                case "FamiliennamedesKindergeldberechtigters":
                    // Same lookup of the entitled person as above, but it returns that person's
                    // family name, or null when none is assigned.
                    BT_Person personFN = GetKindergeldbezugsrechtigter(_stkind);
                    if (personFN != null)
                    {
                        return personFN.Name;
                    }
                    else
                    {
                        return null;
                    }
                case "VornamedesKindergeldberechtigters":
                    // Same lookup again, but it returns the first name.
                    BT_Person vornamevornamedesKindergeldberechtigter = GetKindergeldbezugsrechtigter(_stkind);
                    if (vornamevornamedesKindergeldberechtigter != null)
                    {
                        return vornamevornamedesKindergeldberechtigter.Vorname;
                    }
                    else
                    {
                        return null;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// The office is stored only as a partner reference, so its name comes from the partner
        /// found in TAA by that PartnerID. The result is null when there is no reference or no
        /// partner is found.
        /// </summary>
        public string GetZustaendigeFamilienkasseName( BT_SteuerlichesKind _stkind)
        {
            if (_stkind.ZustaendigeFamilienkasse != null)
            {
                BT_Partner partner = TAA.GetPartner(_stkind.ZustaendigeFamilienkasse.PartnerID);
                if (partner != null)
                {
                    return partner.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the partner that Zuordnung points to. A partner that exists but is not a
        /// BT_Person also gives null, because of the as-cast.
        /// </summary>
        public BT_Person GetKindergeldbezugsrechtigter(BT_SteuerlichesKind _stkind)
        {
            if (_stkind.Zuordnung != null)
            {
                return TAA.GetPartner(_stkind.Zuordnung.PartnerID) as BT_Person;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Collects, in list order, every child whose Zuordnung.PartnerID equals _personID. Null
        /// allowance data gives an empty list. When a matched partner is not a BT_Person, the
        /// as-cast adds a null item, so callers may see null entries. _taa is used only when a
        /// child matches.
        /// </summary>
        public static List<BT_Person> GetZugeordneteKinder(BT_ZulagenDaten _zulagendaten, string _personID, BT_TAA _taa)
        {
            List<BT_Person> kinder = new List<BT_Person>();

            if (_zulagendaten != null)
            {
                foreach (BT_Kind kind in _zulagendaten.Kinder)
                {
                    if (kind.Zuordnung != null && _personID == kind.Zuordnung.PartnerID)
                    {
                        kinder.Add(_taa.GetPartner(kind.PartnerID) as BT_Person);
                    }
                }
            }
            return kinder;
        }

        #endregion
        /// <summary>
        /// Shared helper that turns question complexes into entry fields. The data-taking
        /// constructors set its Daten. The parameterless constructor leaves Daten as the helper's
        /// default.
        /// </summary>
        BT_BLAntragOF allgAntragOF = new BT_BLAntragOF();

        /// <summary>
        /// Returns the pre-check field tree. The list stays empty when no insured person exists.
        /// _inhaus switches off the consent checkbox and the group conditions, and it enables the
        /// capture hint.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetErfassungsfelderVorabPruefung(bool _formulare, bool _inhaus, bool _neuesProdukt)
        {
            List<BT_ErfassungsfeldInfo> erfVorabanfrage = new List<BT_ErfassungsfeldInfo>();
            bool hatRisikopruefung = false;
            // Umständliche Fehlerbehandlung, damit immer Hinweise angezeigt werden.
            Exception compassExc = null;
            // Both fill paths get the third argument false and the same flags. Either path may set
            // hatRisikopruefung through ref, which the in-house branch reads further down.
            try
            {
                if (CompassAufrufUeberWebservice)
                    FuelleVorabanfrageWS(_formulare, ref hatRisikopruefung,false, _inhaus, _neuesProdukt);
                else
                    FuelleVorabanfrage(_formulare, ref hatRisikopruefung,false, _inhaus, _neuesProdukt);

            }
            catch (Exception exc)
            {
                // The exception is only stored, so the question fields are still built. Its
                // message is shown as a warning heading at the end.
                compassExc = exc;
            }

            // Only the first insured person is processed. The warning heading is also added inside
            // this block, so without an insured person a stored exception produces no output.
            List<BT_Person> persons = GetVersichertePersonen();
            if (persons != null && persons.Count > 0 && persons[0] != null)
            { // wir arbeiten aktuell immer nur mit einer Person
                BT_Person person = persons[0];
                string gliederungspunkt = "VP1";

                // When the person has no risk check yet, an empty one is created. It is added to
                // ZusaetzlichePartnerdaten, so this call changes the person's data, and later
                // calls find that entry.
                BT_Risikopruefung risikopruefung = null;
                if (person.GetRisikopruefung() != null && person.GetRisikopruefung().Count > 0)
                    risikopruefung = person.GetRisikopruefung()[0];
                else
                {
                    risikopruefung = new BT_Risikopruefung();
                    person.ZusaetzlichePartnerdaten.Add(risikopruefung);

                }
                // Only the complex of kind Sonstige is used. If it is missing or has no elements,
                // no question fields are added.
                var fkomp = SucheFragenkomplex(risikopruefung.Fragenkomplex, BT_EnumFragenkomplexArtErweitert.Sonstige);

                {
                    bool mitKlammerString = false;
                    if (fkomp != null && fkomp.Element != null && fkomp.Element.Count > 0)
                    {
                        // vorabanfrageInfos[0] is treated as the root group. Every checkbox,
                        // condition and hint below is attached to it, so the helper must return at
                        // least one entry.
                        List<BT_ErfassungsfeldInfo> vorabanfrageInfos =
                            allgAntragOF.GetEfiAusFragekomplex(fkomp, gliederungspunkt,false, mitKlammerString, false, true);

                        if (!_inhaus)
                        {
                            // The consent checkbox goes in at index 0, so it appears above all
                            // question fields.
                            vorabanfrageInfos[0].KindInfos.Insert(0, GetErfassungsfelderBelehrung(true));

                            // Keys are collected after the insert but skip the checkbox itself.
                            // The condition below then covers every question field without hiding
                            // the control that releases them.
                            List<string> efisUnterBelehrung = new List<string>();
                            foreach (BT_ErfassungsfeldInfo erfi in vorabanfrageInfos[0].KindInfos)
                            {
                                if (erfi.Schluessel != "BelehrungAkzeptiert" )
                                {
                                    efisUnterBelehrung.Add(erfi.Schluessel);
                                }
                            }
                            // The condition is keyed on BelehrungAkzeptiert, uses the
                            // GleichNichtBefuellt comparison and targets all collected keys. It is
                            // built with AddUnsichtbarSetterNichtAufrufen.
                            BT_BedingungGenerator bedWschlBelehrung = BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufen("BelehrungAkzeptiert", BT_Vergleich.GleichNichtBefuellt, true, efisUnterBelehrung.ToArray());
                            vorabanfrageInfos[0].AddBedingung(bedWschlBelehrung);

                            // "!= true" treats null and false alike. Until consent is stored,
                            // every question field also gets the OhneWeitereEingaben flag.
                            if (Antrag.BelehrungAkzeptiert != true)
                            {
                                foreach (BT_ErfassungsfeldInfo erfi in vorabanfrageInfos[0].KindInfos)
                                {
                                    if (erfi.Schluessel != "BelehrungAkzeptiert" )
                                    {
                                        erfi.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                                    }
                                }
                            }
                        }

                        // The groups are found by substrings of their keys, and LastOrDefault
                        // makes the last match win. PAD1 matches "Gliederungspunkt" plus
                        // "Erkrankung". PAD2 matches "Gliederungspunkt" plus "Freizeitrisiko" or
                        // "Sport". LAN matches "Gliederungspunkt" plus "Land". A group that is not
                        // found is null and is skipped.
                        BT_ErfassungsfeldInfo COMFirmengruppePAD1 =
                            vorabanfrageInfos[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && k.Schluessel.Contains("Erkrankung"));
                        BT_ErfassungsfeldInfo COMFirmengruppePAD2 =
                            vorabanfrageInfos[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && (k.Schluessel.Contains("Freizeitrisiko") || k.Schluessel.Contains("Sport")));
                        BT_ErfassungsfeldInfo COMFirmengruppeLAN =
                            vorabanfrageInfos[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("Gliederungspunkt") && k.Schluessel.Contains("Land"));
                        BT_ErfassungsfeldInfo COMFirmengruppeButtonZeile =
                            vorabanfrageInfos[0].KindInfos.LastOrDefault(k => k.Schluessel.Contains("GruppeButtonZeileRisikopruefung"));

                        // Becomes true whenever any of the three groups has an empty first child.
                        // It decides whether the "finish entry" hints are added.
                        bool hinweisFuerLetztenParagraphen = false;
                        if (!_inhaus)
                        {
                            // The checks below all follow one pattern. When one group's first
                            // child is empty, each other group gets two conditions. Each condition
                            // pairs that other group's first child, compared with
                            // GleichNichtBefuellt, with the empty group's first child and then its
                            // last child, using the Unsichtbar flag. Paths are joined with a dot,
                            // so group "A" with first child "B" gives "A.B". Each group must have
                            // at least one child.
                            if (COMFirmengruppePAD2 != null && !COMFirmengruppePAD2.KindInfos[0].HatWert())
                            {
                                hinweisFuerLetztenParagraphen = true;
                                if (COMFirmengruppePAD1 != null)
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos[0].Schluessel, BT_Kennzeichen.Unsichtbar));
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos.Last().Schluessel, BT_Kennzeichen.Unsichtbar));
                                }
                                if (COMFirmengruppeLAN != null)
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos[0].Schluessel, BT_Kennzeichen.Unsichtbar));
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos.Last().Schluessel, BT_Kennzeichen.Unsichtbar));
                                }
                            }

                            // Same pattern with the land group as the empty group, paired with
                            // PAD1 and PAD2.
                            if (COMFirmengruppeLAN != null && !COMFirmengruppeLAN.KindInfos[0].HatWert())
                            {
                                hinweisFuerLetztenParagraphen = true;
                                if (COMFirmengruppePAD1 != null)
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos[0].Schluessel, BT_Kennzeichen.Unsichtbar));
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos.Last().Schluessel, BT_Kennzeichen.Unsichtbar));
                                }
                                if (COMFirmengruppePAD2 != null)
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos[0].Schluessel, BT_Kennzeichen.Unsichtbar));
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos.Last().Schluessel, BT_Kennzeichen.Unsichtbar));
                                }
                            }

                            // Same pattern with the illness group as the empty group, paired with
                            // LAN and PAD2.
                            if (COMFirmengruppePAD1 != null && !COMFirmengruppePAD1.KindInfos[0].HatWert())
                            {
                                hinweisFuerLetztenParagraphen = true;
                                if (COMFirmengruppeLAN != null)
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos[0].Schluessel, BT_Kennzeichen.Unsichtbar));
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos.Last().Schluessel, BT_Kennzeichen.Unsichtbar));
                                }
                                if (COMFirmengruppePAD2 != null)
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos[0].Schluessel, BT_Kennzeichen.Unsichtbar));
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.AddKennzeichen(COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, null,
                                        COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos.Last().Schluessel, BT_Kennzeichen.Unsichtbar));
                                }
                            }

                        }
                        if (hinweisFuerLetztenParagraphen)
                        {
                            // This repeats the checks that set the flag above, so within this
                            // method it holds whenever the flag is set.
                            if((COMFirmengruppePAD1 != null && !COMFirmengruppePAD1.KindInfos[0].HatWert())
                                || (COMFirmengruppePAD2 != null && !COMFirmengruppePAD2.KindInfos[0].HatWert())
                                || (COMFirmengruppeLAN != null && !COMFirmengruppeLAN.KindInfos[0].HatWert())
                                 )
                            {
                                // All three hints are added together, each marked
                                // OhneWeitereEingaben. The conditions below attach only to the
                                // hints whose group is actually empty.
                                BT_ErfassungsfeldInfo HinweisErkrankung = new BT_ErfassungsfeldInfo()
                                {
                                    Schluessel = "HinweisUebernehmenErkrankung",
                                    AnzeigeText = ""
                                };
                                BT_DMSchnittstelleErweiterungen.AddHinweis(HinweisErkrankung, "Bitte beenden Sie zunächst die Erfassung der Erkrankungsdaten. Bestätigen Sie hierzu Ihre Eingaben mit Übernehmen.");
                                HinweisErkrankung.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                                vorabanfrageInfos[0].Add(HinweisErkrankung);
                                BT_ErfassungsfeldInfo HinweisFreizeit = new BT_ErfassungsfeldInfo()
                                {
                                    Schluessel = "HinweisUebernehmenFreizeit",
                                    AnzeigeText = ""
                                };
                                BT_DMSchnittstelleErweiterungen.AddHinweis(HinweisFreizeit, "Bitte beenden Sie zunächst die Erfassung der Daten zum Freizeitrisiko. Bestätigen Sie hierzu Ihre Eingaben mit Übernehmen.");
                                HinweisFreizeit.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                                vorabanfrageInfos[0].Add(HinweisFreizeit);
                                BT_ErfassungsfeldInfo HinweisLand = new BT_ErfassungsfeldInfo()
                                {
                                    Schluessel = "HinweisUebernehmenLand",
                                    AnzeigeText = ""
                                };
                                BT_DMSchnittstelleErweiterungen.AddHinweis(HinweisLand, "Bitte beenden Sie zunächst die Erfassung der Daten zum Land. Bestätigen Sie hierzu Ihre Eingaben mit Übernehmen.");
                                HinweisLand.AddKennzeichen(BT_Kennzeichen.OhneWeitereEingaben);
                                vorabanfrageInfos[0].Add(HinweisLand);

                                // For each empty group, a DelUnsichtbar condition keyed on the
                                // group's first child is pointed at the matching hint. It passes a
                                // one-element array holding an empty string. PAD2 passes this as
                                // object[] where the other two use string[].
                                if (COMFirmengruppePAD1 != null && !COMFirmengruppePAD1.KindInfos[0].HatWert())
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.DelUnsichtbar(COMFirmengruppePAD1.Schluessel + "." + COMFirmengruppePAD1.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, new string[] { "" }, HinweisErkrankung.Schluessel));
                                }
                                if (COMFirmengruppePAD2 != null && !COMFirmengruppePAD2.KindInfos[0].HatWert())
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.DelUnsichtbar(COMFirmengruppePAD2.Schluessel + "." + COMFirmengruppePAD2.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, new object[] { "" }, HinweisFreizeit.Schluessel));
                                }
                                if (COMFirmengruppeLAN != null && !COMFirmengruppeLAN.KindInfos[0].HatWert())
                                {
                                    vorabanfrageInfos[0].AddBedingung(BT_BedingungFabrik.DelUnsichtbar(COMFirmengruppeLAN.Schluessel + "." + COMFirmengruppeLAN.KindInfos[0].Schluessel, BT_Vergleich.GleichNichtBefuellt, new string[] { "" }, HinweisLand.Schluessel));
                                }
                            }
                        }

                        // The single & evaluates both operands, which gives the same result here
                        // as &&. In-house with a risk check, the root's first child loses all its
                        // children, and a capture hint becomes their only entry.
                        if (hatRisikopruefung & _inhaus)
                        {
                            vorabanfrageInfos[0].KindInfos[0].KindInfos = new List<BT_ErfassungsfeldInfo>();
                            BT_ErfassungsfeldInfo HinweisErfassung = new BT_ErfassungsfeldInfo()
                            {
                                Schluessel = "HinweisErfassung",
                                AnzeigeText = ""
                            };
                            BT_DMSchnittstelleErweiterungen.AddHinweis(HinweisErfassung, "Bitte erfassen Sie zunächst die persönlichen Daten sowie mind. 1 Produkt ");
                            vorabanfrageInfos[0].KindInfos[0].KindInfos.Add(HinweisErfassung);
                        }

                        // The question tree is added to the result before any warning heading, so
                        // the warning always comes last.
                        erfVorabanfrage.AddRange(vorabanfrageInfos);
                    }
                }
                if (compassExc != null)
                {
                    // The heading uses the fixed key "CompassWarnung", and the exception's message
                    // is attached to it as a hint.
                    BT_ErfassungsfeldInfo ueberschrift = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("CompassWarnung", "Hinweis");
                    BT_DMSchnittstelleErweiterungen.AddHinweis(ueberschrift, compassExc.Message);
                    erfVorabanfrage.Add(ueberschrift);
                }
            }

            return erfVorabanfrage;
        }

        #region Belehrung

        /// <summary>
        /// Builds the consent checkbox. _vorabanfrage picks which resource text is shown, and a
        /// stored null counts as not accepted. UpdateNoetig is set on the field, and it spans the
        /// full width.
        /// </summary>
        public BT_ErfassungsfeldInfo GetErfassungsfelderBelehrung(bool _vorabanfrage)
        {
            BT_ErfassungsfeldInfo<bool?> erfbelehrung = BT_ErfassungsfeldFabrik.InfoBoolCheckBoxLabel("BelehrungAkzeptiert",
                _vorabanfrage ? SYRIVO.Net.BL.Basis.Properties.Resource.VorabanfrageBelehrungstext :
                SYRIVO.Net.BL.Basis.Properties.Resource.NormalerAntragBelehrungstext);

            erfbelehrung.Wert = Antrag.BelehrungAkzeptiert ?? false;

            erfbelehrung.UpdateNoetig = true;
            erfbelehrung.AddKennzeichen(BT_Kennzeichen.UeberDieGanzeBreite);

            // Only the normal application adds the missing-consent message, and it uses the
            // KeinFehler message kind. The pre-inquiry relies on the visibility condition set up
            // in GetErfassungsfelderVorabPruefung instead.
            if (Antrag.BelehrungAkzeptiert != true && !_vorabanfrage)
            {
                BT_DMSchnittstelleErweiterungen.AddMeldung(erfbelehrung, SYRIVO.Net.Global.BT_Singleton <BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    global::SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.KeinFehler, BT_ST_Meldung.BELEHRUNGKEINEZUSTIMMUNG,
                    "Ohne Zustimmung kann die Risikoprüfung nicht ausgeführt werden."));
            }

            return erfbelehrung;
        }
        #endregion


        /// <summary>
        /// The frame takes its workflow from the overridable GetWorkFlow. Its instructions start
        /// with an empty step list.
        /// </summary>
        public virtual RahmenKundenrechner GetRahmenKundenrechner()
        {
            return new RahmenKundenrechner()
            {
                Workflow = GetWorkFlow(),
                Anleitung = new SYRIVO.Net.BL.Basis.Anleitung()
                {
                    Arbeitsschritte = new List<string>()
                }
            };
        }
        /// <summary>
        /// Returns null here. Derived classes can override it to supply workflow steps.
        /// </summary>
        public virtual List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return null;
        }
        /// <summary>
        /// Does nothing here. Derived classes can override it to take in externally supplied data.
        /// </summary>
        public virtual void SetExterneDaten(string externeInformationenBase64codiert)
        {
        }

        /// <summary>
        /// Only resets voranfrageSendeButtonGedrueckt. The helper's Daten and lebenProdukt are not
        /// set by this constructor.
        /// </summary>
        public BT_BLAntragLebenOF()
        {
            voranfrageSendeButtonGedrueckt = false;
        }

        /// <summary>
        /// Hands the data to the base class and to the helper. lebenProdukt is filled only when the
        /// data is a BT_TAA, from its GetErstesLebenProdultVonTAA.
        /// </summary>
        public BT_BLAntragLebenOF(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            allgAntragOF.Daten = _daten;
            if (_daten as BT_TAA != null)
            {
                BT_TAA taa = _daten as BT_TAA;
                lebenProdukt = taa.GetErstesLebenProdultVonTAA();
            }
        }
        /// <summary>
        /// Same as the previous constructor, except that _aufrufCompassWS is also forwarded to the
        /// base class.
        /// </summary>
        public BT_BLAntragLebenOF(BT_Geschaeftsvorgang _daten, bool _aufrufCompassWS)
            : base(_daten, _aufrufCompassWS)
        {
            allgAntragOF.Daten = _daten;
            if (_daten as BT_TAA != null)
            {
                BT_TAA taa = _daten as BT_TAA;
                lebenProdukt = taa.GetErstesLebenProdultVonTAA();
            }
        }
    }
}
