/*
 * Copies entered field values for housing, ownership and hobbies into the analysis model, and
 * pairs a customer's or partner's chosen tax class with a class for the other person.
 * SetWertEfiBesitzSonstiges walks the child fields of one expander and switches on each key.
 * Depending on the key, it writes either into the shared AnalyseDaten (Eigentum, Freizeit) or into
 * the Analyse object (housing situation, planned new build, rented properties). Yes/no fields that
 * were updated to an explicit "no" mark their dependent child or sibling fields through
 * SetKindInfoSetterNichtAufrufen or SetGeschwisterInfoSetterNichtAufrufen. GetTabErfassungsfeld
 * builds the field tree for a tab key, and GetWertPersonObj narrows an untyped person argument
 * before delegating to GetWertPerson.
 */
using System;
using System.Linq;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    /// Basisklasse für die Analyse beim Makler
    /// </summary>
    public partial class BT_AnalyseOF : SYRIVO.Net.BL.Versorgungsanalyse.BT_Versorgungsanalyse, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung, SYRIVO.Net.BL.Basis.IBT_Druck
    {
        #region SetEfi... die das Handling zum Löschen und Hinzufügen von Unter-Erfassungsfeldern beinhalten
        #region Besitz

        /// <summary>
        /// Handles every child of the given expander in list order; keys not matched by a case or
        /// by the "BesitzImmobilieTyp" prefix are ignored.
        /// </summary>
        protected void SetWertEfiBesitzSonstiges(BT_ErfassungsfeldInfo efiExpander)
        {
            // A null expander, or one whose IstSetterNichtAufrufen is true, returns without
            // writing anything; the yes/no cases below set markers of this kind on other fields.
            if (efiExpander == null || efiExpander.IstSetterNichtAufrufen())
                return;

            // Most cases use these locals, but the hobby text cases and part of the
            // rented-property branch read the AnalyseDaten and Analyse properties again directly.
            var analyseDaten = AnalyseDaten;
            var analyse = Analyse;
            foreach (var erfassungsfeldInfo in efiExpander.KindInfos)
            {
                string schluessel = erfassungsfeldInfo.Schluessel;

                switch (schluessel)
                {
                    case BT_AnalyseEfiSchluessel.WohnenMieteEigentum: // Enum : Kind
                        // The enum-valued fields are passed on as text, and the static Fuelle
                        // helpers turn that text into model values on the analysis.
                        BT_MieteEigentumInfo.FuelleBipro(erfassungsfeldInfo.WertText(), analyse);

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenTyp:   // Enum : Kind
                        BT_ImmoblienTypInfo.FuelleWohnsituation(erfassungsfeldInfo.WertText(), analyse);

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenGebaeudeWertTyp:  // Enum : Kind
                        BT_GebaeudeWertInfo.FuelleBipro(erfassungsfeldInfo.WertText(), analyse);

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenFlaeche:   // Kind
                        var wohnsituationWohnflaeche = erfassungsfeldInfo.WertZahl();
                        // GetWohnsituation gets true only for a positive area; for example 120
                        // passes true, while 0 or a negative value passes false. A null result
                        // skips the write.
                        var wohnsitutationWohnflaecheAktuell = GetWohnsituation(wohnsituationWohnflaeche > 0);
                        if (wohnsitutationWohnflaecheAktuell != null)
                            wohnsitutationWohnflaecheAktuell.Wohnflaeche = wohnsituationWohnflaeche;

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenOeltankJN: // Kind
                        var wohnsituationOeltankVorhanden = erfassungsfeldInfo.WertBool();
                        // HasValue passes true for any answer, yes or no, and false only when the
                        // field is empty.
                        var wohnsitutationOeltankVorhandenAktuell = GetWohnsituation(wohnsituationOeltankVorhanden.HasValue);
                        if (wohnsitutationOeltankVorhandenAktuell != null)
                            wohnsitutationOeltankVorhandenAktuell.OeltankVorhanden = wohnsituationOeltankVorhanden;

                        // Only an explicit false counts here, not an empty answer, and only on an
                        // updated field does it mark the litre child.
                        if (wohnsituationOeltankVorhanden == false && erfassungsfeldInfo.IstAktualisiert())
                            erfassungsfeldInfo.SetKindInfoSetterNichtAufrufen(BT_AnalyseEfiSchluessel.WohnenOeltankLiter);

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenOeltankLiter:   // Kind
                        var wohnsituationOeltankLiter = erfassungsfeldInfo.WertZahl();
                        var wohnsitutationOeltankLiterAktuell = GetWohnsituation(wohnsituationOeltankLiter > 0);
                        if (wohnsitutationOeltankLiterAktuell != null)
                            wohnsitutationOeltankLiterAktuell.FassungsvermoegenOeltank = wohnsituationOeltankLiter;

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenNeubauGeplantJN: // Kind
                        bool? geplanterNeubauVorhanden = erfassungsfeldInfo.WertBool();
                        // Unlike the housing cases, the nullable answer goes straight to
                        // SetGeplanterNeubau, null included.
                        analyse.SetGeplanterNeubau(geplanterNeubauVorhanden);
                        if (geplanterNeubauVorhanden == false && erfassungsfeldInfo.IstAktualisiert())
                        {
                            // A "no" on the planned new build marks both dependent children, the
                            // year and the sum.
                            erfassungsfeldInfo.SetKindInfoSetterNichtAufrufen(BT_AnalyseEfiSchluessel.WohnenNeubauGeplantJahr);
                            erfassungsfeldInfo.SetKindInfoSetterNichtAufrufen(BT_AnalyseEfiSchluessel.WohnenNeubauGeplantSumme);
                        }

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenNeubauGeplantJahr:  // Kind
                        var neubauJahr = erfassungsfeldInfo.WertZahl();
                        // Same pattern as the housing fields: the year 2030 passes true, while 0
                        // passes false, and a null result writes nothing.
                        var neubauJahrAktuell = analyse.GetGeplanterNeubau(neubauJahr > 0);
                        if (neubauJahrAktuell != null)
                            neubauJahrAktuell.Baujahr = neubauJahr;

                        break;
                    case BT_AnalyseEfiSchluessel.WohnenNeubauGeplantSumme:  // Kind
                        // The build sum is read as a decimal, unlike the year and the areas, which
                        // are read with WertZahl.
                        var neubauSumme = erfassungsfeldInfo.WertDezimal();
                        var neubauSummeAktuell = analyse.GetGeplanterNeubau(neubauSumme > 0);
                        if (neubauSummeAktuell != null)
                            neubauSummeAktuell.Bausumme = neubauSumme;

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzImmobilieJN: // Kind
                        var vermieteteImmobilienVorhanden = erfassungsfeldInfo.WertBool();
                        analyse.SetVermieteteImmobilie(vermieteteImmobilienVorhanden);
                        if (erfassungsfeldInfo.IstAktualisiert() && vermieteteImmobilienVorhanden == false)
                        {
                            // The property-type fields are siblings in the same expander, not
                            // children, so the sibling variant is used; those siblings are handled
                            // in the default branch.
                            erfassungsfeldInfo.SetGeschwisterInfoSetterNichtAufrufen(BT_AnalyseEfiSchluessel.BesitzImmobilieTyp);
                        }

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzAutoJN: // Kind
                        var eigentumAuto = erfassungsfeldInfo.WertBool();
                        // BT_Eigentum is created only for a non-null answer. With no Eigentum and
                        // an empty answer the case breaks without writing; with an existing
                        // Eigentum an empty answer resets the flag to null.
                        if (analyseDaten.Eigentum == null && eigentumAuto != null)
                            analyseDaten.Eigentum = new BT_Eigentum();
                        if (analyseDaten.Eigentum == null)
                            break;

                        analyseDaten.Eigentum.KfzVorhanden = eigentumAuto;

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzOldtimerJN: // Kind
                        var eigentumOldtimer = erfassungsfeldInfo.WertBool();
                        // Same rule as the car case, with the two conditions in the other order.
                        if (eigentumOldtimer != null && analyseDaten.Eigentum == null)
                            analyseDaten.Eigentum = new BT_Eigentum();
                        if (analyseDaten.Eigentum == null)
                            break;

                        analyseDaten.Eigentum.OldtimerVorhanden = eigentumOldtimer;

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzMotorradJN: // Kind
                        var eigentumMotorrad = erfassungsfeldInfo.WertBool();
                        if (analyseDaten.Eigentum == null && eigentumMotorrad != null)
                            analyseDaten.Eigentum = new BT_Eigentum();
                        if (analyseDaten.Eigentum == null)
                            break;

                        analyseDaten.Eigentum.MotorradVorhanden = eigentumMotorrad;

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzMopedJN: // Kind
                        var eigentumMoped = erfassungsfeldInfo.WertBool();
                        if (analyseDaten.Eigentum == null && eigentumMoped != null)
                            analyseDaten.Eigentum = new BT_Eigentum();
                        if (analyseDaten.Eigentum == null)
                            break;

                        analyseDaten.Eigentum.MopedVorhanden = eigentumMoped;

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzPferdJN: // Kind
                        var eigentumPferd = erfassungsfeldInfo.WertBool();
                        if (analyseDaten.Eigentum == null && eigentumPferd != null)
                            analyseDaten.Eigentum = new BT_Eigentum();
                        if (analyseDaten.Eigentum == null)
                            break;

                        analyseDaten.Eigentum.PferdeVorhanden = eigentumPferd;

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzHundJN: // Kind
                        var eigentumHund = erfassungsfeldInfo.WertBool();
                        if (analyseDaten.Eigentum == null && eigentumHund != null)
                            analyseDaten.Eigentum = new BT_Eigentum();
                        if (analyseDaten.Eigentum == null)
                            break;

                        analyseDaten.Eigentum.HundeVorhanden = eigentumHund;

                        break;
                    case BT_AnalyseEfiSchluessel.BesitzSportbootJN: // Kind
                        // A single answer sets both the sailing boat flag and the motor boat flag.
                        var eigentumSaegelMotorboot = erfassungsfeldInfo.WertBool();
                        if (analyseDaten.Eigentum == null && eigentumSaegelMotorboot != null)
                            analyseDaten.Eigentum = new BT_Eigentum();
                        if (analyseDaten.Eigentum == null)
                            break;

                        analyseDaten.Eigentum.SegelbooteVorhanden = eigentumSaegelMotorboot;
                        analyseDaten.Eigentum.MotorbooteVorhanden = eigentumSaegelMotorboot;

                        break;
                    case BT_AnalyseEfiSchluessel.HobbyJagdJN: // Kind
                        var freizeitJagd = erfassungsfeldInfo.WertBool();
                        // Freizeit follows the same create-only-on-non-null rule as Eigentum.
                        if (analyseDaten.Freizeit == null && freizeitJagd != null)
                            analyseDaten.Freizeit = new BT_Freizeit();
                        if (analyseDaten.Freizeit == null)
                            break;

                        analyseDaten.Freizeit.Jagd = freizeitJagd;

                        break;
                    case BT_AnalyseEfiSchluessel.HobbySonstigesJN: // Kind
                        var freizeitSonstiges = erfassungsfeldInfo.WertBool();
                        // Here Freizeit is created only for true, so a "no" alone never creates
                        // it.
                        if (analyseDaten.Freizeit == null && freizeitSonstiges == true)
                            analyseDaten.Freizeit = new BT_Freizeit();

                        if (analyseDaten.Freizeit != null)
                        {
                            // For true with no hobby yet, one empty BT_Hobby is added; for false,
                            // all hobbies are cleared; for true with entries present, or for null,
                            // the list stays as it is.
                            if (freizeitSonstiges == true && analyseDaten.Freizeit.Hobby.Any() == false)
                                analyseDaten.Freizeit.Hobby.Add(new BT_Hobby());
                            else if (freizeitSonstiges == false && analyseDaten.Freizeit.Hobby.Any())
                                analyseDaten.Freizeit.Hobby.Clear();
                        }

                        // The free-text hobby field is a sibling of this yes/no field, so it is
                        // marked through the sibling variant.
                        if (erfassungsfeldInfo.IstAktualisiert() && freizeitSonstiges == false)
                        {
                            erfassungsfeldInfo.SetGeschwisterInfoSetterNichtAufrufen(BT_AnalyseEfiSchluessel.HobbySonstigesText);
                        }

                        break;
                    case BT_AnalyseEfiSchluessel.HobbySonstigesText: // Kind
                        // The second argument of SetHobbyText selects the target: false for the
                        // customer's own hobby text and true for the partner's.
                        AnalyseDaten.SetHobbyText(erfassungsfeldInfo.WertText(), false);

                        break;
                    case BT_AnalyseEfiSchluessel.HobbyDesPartners: // Kind
                        AnalyseDaten.SetHobbyText(erfassungsfeldInfo.WertText(), true);

                        break;
                    default:
                        // Keys with this prefix carry a position, and GetSchluesselIndex extracts
                        // it relative to the base key BesitzImmobilieTyp.
                        if (erfassungsfeldInfo.Schluessel.StartsWith("BesitzImmobilieTyp"))
                        {
                            int vermieteterImmobilienIndex = GetSchluesselIndex(erfassungsfeldInfo, BT_AnalyseEfiSchluessel.BesitzImmobilieTyp);

                            var vermieteteImmobilien = analyse.GetVermieteteImmobilien();
                            // At most one property is appended per call, so ElementAt needs the
                            // index to be no larger than the previous count. For example, with
                            // count 2, index 2 appends a third property and selects it. This
                            // branch expects analyseDaten.Eigentum to already exist.
                            if (vermieteterImmobilienIndex >= vermieteteImmobilien.Count)
                            {
                                var neuerVermieteteImmobilien = new BT_Immobilie();
                                // The new GUID string is the GegenstandID shared by the Gegenstand
                                // entry and the BT_VermieteteImmobilie link, which tie the two
                                // together.
                                neuerVermieteteImmobilien.GegenstandID = System.Guid.NewGuid().ToString();
                                analyse.Gegenstand.Add(neuerVermieteteImmobilien);
                                analyseDaten.Eigentum.VermieteteImmobilie.Add(new BT_VermieteteImmobilie { GegenstandID = neuerVermieteteImmobilien.GegenstandID });
                                // The list is read again so that it includes the property just
                                // added.
                                vermieteteImmobilien = Analyse.GetVermieteteImmobilien();
                            }
                            var vermieteteImmobilieAktuell = vermieteteImmobilien.ElementAt(vermieteterImmobilienIndex);
                            BT_ImmoblienTypInfo.FuelleVermieteteImmoblie(erfassungsfeldInfo.WertText(), Analyse, vermieteteImmobilieAktuell);
                        }
                        break;
                }
            }
        }
        #endregion Besitz

        #region SteuerklasseBestimmen
        /// <summary>
        /// For II, IV and III, the chosen class goes to the person the field belongs to, and the
        /// other person gets the paired class: II with IV, IV with II, III with V. Any other class,
        /// or text that Create cannot read, goes only through FuelleBipro for the given person, and
        /// the other person is left unchanged.
        /// </summary>
        private void SetzeSteuerklassenKundeUndPartner(BT_ErfassungsfeldInfo efiAttribut, BT_Person person)
        {
            var info = SYRIVO.Net.BL.SteuerRechner.BT_SteuerklasseInfo.Create(efiAttribut.WertText());
            if (info != null && info.Steuerklasse == BT_ST_Lohnsteuerklasse.II)
            {
                // When the field belongs to the customer, the partner is updated only if
                // EhegatteBzwLebenspartner exists.
                if (person == Kunde)
                {
                    KundeAlsPerson.SetSteuerklasse(info.Steuerklasse);
                    if (EhegatteBzwLebenspartner != null)
                        EhegatteBzwLebenspartner.SetSteuerklasse(BT_ST_Lohnsteuerklasse.IV);
                }
                else
                {
                    // Any person other than Kunde is treated as the partner; the customer always
                    // receives the paired class in this branch.
                    if (EhegatteBzwLebenspartner != null)
                        EhegatteBzwLebenspartner.SetSteuerklasse(info.Steuerklasse);
                    KundeAlsPerson.SetSteuerklasse(BT_ST_Lohnsteuerklasse.IV);
                }
            }
            else if (info != null && info.Steuerklasse == BT_ST_Lohnsteuerklasse.IV)
            {
                if (person == Kunde)
                {
                    // Example: the customer chooses IV, so the customer gets IV and an existing
                    // partner gets II.
                    KundeAlsPerson.SetSteuerklasse(info.Steuerklasse);
                    if (EhegatteBzwLebenspartner != null)
                        EhegatteBzwLebenspartner.SetSteuerklasse(BT_ST_Lohnsteuerklasse.II);
                }
                else
                {
                    if (EhegatteBzwLebenspartner != null)
                        EhegatteBzwLebenspartner.SetSteuerklasse(info.Steuerklasse);
                    KundeAlsPerson.SetSteuerklasse(BT_ST_Lohnsteuerklasse.II);
                }
            }
            else if (info != null && info.Steuerklasse == BT_ST_Lohnsteuerklasse.III)
            {
                // Class III for one person gives class V to the other.
                if (person == Kunde)
                {
                    // Example: the customer chooses III, so the customer gets III and an existing
                    // partner gets V.
                    KundeAlsPerson.SetSteuerklasse(info.Steuerklasse);
                    if (EhegatteBzwLebenspartner != null)
                        EhegatteBzwLebenspartner.SetSteuerklasse(BT_ST_Lohnsteuerklasse.V);
                }
                else
                {
                    if (EhegatteBzwLebenspartner != null)
                        EhegatteBzwLebenspartner.SetSteuerklasse(info.Steuerklasse);
                    KundeAlsPerson.SetSteuerklasse(BT_ST_Lohnsteuerklasse.V);
                }
            }
            else
                SYRIVO.Net.BL.SteuerRechner.BT_SteuerklasseInfo.FuelleBipro(efiAttribut.WertText(), person);
        }
        #endregion SteuerklasseBestimmen
        #endregion SetEfi... die das Handling zum Löschen und Hinzufügen von Unter-Erfassungsfeldern beinhalten

        #region Schlüssel überschreibbare Methoden

        /// <summary>
        /// Virtual so that subclasses can change the tab set; unknown tab keys get the placeholder
        /// field with the key "LeeresEfi" and its display text.
        /// </summary>
        public virtual BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
            var ret = new BT_ErfassungsfeldInfo() { Schluessel = "LeeresEfi", AnzeigeText = "Analyse wird abgeschalten" };

            switch (tabSchluessel)
            {
                case BT_AnalyseEfiSchluessel.TabEinwilligungen:
                    // Each tab key calls its own builder, and some of them receive the pruefen
                    // flag.
                    ret = AddEfisEinwilligungen();
                    break;
                case BT_AnalyseEfiSchluessel.TabBeratung:
                    // The advice tab gets only a bare field with its key, and no children are
                    // added here.
                    ret = new BT_ErfassungsfeldInfo(BT_AnalyseEfiSchluessel.TabBeratung);
                    break;
                case BT_AnalyseEfiSchluessel.TabPersoenlicheDaten:
                    ret = AddEfisPersoenlicheDaten(pruefen);
                    // Only the personal data tab gets the DelayMoeglichNichtAendernStatus marker.
                    ret.AddKennzeichen(BT_Kennzeichen.DelayMoeglichNichtAendernStatus);
                    break;
                case BT_AnalyseEfiSchluessel.TabEinnahmenAusgaben:
                    ret = AddEfisEinnahmenAusgaben(pruefen);
                    break;
                case BT_AnalyseEfiSchluessel.TabGesetzlicheRente:
                    ret = AddEfisGesetzlicheRenten();
                    break;
                case BT_AnalyseEfiSchluessel.TabRundumSchutzMobil:
                    ret = AddEfisRundumSchutzMobil(pruefen);
                    break;
                case BT_AnalyseEfiSchluessel.TabSchutzHabUndGut:
                    ret = AddEfisSchutzHabUndGut(pruefen);
                    break;
                case BT_AnalyseEfiSchluessel.TabGesundheit:
                    // The TabGesundheit key is built by AddEfisZukunft.
                    ret = AddEfisZukunft(pruefen);
                    break;
                case BT_AnalyseEfiSchluessel.TabExistenzsicherheit:
                    ret = AddEfisExistenzsicherheit(pruefen);
                    break;
                case BT_AnalyseEfiSchluessel.Abschluss:
                    ret = AddEfisAbschluss();
                    break;
            }

            return ret;
        }
        #endregion Schlüssel

        /// <summary>
        /// Lets callers pass the person as an object; null passes through as a null person to
        /// GetWertPerson.
        /// </summary>
        protected object GetWertPersonObj(BT_ErfassungsfeldInfo erfassungsfeldInfo, object personObj)
        {
            var person = personObj as BT_Person;
            // A non-null object that is not a BT_Person gets an error message from the factory
            // singleton, is logged under the Analyse area, and then throws the exception.
            if (personObj != null && person == null)
                { var ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertPerson benötigt BT_Person"), null); Log4BT.Fehler(BT_LogBereich.Analyse, ex, "getWertPerson benötigt BT_Person"); throw ex; }
            return GetWertPerson(erfassungsfeldInfo, person);
        }
    }
}
