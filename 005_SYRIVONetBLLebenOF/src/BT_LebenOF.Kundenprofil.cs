/*
 * Builds the "Kundenprofil" tab for the life-insurance interface as a tree of input field
 * descriptors that form a risk-class finder questionnaire. GetKundenProfilReiterEfi is the entry
 * point. It calls GetKundenprofilErfassungsfelder, which calls GetGruppeRisikoklassenFinder, which
 * assembles a hint text, the question groups from the seven question catalogs and a button row in
 * that order. Every answer field is bound to the policyholder through GetWertKundenprofilObj and
 * SetWertKundenprofilObj; the getter finds the field's key by searching the catalogs in turn.
 * Radio groups get a derived value through BestueckeWertFuerPflichtfeldpruefung after their
 * options are attached. GetRisikoklasseAnhandSchluessel separately maps five selection keys to
 * risk-class values.
 */
namespace SYRIVO.Net.BL.LebenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using SYRIVO.Net.BL.Antrag;
    using SYRIVO.Net.BL.AntragLeben;
    using SYRIVO.Net.BL.AntragLebenOF;
    using SYRIVO.Net.BL.AntragOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Oberflächensteuerung Leben
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Generator für Edi
        /// </summary>
        /// <param name="_pruefen">pruefen</param>
        /// <returns>Editfeld</returns>
        protected BT_ErfassungsfeldInfo GetGruppeRisikoklassenFinder(bool _pruefen)
        {
            // The outer group collects all subgroups in display order: hint, knowledge, guarantee
            // level, financial situation, investment duration, surplus participation, then the
            // button row.
            BT_ErfassungsfeldInfo ret = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeRisikoklassenFinder", "RisikoklassenFinder");

            // The policyholder is read once and passed to every subgroup, so all answer fields
            // bind to the same person; if it is null, GetWertKundenprofil returns null for each
            // bound field.
            BT_Person vnp = VersicherungsNehmerAlsPerson;
            // The hint group takes no person because it holds only static text.
            BT_ErfassungsfeldInfo hinweisinfo = this.GetGruppeHinweisExpander(_pruefen);
            ret.Add(hinweisinfo);
            BT_ErfassungsfeldInfo kenntnisseinfo = this.GetGruppeKenntnisse(vnp, _pruefen);
            ret.Add(kenntnisseinfo);
            BT_ErfassungsfeldInfo garantiehoeheinfo = this.GetGruppeGarantiehoehe(vnp, _pruefen);
            ret.Add(garantiehoeheinfo);
            BT_ErfassungsfeldInfo finanzielleVerhaeltnisseinfo = this.GetGruppeFinanzielleVerhaeltnisse(vnp, _pruefen);
            ret.Add(finanzielleVerhaeltnisseinfo);
            BT_ErfassungsfeldInfo geplanteAnlagedauerinfo = this.GetGruppeGeplanteAnlagedauer(vnp, _pruefen);
            ret.Add(geplanteAnlagedauerinfo);
            BT_ErfassungsfeldInfo ueberschussbeteilingunginfo = this.GetGruppeUeberschussbeteiligungFuerRisikoklassenFinder(vnp, _pruefen);
            ret.Add(ueberschussbeteilingunginfo);
            // The button row is attached last, below all question groups; a null row is skipped.
            BT_ErfassungsfeldInfo risikoklassebutton = this.GetButtonZeileRisikoklasseErmitteln();
            if (risikoklassebutton != null)
            {
                ret.Add(risikoklassebutton);
            }

            return ret;
        }

        /// <summary>
        /// Generiert die Hinweisinformation als Expander
        /// </summary>
        /// <param name="_pruefen">pruefen</param>
        /// <returns>Rückgabeercfassungsfeld</returns>
        protected BT_ErfassungsfeldInfo GetGruppeHinweisExpander(bool _pruefen)
        {
            // The group's key and caption come first; the explanatory text below is then added as
            // a heading child of this group.
            BT_ErfassungsfeldInfo ret = BT_ErfassungsfeldFabrik.InfoOberpunkt("Anlegermentalitaet", "5 Risikoklassen in der Rentenversicherung");
            // Lines are joined with Environment.NewLine, with a blank line before the closing
            // sentence.
            string ueberschrift = "Die MUSTERVERSICHERUNG bietet eine große Auswahl von Rentenversicherungsprodukten mit unterschiedlichen Chancen und Risiken an." + Environment.NewLine
                + "Aus diesem Grund teilen wir unsere Produkte wie in der rechts stehenden Graphik in 5 Risikoklassen ein - von konservativ bis risikofreudig." + Environment.NewLine + Environment.NewLine
                + "Mit wenigen Fragen werden hier Ihre Risikoklasse und Produktlösung ermittelt.";
            BT_ErfassungsfeldFabrik.InfoUeberschriftGruppe("RisikoklassenHinweisUeberschrift", ueberschrift).AddTo(ret);
            return ret;
        }

        /// <summary>
        /// Gruppe Kenntnisse erstellen.
        /// </summary>
        /// <param name="_person">Person.</param>
        /// <param name="_pruefen">pruefen.</param>
        /// <returns>BT_ErfassungsfeldInfo zu Kenntnisse</returns>
        protected BT_ErfassungsfeldInfo GetGruppeKenntnisse(BT_Person _person, bool _pruefen)
        {
            BT_ErfassungsfeldInfo ret = BT_ErfassungsfeldFabrik.InfoOberpunkt("Kenntnisse", "Kenntnisse");
            // A bold heading for the first catalog is added before its questions, so it appears
            // above them.
            BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(BT_ErsteFrageInfo.GliederungspunktTechnischeID, BT_ErsteFrageInfo.Ueberschrift).AddTo(ret);

            foreach (BT_ErsteFrageInfo e in BT_ErsteFrageInfo.Alle())
            {
                // Each question of the first catalog becomes a mandatory yes/no field whose key is
                // the question's technical ID, the same key GetWertKundenprofil matches on.
                BT_ErfassungsfeldInfo<bool?> efi = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld(e.TechnischeIDFuerFrage, e.FrageText);
                efi.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                // The single condition tests whether the field's value on the interface differs
                // from false.
                List<BT_EfiBedingung> efiBedingungInvisibleListe = new List<BT_EfiBedingung>()
                {
                    new BT_EfiBedingung(e.TechnischeIDFuerFrage, BT_Zugriff.Oberflaeche, BT_Vergleich.Ungleich, false)
                };
                // The condition is combined with Und, registered through AddUpdateNoetig under the
                // question's ID, and attached to the group ret rather than to the field itself.
                BT_BedingungGenerator bedingung = BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und, efiBedingungInvisibleListe, e.TechnischeIDFuerFrage);
                ret.AddBedingung(bedingung);
                // The field is bound to the person through the getter and setter delegates; the
                // false check below runs after this binding, on whatever Wert the field then
                // holds.
                efi.AddTo(ret, _person, this.GetWertKundenprofilObj, this.SetWertKundenprofilObj);

                // Die Fragen sind "wahrheitsverpflichtend", daher müssen alle *mit* "true" beantwortet werden.
                if (efi.Wert == false)
                {
                    efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Sonstiges_99999, "Ohne diese Kenntnisse kann die Beratung über den RisikoklassenFinder nicht fortgeführt werden. Bitte klicken Sie auf das PDF-Symbol, um dem Kunden dieses Thema zu erläutern."));
                }
            }

            // The second catalog gets its own bold heading, marked GruppeOhneExpander, and is
            // added as a sibling inside ret before its questions.
            BT_ErfassungsfeldInfo efiGruppeExtra = BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(BT_ZweiteFrageInfo.GliederungspunktTechnischeID, BT_ZweiteFrageInfo.Ueberschrift);
            efiGruppeExtra.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);
            efiGruppeExtra.AddTo(ret);
            // Same pattern as the first loop: mandatory yes/no field, update condition on the
            // group, binding to the person and the same error text on false.
            foreach (BT_ZweiteFrageInfo zfi in BT_ZweiteFrageInfo.Alle())
            {
                BT_ErfassungsfeldInfo<bool?> efi = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld(zfi.TechnischeIDFuerFrage, zfi.FrageText);
                efi.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                List<BT_EfiBedingung> efiBedingungInvisibleListe = new List<BT_EfiBedingung>()
                {
                    new BT_EfiBedingung(zfi.TechnischeIDFuerFrage, BT_Zugriff.Oberflaeche, BT_Vergleich.Ungleich, false)
                };

                BT_BedingungGenerator bedingung = BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und, efiBedingungInvisibleListe, zfi.TechnischeIDFuerFrage);
                ret.AddBedingung(bedingung);
                efi.AddTo(ret, _person, this.GetWertKundenprofilObj, this.SetWertKundenprofilObj);

                // Die Fragen sind "wahrheitsverpflichtend", daher müssen alle *mit* "true" beantwortet werden.
                if (efi.Wert == false)
                {
                    efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Sonstiges_99999, "Ohne diese Kenntnisse kann die Beratung über den RisikoklassenFinder nicht fortgeführt werden. Bitte klicken Sie auf das PDF-Symbol, um dem Kunden dieses Thema zu erläutern."));
                }
            }

            return ret;
        }

        /// <summary>
        /// Gruppe Garantiehöhe erstellen.
        /// </summary>
        /// <param name="_person">Person.</param>
        /// <param name="_pruefen">pruefen.</param>
        /// <returns>BT_ErfassungsfeldInfo zu Garantiehöhe</returns>
        protected BT_ErfassungsfeldInfo GetGruppeGarantiehoehe(BT_Person _person, bool _pruefen)
        {
            BT_ErfassungsfeldInfo ret = BT_ErfassungsfeldFabrik.InfoOberpunkt("Garantiehoehe", "Garantiehöhe");
            // The radio group field carries the question heading; the answer options are added as
            // its children, not as children of ret.
            BT_ErfassungsfeldInfo<bool?> efiTrg = new BT_ErfassungsfeldInfo<bool?>(BT_DritteFrageInfo.FrageTechnischeID, BT_DritteFrageInfo.FrageUeberschrift);

            // RadiogruppeDichotom together with the mandatory flag makes the group itself the
            // field that is checked for an answer.
            efiTrg.Typ = BT_Typ.RadiogruppeDichotom;
            efiTrg.PflichtFeld = true;
            efiTrg.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            efiTrg.AddTo(ret);

            foreach (BT_DritteFrageInfo e in BT_DritteFrageInfo.Alle())
            {
                // Each answer option is a bool field keyed by the option's technical ID, bound to
                // the person and attached to the radio group.
                BT_ErfassungsfeldFabrik.InfoBool(e.TechnischeID, e.AntwortText).AddTo(efiTrg, _person, this.GetWertKundenprofilObj, this.SetWertKundenprofilObj);
            }

            // This must run after all options are attached, because it inspects KindInfos; called
            // earlier, it would find no children and leave Wert unchanged.
            BestueckeWertFuerPflichtfeldpruefung(efiTrg);
            return ret;
        }

        /// <summary>
        /// Gruppe FinanzielleVerhaeltnisse erstellen.
        /// </summary>
        /// <param name="_person">Person.</param>
        /// <param name="_pruefen">pruefen.</param>
        /// <returns>BT_ErfassungsfeldInfo zu FinanzielleVerhaeltnisse</returns>
        protected BT_ErfassungsfeldInfo GetGruppeFinanzielleVerhaeltnisse(BT_Person _person, bool _pruefen)
        {
            BT_ErfassungsfeldInfo ret = BT_ErfassungsfeldFabrik.InfoOberpunkt("FinanzielleVerhaeltnisse", "Finanzielle Verhältnisse");
            // The fourth catalog is built first, so in the display the fourth question precedes
            // the fifth despite the variable names.
            BT_ErfassungsfeldInfo<bool?> efiRadioGrpZwei = new BT_ErfassungsfeldInfo<bool?>(BT_VierteFrageInfo.FrageTechnischeID, BT_VierteFrageInfo.FrageUeberschrift);

            efiRadioGrpZwei.Typ = BT_Typ.RadiogruppeDichotom;
            efiRadioGrpZwei.PflichtFeld = true;
            efiRadioGrpZwei.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            efiRadioGrpZwei.AddTo(ret);

            foreach (BT_VierteFrageInfo e in BT_VierteFrageInfo.Alle())
            {
                BT_ErfassungsfeldFabrik.InfoBool(e.TechnischeID, e.AntwortText).AddTo(efiRadioGrpZwei, _person, this.GetWertKundenprofilObj, this.SetWertKundenprofilObj);
            }

            // Derives the group value from the fourth catalog's options before the fifth group is
            // built.
            BestueckeWertFuerPflichtfeldpruefung(efiRadioGrpZwei);

            // The second radio group in this section is filled from the fifth catalog using the
            // same pattern.
            BT_ErfassungsfeldInfo<bool?> efiRadioGrpEins = new BT_ErfassungsfeldInfo<bool?>(BT_FuenfteFrageInfo.FrageTechnischeID, BT_FuenfteFrageInfo.FrageUeberschrift);

            efiRadioGrpEins.Typ = BT_Typ.RadiogruppeDichotom;
            efiRadioGrpEins.PflichtFeld = true;
            efiRadioGrpEins.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            efiRadioGrpEins.AddTo(ret);

            foreach (BT_FuenfteFrageInfo e in BT_FuenfteFrageInfo.Alle())
            {
                BT_ErfassungsfeldFabrik.InfoBool(e.TechnischeID, e.AntwortText).AddTo(efiRadioGrpEins, _person, this.GetWertKundenprofilObj, this.SetWertKundenprofilObj);
            }

            // Derives the fifth group's value from its own options only.
            BestueckeWertFuerPflichtfeldpruefung(efiRadioGrpEins);

            return ret;
        }

        /// <summary>
        /// Gruppe Anlagedauer erstellen.
        /// </summary>
        /// <param name="_person">Person.</param>
        /// <param name="_pruefen">pruefen.</param>
        /// <returns>BT_ErfassungsfeldInfo zu Anlagedauer</returns>
        protected BT_ErfassungsfeldInfo GetGruppeGeplanteAnlagedauer(BT_Person _person, bool _pruefen)
        {
            BT_ErfassungsfeldInfo ret = BT_ErfassungsfeldFabrik.InfoOberpunkt("GeplanteAnlagedauer", "Geplante Anlagedauer");
            // Unlike the guarantee and financial groups, this group is marked GruppeOhneExpander.
            ret.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);

            // A single radio group filled from the sixth catalog, using the same pattern as the
            // guarantee-level group.
            BT_ErfassungsfeldInfo<bool?> efiTrg = new BT_ErfassungsfeldInfo<bool?>(BT_SechsteFrageInfo.FrageTechnischeID, BT_SechsteFrageInfo.FrageUeberschrift);

            efiTrg.Typ = BT_Typ.RadiogruppeDichotom;
            efiTrg.PflichtFeld = true;
            efiTrg.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            efiTrg.AddTo(ret);

            foreach (BT_SechsteFrageInfo e in BT_SechsteFrageInfo.Alle())
            {
                BT_ErfassungsfeldFabrik.InfoBool(e.TechnischeID, e.AntwortText).AddTo(efiTrg, _person, this.GetWertKundenprofilObj, this.SetWertKundenprofilObj);
            }

            // Runs after the loop, once every option of the sixth catalog is attached.
            BestueckeWertFuerPflichtfeldpruefung(efiTrg);
            return ret;
        }

        /// <summary>
        /// Gruppe Überschussbeteiligung erstellen.
        /// </summary>
        /// <param name="_person">Person.</param>
        /// <param name="_pruefen">pruefen.</param>
        /// <returns>BT_ErfassungsfeldInfo zu Überschussbeteiligung</returns>
        protected BT_ErfassungsfeldInfo GetGruppeUeberschussbeteiligungFuerRisikoklassenFinder(BT_Person _person, bool _pruefen)
        {
            BT_ErfassungsfeldInfo ret = BT_ErfassungsfeldFabrik.InfoOberpunkt("Ueberschussbeteiligung", "Überschussbeteiligung");
            // Marked GruppeOhneExpander like the investment-duration group.
            ret.AddKennzeichen(BT_Kennzeichen.GruppeOhneExpander);

            // A bold heading for the seventh catalog precedes its questions.
            BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(BT_SiebteFrageInfo.GliederungspunktTechnischeID, BT_SiebteFrageInfo.Ueberschrift).AddTo(ret);

            foreach (BT_SiebteFrageInfo e in BT_SiebteFrageInfo.Alle())
            {
                // These are separate mandatory yes/no fields rather than a radio group, so no
                // derived group value is computed, and no error message is added for false.
                BT_ErfassungsfeldInfo<bool?> efiTrg = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld(e.TechnischeIDFuerFrage, e.FrageText);
                // UpdateNoetig is set directly on each field, instead of through a condition on
                // the group as in the knowledge section.
                efiTrg.UpdateNoetig = true;
                efiTrg.AddTo(ret, _person, this.GetWertKundenprofilObj, this.SetWertKundenprofilObj);
            }

            return ret;
        }

        /// <summary>
        /// Zeile mit dem Button Risikoklasse ermitteln.
        /// </summary>
        /// <returns>Button und Pause als Gruppe</returns>
        public BT_ErfassungsfeldInfo GetButtonZeileRisikoklasseErmitteln()
        {
            // The row container comes from BT_BasisOF; the button is its only child added here.
            BT_ErfassungsfeldInfo ret = BT_BasisOF.GetButtonZeile();
            BT_ErfassungsfeldInfo<bool?> efiTrg = BT_ErfassungsfeldFabrik.InfoBool("RisikoklasseErmitteln", "Risikoklasse ermitteln");
            // The button is not mandatory, so it never blocks a mandatory-field check.
            efiTrg.PflichtFeld = false;
            efiTrg.Typ = BT_Typ.Button;

            // Default-Wert - ist nicht Null.
            efiTrg.Wert = false;
            // Wert is set to false before the button is added, so the button starts with a
            // non-null value.
            ret.Add(efiTrg);
            return ret;
        }

        /// <summary>
        /// Gibt die Risikoklasse anhand der übergebenen EFI-Schlüssel aus:
        /// =0 => RisikoklassenfinderAuswahlPunkt1
        /// =1 => RisikoklassenfinderAuswahlPunkt2
        /// =2 => RisikoklassenfinderAuswahlPunkt3
        /// =3 => RisikoklassenfinderAuswahlPunkt4
        /// =4 => RisikoklassenfinderAuswahlPunkt5
        /// </summary>
        /// <param name="_schluessel">Schlüssel.</param>
        /// <returns>Bt_ST-Risikoklasse.</returns>
        public BT_ST_Risikoklasse? GetRisikoklasseAnhandSchluessel(string _schluessel)
        {
            // Null, empty or whitespace-only keys, for example " ", return null before any
            // comparison.
            if (string.IsNullOrWhiteSpace(_schluessel))
            {
                return null;
            }

            // Comparisons are exact and case-sensitive: "risikoklassenfinderAuswahlPunkt1" matches
            // nothing and ends with null. Point 1 maps to Zero and point 5 to Vier_Premium.
            if (_schluessel == "RisikoklassenfinderAuswahlPunkt1")
            {
                return BT_ST_Risikoklasse.Zero;
            }

            if (_schluessel == "RisikoklassenfinderAuswahlPunkt2")
            {
                return BT_ST_Risikoklasse.Eins_Gehobener_Standard;
            }

            if (_schluessel == "RisikoklassenfinderAuswahlPunkt3")
            {
                return BT_ST_Risikoklasse.Zwei_Komfort;
            }

            if (_schluessel == "RisikoklassenfinderAuswahlPunkt4")
            {
                return BT_ST_Risikoklasse.Drei_Premium;
            }

            if (_schluessel == "RisikoklassenfinderAuswahlPunkt5")
            {
                return BT_ST_Risikoklasse.Vier_Premium;
            }

            // Any key outside the five points, such as "RisikoklassenfinderAuswahlPunkt6", yields
            // null.
            return null;
        }

        /// <summary>
        /// Um zu prüfen, ob etwas im Pflichtfeld eingetragen ist, beim Speichern.
        /// </summary>
        /// <param name="_oberGruppe">Die Gruppe.</param>
        public static void BestueckeWertFuerPflichtfeldpruefung(BT_ErfassungsfeldInfo<bool?> _oberGruppe)
        {
            // A group without children keeps whatever Wert it already had.
            if (_oberGruppe.KindInfos.Count > 0)
            {
                // Irgendeine Antwort muss gewählt worden sein, dann kommt der wert einfach auf TRUE, damit gespeichert werden kann.
                if (_oberGruppe.KindInfos.Any(_efi => _efi.HatWert()))
                {
                    _oberGruppe.Wert = true;
                    return;
                }

                // kein True oder False, es ist Null
                _oberGruppe.Wert = null;
            }
        }

        /// <summary>
        /// Gruppe Beratungsstart
        /// </summary>
        /// <param name="_pruefen">pruefen</param>
        /// <returns>Editfeld</returns>
        public BT_ErfassungsfeldInfo GetKundenProfilReiterEfi(bool _pruefen)
        {
            // Descriptor for the whole tab; its key and caption are both "Kundenprofil".
            BT_ErfassungsfeldInfo ret = new BT_ErfassungsfeldInfo();
            ret.Schluessel = "Kundenprofil";
            ret.AnzeigeText = "Kundenprofil";
            // Child groups are built on every call, so each call reflects the person's current
            // answers.
            ret.KindInfos = this.GetKundenprofilErfassungsfelder(_pruefen);
            // The assignment replaces any existing flags with exactly these two.
            ret.Kennzeichen = BT_Kennzeichen.IstSeitenButton |
                              BT_Kennzeichen.OFSperren;
            // Attaches the data pairs from GetDatenpaarFuerStartbildschirm to the tab.
            ret.DatenPaare = this.GetDatenpaarFuerStartbildschirm();
            return ret;
        }

        /// <summary>
        /// Gruppen für Kundenprofil
        /// </summary>
        /// <param name="_pruefen">pruefen</param>
        /// <returns>Liste von Feldern.</returns>
        public List<BT_ErfassungsfeldInfo> GetKundenprofilErfassungsfelder(bool _pruefen)
        {
            // The list holds at most the one risk-class finder group; if that group is null, the
            // list is empty.
            List<BT_ErfassungsfeldInfo> ret = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo efiRisikoklassen = this.GetGruppeRisikoklassenFinder(_pruefen);
            if (efiRisikoklassen != null)
            {
                ret.Add(efiRisikoklassen);
            }

            return ret;
        }

        /// <summary>
        /// GetWert über die gesamten Person zur Weiterleitung an Ursprungsmethode
        /// </summary>
        /// <param name="_erfassungsfeldInfo">fEdi</param>
        /// <param name="_person">Objekt</param>
        /// <returns>Wert des Feldes</returns>
        public object GetWertKundenprofilObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
        {
            // The as cast yields null both for a null argument and for an object of another type;
            // the check below tells these two cases apart.
            BT_Person p = _person as BT_Person;

            // Only a non-null object that is not a BT_Person is logged and thrown, for example a
            // string passed by mistake; a null person passes through and produces null below.
            if (_person != null && p == null)
            {
                BT_Exception excp = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertPerson benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.BT_Oberflaeche, excp, "GetWertPerson benötigt BT_Person");
                throw excp;
            }

            // Forwards to the virtual lookup, so subclasses can change how values are resolved.
            return this.GetWertKundenprofil(_erfassungsfeldInfo, p);
        }

        /// <summary>
        /// GetWert über die gesamten Person.
        /// </summary>
        /// <param name="_erfassungInfo">fEdi.</param>
        /// <param name="_person">Person.</param>
        /// <returns>Wert des Feldes.</returns>
        protected virtual object GetWertKundenprofil(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // A missing field or person returns null instead of throwing.
            if (_erfassungInfo == null || _person == null)
            {
                return null;
            }

            // Catalogs are searched in order from first to seventh, and the first match wins, so a
            // key that appears in two catalogs resolves through the earlier one. The first, second
            // and seventh catalogs match on the question ID because their fields are the questions
            // themselves.
            foreach (BT_ErsteFrageInfo e in BT_ErsteFrageInfo.Alle())
            {
                if (e.TechnischeIDFuerFrage == _erfassungInfo.Schluessel)
                {
                    return BT_ErsteFrageInfo.GetWert(_erfassungInfo.Schluessel, _person);
                }
            }

            foreach (BT_ZweiteFrageInfo e in BT_ZweiteFrageInfo.Alle())
            {
                if (e.TechnischeIDFuerFrage == _erfassungInfo.Schluessel)
                {
                    return BT_ZweiteFrageInfo.GetWert(_erfassungInfo.Schluessel, _person);
                }
            }

            // The third to sixth catalogs match on the option's technical ID, because the fields
            // bound to the person are the radio options, not their group.
            foreach (BT_DritteFrageInfo e in BT_DritteFrageInfo.Alle())
            {
                if (e.TechnischeID == _erfassungInfo.Schluessel)
                {
                    return BT_DritteFrageInfo.GetWert(_erfassungInfo.Schluessel, _person);
                }
            }

            foreach (BT_VierteFrageInfo e in BT_VierteFrageInfo.Alle())
            {
                if (e.TechnischeID == _erfassungInfo.Schluessel)
                {
                    return BT_VierteFrageInfo.GetWert(_erfassungInfo.Schluessel, _person);
                }
            }

            foreach (BT_FuenfteFrageInfo e in BT_FuenfteFrageInfo.Alle())
            {
                if (e.TechnischeID == _erfassungInfo.Schluessel)
                {
                    return BT_FuenfteFrageInfo.GetWert(_erfassungInfo.Schluessel, _person);
                }
            }

            foreach (BT_SechsteFrageInfo e in BT_SechsteFrageInfo.Alle())
            {
                if (e.TechnischeID == _erfassungInfo.Schluessel)
                {
                    return BT_SechsteFrageInfo.GetWert(_erfassungInfo.Schluessel, _person);
                }
            }

            foreach (BT_SiebteFrageInfo e in BT_SiebteFrageInfo.Alle())
            {
                if (e.TechnischeIDFuerFrage == _erfassungInfo.Schluessel)
                {
                    return BT_SiebteFrageInfo.GetWert(_erfassungInfo.Schluessel, _person);
                }
            }

            // Keys found in no catalog return null; this includes the radio group keys and the
            // button key, which are not bound to the person.
            return null;
        }

        /// <summary>
        /// Datenpaare, die mit dem Submit des Schaltknopfes "Weiter" oder "Seite aktualisieren" mit auf den Server gesendet werden.
        /// </summary>
        /// <returns>Liste der Datenpaare</returns>
        public List<BT_AuswahlEintrag<string>> GetDatenpaarFuerStartbildschirm()
        {
            // A new list is created on each call, so changes a caller makes to it do not affect
            // other tabs.
            List<BT_AuswahlEintrag<string>> ret = new List<BT_AuswahlEintrag<string>>();
            ret.Add(new BT_AuswahlEintrag<string>("SofortBildschirmAusgabe", "1"));
            return ret;
        }
    }
}
