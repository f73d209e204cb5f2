/*
 * Builds entry-field descriptors for the application form of this partial class: consent fields
 * for the NESEE and NSEE questionnaires, and a shared group of group-contract fields. Each field
 * is attached to a parent node with AddTo and bound through getter and setter delegates to either
 * the current application (TAA as BT_Antrag) or the customer (Kunde). In the NESEE fields,
 * conditions from BT_BedingungFabrik.DelUpdateNoetig are registered with AddBedingung so that a
 * master consent checkbox drives two dependent consent fields. The key strings in the descriptors
 * and in the conditions must match exactly for this link to work.
 */
#region ZENDELIO_UsingStatements...
using System;
using System.Data.SqlClient;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using System.Linq; using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Collections.Generic;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Auswahllisten;
using SYRIVO.Net.BL.Antrag;

using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro;

using SYRIVO.Net.DM.Zendelio.Tarifierung;

using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.BasisOF;


using SYRIVO.Net.BL.LebenBasis;

#endregion

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF : SYRIVO.Net.BL.Antrag.BT_BLAntrag, SYRIVO.Net.BL.Basis.IBT_Oberflaechensteuerung
    {

        #region Erfassungsfeldinfo für die NESEE-Fragebögen

        /// <summary>
        /// Adds a master consent checkbox under _eltern, two dependent consent choice fields
        /// (health data and death case), and the conditions that connect them.
        /// </summary>
        private void GetNESEEErfassungsfeldInfo(BT_ErfassungsfeldInfo _eltern)
        {

            // The master checkbox starts with the NachfrageErforderlich flag and is bound with a
            // getter only, with no default value or setter passed.
            new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "NeseeEinwilligungserklaerungDatenschutz",
                AnzeigeText =
                    "Antragsteller und versicherte Person(en) willigen in die datenschutzrechtlichen Einwilligungs- und Schweigepflichtentbindungserklärungen ein.",
                PflichtFeld = true,
                UpdateNoetig = true,
                Kennzeichen = BT_Kennzeichen.NachfrageErforderlich
            }.AddTo(_eltern,
                TAA as BT_Antrag,
                GetWertAntragObj);

            // Condition on the master key compared with true; the instruction lists filled below
            // are its true and false outcomes.
            BT_BedingungGenerator _gen = BT_BedingungFabrik.DelUpdateNoetig("NeseeEinwilligungserklaerungDatenschutz",
                BT_Vergleich.Gleich, true, "NeseeEinwilligungserklaerungDatenschutz");

            // In the true outcome the order is: add NachfrageErforderlich, assign true to both
            // dependent fields, then add NurAnzeige. The accepted value is set before the fields
            // are marked display-only.
            _gen.AnweisungenTrue.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzGesundheitsdaten", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NachfrageErforderlich));
            _gen.AnweisungenTrue.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzTodesfall", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NachfrageErforderlich));

            _gen.AnweisungenTrue.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzGesundheitsdaten", BT_Zugriff.Wert, BT_Methode.Zuweisen, true));
            _gen.AnweisungenTrue.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzTodesfall", BT_Zugriff.Wert, BT_Methode.Zuweisen, true));


            _gen.AnweisungenTrue.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzGesundheitsdaten", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));
            _gen.AnweisungenTrue.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzTodesfall", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige));

            // In the false outcome NurAnzeige is removed and both values are assigned false.
            // NachfrageErforderlich added in the true outcome is not removed here.
            _gen.AnweisungenFalse.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzGesundheitsdaten", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));
            _gen.AnweisungenFalse.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzTodesfall", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige));


            _gen.AnweisungenFalse.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzGesundheitsdaten", BT_Zugriff.Wert, BT_Methode.Zuweisen, false));
            _gen.AnweisungenFalse.Add(new BT_Anweisung("EinwilligungserklaerungDatenschutzTodesfall", BT_Zugriff.Wert, BT_Methode.Zuweisen, false));

            // Registering the condition on _eltern places it next to the fields it references.
            BT_DMSchnittstelleErweiterungen.AddBedingung(_eltern, _gen);

            // Health-data consent offered as a choice list. Its default, passed in AddTo, is the
            // string form of BT_ST_Widerspruchsmoeglichkeit.Nein.
            BT_ErfassungsfeldInfo<string> _gesundheitsdaten = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "EinwilligungserklaerungDatenschutzGesundheitsdaten",
                AnzeigeText = "Abfrage von Gesundheitsdaten zur Risikobeurteilung.",
                AuswahlListe = BT_BLAntragLeben.PauschleEinwilligungserklaerung(),
                PflichtFeld = true
            };

            // The flag is added only when TAA is a BT_Antrag whose EntbindungSchweigepflicht is
            // not true, so false and null both count. If TAA is not a BT_Antrag, no flag is added.
            BT_Antrag _antrag = TAA as BT_Antrag;
            if (_antrag != null && _antrag.EntbindungSchweigepflicht != true)
                _gesundheitsdaten.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);

            // Unlike the master checkbox, this field gets a default value and SetWertAntragObj, so
            // changes are written back to the application.
            _gesundheitsdaten.AddTo(_eltern,
                TAA as BT_Antrag,
                GetWertAntragObj,
                BT_ST_Widerspruchsmoeglichkeit.Nein.ToString(),
                SetWertAntragObj, false);





            // A second condition keyed on the health field itself, testing whether its value is
            // not equal to the Pauschal option.
            BT_DMSchnittstelleErweiterungen.AddBedingung(_eltern,
                            BT_BedingungFabrik.DelUpdateNoetig(
                            "EinwilligungserklaerungDatenschutzGesundheitsdaten",
                            BT_Vergleich.Ungleich,
                            BT_ST_Widerspruchsmoeglichkeit.Pauschal.ToString(),
                            "EinwilligungserklaerungDatenschutzGesundheitsdaten"));

            // Death-case consent, built like the health field but with UpdateNoetig set to true.
            BT_ErfassungsfeldInfo<string> _todesfall = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "EinwilligungserklaerungDatenschutzTodesfall",
                AnzeigeText = "Erklärungen für den Fall Ihres Todes.",
                UpdateNoetig = true, 
                AuswahlListe = BT_BLAntragLeben.PauschleEinwilligungserklaerungTodesfall(),
                PflichtFeld = true
            };

            // Repeats the EntbindungSchweigepflicht check so this field gets the same initial flag
            // under the same rule.
            _antrag = TAA as BT_Antrag;
            if (_antrag != null && _antrag.EntbindungSchweigepflicht != true)
                _todesfall.AddKennzeichen(BT_Kennzeichen.NachfrageErforderlich);

            _todesfall.AddTo(_eltern,
                TAA as BT_Antrag,
                GetWertAntragObj,
                BT_ST_Widerspruchsmoeglichkeit.Nein.ToString(),
                SetWertAntragObj, false);

            // Same Ungleich-Pauschal condition as for the health field, here keyed on the
            // death-case field.
            BT_DMSchnittstelleErweiterungen.AddBedingung(_eltern,
    BT_BedingungFabrik.DelUpdateNoetig(
    "EinwilligungserklaerungDatenschutzTodesfall",
    BT_Vergleich.Ungleich,
    BT_ST_Widerspruchsmoeglichkeit.Pauschal.ToString(),
    "EinwilligungserklaerungDatenschutzTodesfall"));
        }

        /// <summary>
        /// The NSEE variant adds only the master checkbox, under its own key, with no dependent
        /// fields or conditions.
        /// </summary>
        private void GetNSEEErfassungsfeldInfo(BT_ErfassungsfeldInfo _eltern)
        {


            new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "NseeEinwilligungserklaerungDatenschutz",
                AnzeigeText =
                    "Antragsteller und versicherte Person(en) willigen in die datenschutzrechtlichen Einwilligungs- und Schweigepflichtentbindungserklärungen ein.",
                UpdateNoetig = true,
                PflichtFeld = true,
                Kennzeichen = BT_Kennzeichen.NachfrageErforderlich
            }.AddTo(_eltern,
                TAA as BT_Antrag,
                GetWertAntragObj);
        }

        #endregion


        #region Gemeinsamen Erfassungsfeldkatalog aufbauen
        /// <summary>
        /// In diesem Modul wird der allgemeine Erfassungsfeldkatalog mit Feldern aufgebaut, die für eine Antragsart gleichermaßen gelten.
        /// </summary>
        public List<BT_ErfassungsfeldInfo> GetAllgAntragAntragsartErfassungsfeldInfo()
        {


            // The returned list holds only the group node; the four fields below are attached as
            // its children, not to the list.
            List<BT_ErfassungsfeldInfo> _erg = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo _grAS = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragsart", "Antragsart");
            _erg.Add(_grAS);


            // Kunde may be null, so every default value below checks _p before reading
            // Gruppenvertragspartner.
            BT_Partner _p = this.Kunde;

            // Mandatory choice of group contract partner. Its default is the partner ID as a
            // string, or "" when there is no customer or no partner.
            new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "Gruppenvertragspartner",
                AuswahlListe = BT_GruppenvertragspartnerInfo.Liste()
                .ToList(),
                PflichtFeld = true,

                UpdateNoetig = true,
                AnzeigeText = "Gruppenvertragspartner",
            }.AddTo(_grAS, _p, GetWertPersonObj,
            _p != null && _p.Gruppenvertragspartner != null ? _p.Gruppenvertragspartner.ID.Wert.ToString() : "",
            SetWertPersonObj, false);


            // Mandatory number, initially flagged Aktualisiert. Its default is looked up from
            // NameSonstigerGruppenvertragspartner and is null when there is no customer or
            // partner.
            new BT_ErfassungsfeldInfo<Int32?>()
            {
                Schluessel = "Gruppenvertragsnummer",
                PflichtFeld = true,
                Kennzeichen = BT_Kennzeichen.Aktualisiert,
                AnzeigeText = "Gruppenvertragsnummer",

            }.AddTo(_grAS, _p, GetWertPersonObj,
             _p != null && _p.Gruppenvertragspartner != null ? BT_GruppenvertragspartnerInfo.GetGruppenvertragspartnerNummer(_p.Gruppenvertragspartner.NameSonstigerGruppenvertragspartner) : null,
            SetWertPersonObj, false);

            // Optional member number: not mandatory, with no default and no setter passed.
            new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "GruppenvertragMitgliedsnummer",
                AnzeigeText = "Mitgliedsnummer (falls Verband)",
            }.AddTo(_grAS, _p, GetWertPersonObj);

            // Mandatory relationship to the partner, chosen from
            // BT_Auswahllisten.GruppenvertragspartnerStatus and bound with a getter only.
            new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "GruppenvertragspartnerBeziehung",
                AuswahlListe = BT_Auswahllisten.GruppenvertragspartnerStatus,
                PflichtFeld = true,
                AnzeigeText = "Beziehung zum Gruppenvertragspartner",
            }.AddTo(_grAS, _p, GetWertPersonObj);

            // The caller receives one top-level node per section, currently only the Antragsart
            // group.
            return _erg;
        }
        #endregion

    }
}
