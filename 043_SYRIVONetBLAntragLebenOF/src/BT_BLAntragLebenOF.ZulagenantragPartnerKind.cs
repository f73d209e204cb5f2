/*
 * Builds the nested input-field trees that the dialog uses to capture a partner's personal data
 * and, for each child, the data on the child's benefits. Both methods follow the same pattern.
 * They create a top group node and make each field with BT_ErfassungsfeldFabrik. They then set the
 * field's mandatory flag, maximum length, prefilled value and display flags, and attach it with
 * AddTo together with the person object and a getter delegate. A field gets the UnsichtbarPflicht
 * flag whenever DauerantragGewuenscht is not true. A tax ID that fails PruefenSteueridnummer
 * attaches a warning and marks the group to be expanded.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.BL.Antrag;

namespace SYRIVO.Net.BL.AntragLebenOF
{
    /// <summary>
    /// Klasse, um Ermittlungen, Dialoge, etc. der Antragsprozesse Leben für
    /// das dialogbasierte System durchzuführen.
    /// </summary>
	public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Holt das Erfassungsfeld für den Antragsteller/die Antragsteller.
        /// </summary>
        /// <param name="_partner"></param>
        /// <param name="istpflichtfeld">Gibt an ob Pflichtfelder ausgegeben werden sollen. Wenn false, immer nur zuläöassige Felder ausgeben</param>
        /// <param name="_istehegattevonkunde">Gibt an ob die Antragsperson oder der Ehepartner des Kunden ist</param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo GetAntragstellerPartnerErfassungsfeldInfo(BT_Person _partner, bool istpflichtfeld,
            BT_ZulagenRente _zulagenRente = null, bool _istehegattevonkunde = false)
        {
            //Antragsteller.
            BT_ErfassungsfeldInfo AntragsErfassungsfeldInfo = null;
            //wenn pflichtfeld werden andere Texte benutzt als bei nichtpflichtfeldern
            //bei nicht pflichtfeldern werden die beiden möglichen Personen aufgeführt
            if (istpflichtfeld)
            {
                // In mandatory mode the title is "Antragsteller/in (" followed by the name, or by
                // a role word when both name parts are empty. For example, Vorname "A" and an
                // empty Name give "Antragsteller/in (A )". Empty Vorname and Name with
                // _istehegattevonkunde true give "Antragsteller/in (Ehegatte)". _partner is
                // dereferenced here without a check, so it must not be null.
                AntragsErfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                        "GruppeDauerantragsteller_Partner", "Antragsteller/in (" +
                       ((!string.IsNullOrEmpty(_partner.Vorname) || !string.IsNullOrEmpty(_partner.Name))
                            ? _partner.Vorname + " " + _partner.Name + ")"
                                : (_istehegattevonkunde ? "Ehegatte)" : "Lebenspartner)")));
            }
            else
            {
                // In non-mandatory mode the role word comes first and the name follows without a
                // space. For example, "Ehegatte(A B)", or just "Lebenspartner" when both name
                // parts are empty and _istehegattevonkunde is false.
                AntragsErfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt(
                        "GruppeDauerantragFuerPartner", (_istehegattevonkunde ? "Ehegatte" : "Lebenspartner") +
                        ((!string.IsNullOrEmpty(_partner.Vorname) || !string.IsNullOrEmpty(_partner.Name))
                            ? ("(" + _partner.Vorname + " " + _partner.Name + ")") : string.Empty));
            }

            // Label node that groups salutation and title. Anrede and Titel are attached beneath
            // it rather than directly under the group node.
            BT_ErfassungsfeldInfo<string> ANREDETITEL = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "AnredeTitel",
                AnzeigeText = "Anrede Titel",
                Typ = BT_Typ.Label
            };
            ANREDETITEL.AddTo(AntragsErfassungsfeldInfo);

            // The combo box offers the Herr/Frau list. It is mandatory only in mandatory mode.
            BT_ErfassungsfeldInfo<string> ANREDE = BT_ErfassungsfeldFabrik.InfoComboBox("Anrede", "Anrede", BT_Auswahllisten.AnredeComboboxHerrFrau);
            ANREDE.PflichtFeld = istpflichtfeld;

            //setzt das Kennzeichen "Lesbar" auf diese Person des/der Antragsteller(s)/in, wenn Anrede 'gesetzt' war
            if (_partner.Anrede != null && istpflichtfeld) ANREDE.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            
            // The salutation value is read from _partner through GetWertPersonObj.
            ANREDE.AddTo(ANREDETITEL, _partner, GetWertPersonObj);


            BT_ErfassungsfeldInfo<string> TITEL = BT_ErfassungsfeldFabrik.InfoString("Titel", "Titel");
            //setzt Titel und Max.Feldlänge, wenn eine Anrede ("Herr", "Frau"...) gesetzt ist
            if (_partner.Anrede != null)
            {
                // The title field is prefilled with the person's title, and its maximum length is
                // set only when a salutation exists.
                TITEL.Wert = Convert.ToString(_partner.Titel);
                TITEL.Max = BT_Basis.GetMaxFeldlaenge("Titel", typeof(BT_Person));
            }
            // Without a salutation, Titel is attached with neither a prefilled value nor an
            // explicit maximum length.
            TITEL.AddTo(ANREDETITEL, _partner, GetWertPersonObj);


            BT_ErfassungsfeldInfo<string> NACHNAME = BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname");
            NACHNAME.PflichtFeld = istpflichtfeld;

            // The nested checks add UnsichtbarPflicht only when _zulagenRente and its ZulagenDaten
            // both exist and DauerantragGewuenscht is anything other than true. With the default
            // null _zulagenRente, the field keeps its plain mandatory setting.
            if (_zulagenRente != null)
            {
                if (_zulagenRente.ZulagenDaten != null)
                {
                    if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
                    {
                        NACHNAME.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                    }
                }
            }

            
            // The surname length limit comes from the Name property of BT_Partner, while first
            // name, birthplace and title use BT_Person.
            NACHNAME.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner));
            NACHNAME.AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj);


            BT_ErfassungsfeldInfo<string> VORNAME = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
            VORNAME.PflichtFeld = istpflichtfeld;
            // Same visibility rule as for the surname, so the name fields are hidden together when
            // no permanent application is wanted.
            if (_zulagenRente != null)
            {
                if (_zulagenRente.ZulagenDaten != null)
                {
                    if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
                    {
                        VORNAME.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                    }
                }
            }
            VORNAME.Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
            VORNAME.AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj);



            // Nationality uses BT_LandInfo.NationalitaetenListe as its choices.
            BT_ErfassungsfeldInfo<string> STAATSANGEHOERIGKEIT = BT_ErfassungsfeldFabrik.InfoComboBox("Staatsangehoerigkeit", "Staatsangehörigkeit", BT_LandInfo.NationalitaetenListe);
            STAATSANGEHOERIGKEIT.PflichtFeld = istpflichtfeld;
            if (_zulagenRente != null)
            {
                if (_zulagenRente.ZulagenDaten != null)
                {
                    if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
                    {
                        STAATSANGEHOERIGKEIT.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                    }
                }
            }
            // Unlike the other fields, this one gets the string form of
            // BT_ST_Laenderkennzeichen.Deutschland_D as a default and a setter, SetWertPersonObj,
            // so the chosen value can be written back to _partner.
            STAATSANGEHOERIGKEIT.AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj, BT_ST_Laenderkennzeichen.Deutschland_D.ToString(), SetWertPersonObj, false);


            // The birth name is added as a plain optional field with no length limit and no
            // visibility flags, in both modes.
            BT_ErfassungsfeldFabrik.InfoString("Geburtsname", "Geburtsname").AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj);


            BT_ErfassungsfeldInfo<string> GEBURTSORT = BT_ErfassungsfeldFabrik.InfoString("Geburtsort", "Geburtsort");
            GEBURTSORT.PflichtFeld = istpflichtfeld;
            // Birthplace follows the same hide rule as the other personal fields.
            if (_zulagenRente != null)
            {
                if (_zulagenRente.ZulagenDaten != null)
                {
                    if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
                    {
                        GEBURTSORT.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                    }
                }
            }
            GEBURTSORT.Max = BT_Basis.GetMaxFeldlaenge("Geburtsort", typeof(BT_Person));
            GEBURTSORT.AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj);


            BT_ErfassungsfeldInfo<DateTime?> GEBURTSDATUM = BT_ErfassungsfeldFabrik.InfoDatum("Geburtsdatum", "Geburtsdatum");
            GEBURTSDATUM.PflichtFeld = istpflichtfeld;
            if (_zulagenRente != null)
            {
                if (_zulagenRente.ZulagenDaten != null)
                {
                    if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
                    {
                        GEBURTSDATUM.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                    }
                }
            }
            // A known birth date is shown read-only and prefilled only in mandatory mode. In
            // non-mandatory mode the date stays editable even when it is set.
            if (_partner.Geburtsdatum_DateTime.HasValue && istpflichtfeld)
            {
                GEBURTSDATUM.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                GEBURTSDATUM.Wert =  _partner.Geburtsdatum_DateTime;
            }
            GEBURTSDATUM.AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj);

            
            // The tax ID field comes ready-made from BT_BasisEfiFactory instead of being built
            // here.
            BT_ErfassungsfeldInfo<string> STEUERID = BT_BasisEfiFactory.Steueridentifikationsnummer;
            //wenn eine Steuer-ID eingegeben wurde, die nicht den Richtlinien entspricht, erscheint die Meldung, dass sie möglicherweise falsch ist.
            //Ebenso wird das Feld aufgeklappt.
            if (!string.IsNullOrEmpty(_partner.Steueridentifikationsnummer))
            {
                // An empty tax ID skips the check entirely. Only a non-empty value that fails
                // PruefenSteueridnummer produces the warning, and the field is attached either
                // way.
                if (BT_BasisOF.PruefenSteueridnummer(_partner.Steueridentifikationsnummer) == false)
                {
                    BT_DMSchnittstelleErweiterungen.AddMeldung(STEUERID, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.UeberpruefungDurchKunden, "Steuer-Identifikationsnummer möglicherweise nicht korrekt."));
                    BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(AntragsErfassungsfeldInfo);
                }
            }
            STEUERID.AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj);

            // The social security number is optional in both modes and limited by the length
            // defined for BT_Person.
            BT_ErfassungsfeldInfo<string> SOZID = BT_ErfassungsfeldFabrik.InfoString("Sozialversicherungsnummer", "Sozialversicherungsnummer");
            SOZID.Max = BT_Basis.GetMaxFeldlaenge("Sozialversicherungsnummer", typeof(BT_Person));
            SOZID.AddTo(AntragsErfassungsfeldInfo, _partner, GetWertPersonObj);

            // The returned group holds the partner fields in attach order, with Anrede and Titel
            // nested under the label node.
            return AntragsErfassungsfeldInfo;
        }

        /// <summary>
        /// Holt für jedes Kind die Erfassungsfelder wie Name, Vorname, Geburtsdatum, ...
        /// </summary>
        /// <param name="Oberpunktschluessel"></param>
        /// <param name="titeltext"></param>
        /// <param name="_kind"></param>
        /// <param name="_zulagenRente"></param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo GetKindZulageErfassungsfeldInfo(string Oberpunktschluessel, string titeltext,
           BT_Person _kind, BT_ZulagenRente _zulagenRente)
        {
            ///der Vor und Nachname des Kindes
            BT_ErfassungsfeldInfo KindErfassungsfeldInfoV = BT_ErfassungsfeldFabrik.InfoOberpunkt(Oberpunktschluessel, titeltext);

            // Every child field is mandatory, and each gets UnsichtbarPflicht when
            // DauerantragGewuenscht is not true.
            BT_ErfassungsfeldInfo<string> VORNAME = BT_ErfassungsfeldFabrik.InfoString("Vorname", "Vorname");
            VORNAME.PflichtFeld = true;
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                VORNAME.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            // The length limit and prefill are applied only when a first name already exists. A
            // null Vorname leaves both unset.
            if (_kind.Vorname != null)
            {
                VORNAME.Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
                VORNAME.Wert = _kind.Vorname;
            }
            // Child fields read their values through GetWertKinderzulagenObj instead of the person
            // getter used for partners.
            VORNAME.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);

            BT_ErfassungsfeldInfo<string> NACHNAME = BT_ErfassungsfeldFabrik.InfoString("Nachname", "Nachname");
            NACHNAME.PflichtFeld = true;
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                NACHNAME.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            if (_kind.Name != null)
            {
                NACHNAME.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner));
                NACHNAME.Wert = _kind.Name;
            }
            NACHNAME.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);


            // InfoComboBoxPflicht already creates a mandatory combo box, so PflichtFeld is not set
            // separately here.
            BT_ErfassungsfeldInfo<string> GESCHLECHT = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Geschlecht", "Geschlecht", BT_Auswahllisten.Geschlechter);
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                GESCHLECHT.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            if (_kind.Geschlecht != null)
            {
                // The gender is prefilled with its string form so that it matches the combo box
                // entries.
                GESCHLECHT.Wert = _kind.Geschlecht.ToString();
            }
            GESCHLECHT.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);


            BT_ErfassungsfeldInfo<DateTime?> GEBURTSDATUM = BT_ErfassungsfeldFabrik.InfoDatumPflicht("Geburtsdatum", "Geburtsdatum");
            GEBURTSDATUM.PflichtFeld = true;
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                GEBURTSDATUM.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            // Unlike the partner method, a known child birth date always becomes read-only,
            // because there is no mandatory-mode condition here.
            if (_kind.Geburtsdatum_DateTime != null)
            {
                GEBURTSDATUM.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                GEBURTSDATUM.Wert = _kind.Geburtsdatum_DateTime;
            }
            GEBURTSDATUM.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);


            BT_ErfassungsfeldInfo<string> STEUERLDENTIFIKATIONSNUMMER = BT_BasisEfiFactory.Steueridentifikationsnummer;
            // The same tax ID check as for the partner. A failure attaches the warning and expands
            // the child's group.
            if (!string.IsNullOrEmpty(_kind.Steueridentifikationsnummer))
            {
                if (BT_BasisOF.PruefenSteueridnummer(_kind.Steueridentifikationsnummer) == false)
                {
                    BT_DMSchnittstelleErweiterungen.AddMeldung(STEUERLDENTIFIKATIONSNUMMER, BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.UeberpruefungDurchKunden, "Steuer-Identifikationsnummer möglicherweise nicht korrekt."));
                    BT_BasisOF.setAufklappenKennzeichenFuerElternInfo(KindErfassungsfeldInfoV);
                }
            }

            STEUERLDENTIFIKATIONSNUMMER.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);


            // The name of the responsible family benefits office borrows the length limit of the
            // BT_Partner Name property.
            BT_ErfassungsfeldInfo<string> FAMILIENKASSE = BT_ErfassungsfeldFabrik.InfoString("zustaendigeFamilienkasse", "zuständige Familienkasse");
            FAMILIENKASSE.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner));
            FAMILIENKASSE.PflichtFeld = true;
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                FAMILIENKASSE.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            FAMILIENKASSE.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);

            BT_ErfassungsfeldInfo<string> KINDERGELDNUMMER = BT_ErfassungsfeldFabrik.InfoString("Kindergeldnummer", "Kindergeldnummer");
            // The benefit number length comes from BT_SteuerlichesKind, the same type later read
            // from ZusaetzlichePartnerdaten.
            KINDERGELDNUMMER.Max = BT_Basis.GetMaxFeldlaenge("Kindergeldnummer", typeof(BT_SteuerlichesKind));
            KINDERGELDNUMMER.PflichtFeld = true;
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                KINDERGELDNUMMER.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            KINDERGELDNUMMER.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);


            BT_ErfassungsfeldInfo<DateTime?> KINDERGELDANSPRUCHZEITRAUMVON = BT_ErfassungsfeldFabrik.InfoDatum("KindergeldanspruchszeitVon", "Anspruchszeitraum von");
            // The entitlement period fields start as date fields and are switched to
            // BT_Typ.DatumJJJJ.
            KINDERGELDANSPRUCHZEITRAUMVON.Typ = BT_Typ.DatumJJJJ;
            KINDERGELDANSPRUCHZEITRAUMVON.PflichtFeld = true;
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                KINDERGELDANSPRUCHZEITRAUMVON.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            KINDERGELDANSPRUCHZEITRAUMVON.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);

            BT_ErfassungsfeldInfo<DateTime?> KINDERGELDANSPRUCHSZEITRAUMBIS = BT_ErfassungsfeldFabrik.InfoDatum("KindergeldanspruchszeitBis", "bis");
            KINDERGELDANSPRUCHSZEITRAUMBIS.Typ = BT_Typ.DatumJJJJ;
            KINDERGELDANSPRUCHSZEITRAUMBIS.PflichtFeld = true;
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                KINDERGELDANSPRUCHSZEITRAUMBIS.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            KINDERGELDANSPRUCHSZEITRAUMBIS.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);

            // The choices come from BT_BLAntragLeben.Kindergeldberechtigter(). The field is
            // flagged Aktualisiert.
            BT_ErfassungsfeldInfo<string> KINDERGELDBERECHTIGTE = BT_ErfassungsfeldFabrik.InfoComboBoxPflicht("Kindergeldberechtigter", "Kindergeldberechtigter", BT_BLAntragLeben.Kindergeldberechtigter());
            KINDERGELDBERECHTIGTE.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
            {
                KINDERGELDBERECHTIGTE.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
            }
            // The selection defaults to "Zulagenberechtigter" and is written back through
            // SetWertKindergeldberechtigterObj. The condition added below compares against
            // "anderePerson".
            KINDERGELDBERECHTIGTE.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj, "Zulagenberechtigter", SetWertKindergeldberechtigterObj, false);

            // The entitled person's surname and first name are created as mandatory fields.
            // Whether they stay visible is decided by the check on the child's assignment and by
            // the condition below.
            BT_ErfassungsfeldInfo<string> FAMILIENNAMEBERECHTIGTER = BT_ErfassungsfeldFabrik.InfoStringPflicht("FamiliennamedesKindergeldberechtigters", "Familienname");
            FAMILIENNAMEBERECHTIGTER.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Partner));
            FAMILIENNAMEBERECHTIGTER.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);

            BT_ErfassungsfeldInfo<string> VORNAMEBERECHTIGTER = BT_ErfassungsfeldFabrik.InfoStringPflicht("VornamedesKindergeldberechtigters", "Vorname");
            VORNAMEBERECHTIGTER.Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
            VORNAMEBERECHTIGTER.AddTo(KindErfassungsfeldInfoV, _kind, GetWertKinderzulagenObj);

            //ist der Kunde oder sein Partner kindergeldberechtigt, werden die Namensfelder ausgeblendet
            BT_SteuerlichesKind steuerlichesKind = _kind.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault();
            if (steuerlichesKind != null && steuerlichesKind.Zuordnung != null)
            {
                // The names are hidden when the assigned PartnerID equals the
                // Versicherungsnehmer's, or equals that of the customer returned by
                // GetKundeAusWeiterenTAA(). That method is called twice: once for the null check
                // and once for the comparison.
                if (steuerlichesKind.Zuordnung.PartnerID == TAA.Versicherungsnehmer.PartnerID
                    || (TAA.GetKundeAusWeiterenTAA() != null && steuerlichesKind.Zuordnung.PartnerID == TAA.GetKundeAusWeiterenTAA().PartnerID))
                {
                    FAMILIENNAMEBERECHTIGTER.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                    VORNAMEBERECHTIGTER.AddKennzeichen(BT_Kennzeichen.UnsichtbarPflicht);
                }
            }

            // The dialog rule is keyed on Kindergeldberechtigter equal to "anderePerson" and names
            // the two name fields as its targets.
            BT_BedingungGenerator bedingung = BT_BedingungFabrik.DelUnsichtbarPflichtfeld("Kindergeldberechtigter", BT_Vergleich.Gleich, "anderePerson",
                new string[] { "FamiliennamedesKindergeldberechtigters", "VornamedesKindergeldberechtigters" });
            // When the rule is true, both name fields are also reset to an empty string, so names
            // from an earlier entry are not carried over.
            bedingung.AnweisungenTrue.Add(new BT_Anweisung("FamiliennamedesKindergeldberechtigters", BT_Zugriff.Wert, BT_Methode.Zuweisen, ""));
            bedingung.AnweisungenTrue.Add(new BT_Anweisung("VornamedesKindergeldberechtigters", BT_Zugriff.Wert, BT_Methode.Zuweisen, ""));
            // The condition is attached to the child's group node, so it applies to the fields
            // added above.
            BT_DMSchnittstelleErweiterungen.AddBedingung(KindErfassungsfeldInfoV, bedingung);

            // The caller receives one self-contained group per child, including its visibility
            // rule.
            return KindErfassungsfeldInfoV;
        }

    }
}
