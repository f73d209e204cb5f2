/*
 * Builds and reads back the entry-field trees of the analysis screen for property-related
 * composite contracts (residential building, household contents, glass, further assets) and for
 * statutory pension groups. The AddEfi methods append fields to a given group, each paired with a
 * getter callback that supplies its value: GetWertGebaeudeHausratVertrag for contract data,
 * GetWertImmobilie for property data. On the way back, SetTabHabUndGut hands each group of the tab
 * to SetWertKompositVertraege. That method maps each numbered row to a contract by its position in
 * the sorted contract list, writes the values, creates contracts from ticked checkboxes and
 * deletes marked ones at the end. The pension part builds one group per person and shows only a
 * hint when occupation status or birth date is missing.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : SYRIVO.Net.BL.Versorgungsanalyse.BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Grudstück, Gebäude, Hausrat

        /// <summary>
        /// Fields are added in the order of these calls, and the contract's ArtID decides which
        /// ones appear. In quick-check mode only the query/insurer fields, policy number, end date
        /// and resubmission are added. In full mode a Hausrat contract, for example, gets perils,
        /// sum insured, living area, deductible, premium, payment mode and note, but no
        /// construction year.
        /// </summary>
        public void AddEfiWohngebaeudeHausratVertrag(BT_ErfassungsfeldInfo efiGruppeWohnungHaus, BT_Analyseparameter parameterliste, bool istSchnellCheck)
        {
            // The ArtID reads below need parameterliste.Vertrag to be a BT_KompositVertrag, since
            // the as-cast yields null for any other type.
            var risikoVertrag = parameterliste.Vertrag as BT_KompositVertrag;

            AddEfiAbfrageEvradorUndGesellschaft(efiGruppeWohnungHaus, parameterliste);
            BT_AnalyseEfiFactory.Vsnr.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
            if (istSchnellCheck)
                BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
            else
            {
                BT_AnalyseEfiFactory.VertragBeginn().AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
                BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
                // Bicycle composite contracts get no peril checkboxes here and no deductible field
                // further down.
                if (risikoVertrag.ArtID != BT_ST_RisikoSparte.FahrradKomposit)
                    AddEfiVersicherteGefahren(efiGruppeWohnungHaus, parameterliste, istSchnellCheck);

                AddEfiWohngebaeude(efiGruppeWohnungHaus, parameterliste, risikoVertrag);

                if (risikoVertrag.ArtID == BT_ST_RisikoSparte.Hausrat)
                {
                    // The sum field is relabelled "Versicherungssumme" before being added, and
                    // only household contents contracts get it.
                    var efiVersicherungssumme = BT_AnalyseEfiFactory.VertragSumme;
                    efiVersicherungssumme.AnzeigeText = "Versicherungssumme";
                    efiVersicherungssumme.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
                }

                // Living area and construction year are read from the property via
                // GetWertImmobilie, not from the contract itself.
                if (risikoVertrag.ArtID == BT_ST_RisikoSparte.Wohngebaeude || risikoVertrag.ArtID == BT_ST_RisikoSparte.Hausrat)
                    BT_AnalyseEfiFactory.Wohnflaeche.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertImmobilie);

                if (risikoVertrag.ArtID == BT_ST_RisikoSparte.Wohngebaeude)
                    BT_AnalyseEfiFactory.WohnenBaujahr.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertImmobilie);

                if (risikoVertrag.ArtID != BT_ST_RisikoSparte.FahrradKomposit)
                    BT_AnalyseEfiFactory.SbWert.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);

                BT_AnalyseEfiFactory.Beitrag.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
                BT_AnalyseEfiFactory.Zahlweise.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
                BT_AnalyseEfiFactory.Notiz.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
            }
            // Resubmission is added in both modes, after all other fields, and is built from the
            // contract itself.
            BT_AnalyseEfiFactory.Wiedervorlage(risikoVertrag).AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag);
        }

        // Erfassungsgruppe Gebäude
        internal void AddEfiWohngebaeude(BT_ErfassungsfeldInfo gruppeVertrag, BT_Analyseparameter parameterliste, BT_KompositVertrag risikoVertrag)
        {
            // Only building contracts get the value type and building value; every other type
            // leaves the group unchanged.
            if (risikoVertrag.ArtID == BT_ST_RisikoSparte.Wohngebaeude)
            {

                BT_AnalyseEfiFactory.WohnenGebaeudeWertTyp.AddTo(gruppeVertrag, parameterliste, GetWertImmobilie);
                BT_AnalyseEfiFactory.WohnenGebaeudeWert(parameterliste).AddTo(gruppeVertrag, parameterliste, GetWertImmobilie);
            }
        }

        /// <summary>
        /// Adds a "Versicherte Gefahren" heading and peril checkboxes to the group. A building
        /// contract gets four (fire, tap water, storm, natural hazards), but only outside quick
        /// check. A household contents contract gets five, whatever istSchnellCheck is. Other
        /// contract types get nothing, and each checkbox also receives
        /// SetStandartWertKompositVertraege as a callback.
        /// </summary>
        internal void AddEfiVersicherteGefahren(BT_ErfassungsfeldInfo efiGruppeWohnungHaus, BT_Analyseparameter parameterliste, bool istSchnellCheck)
        {
            var risikoVertrag = parameterliste.Vertrag as BT_KompositVertrag;

            if (risikoVertrag.ArtID == BT_ST_RisikoSparte.Wohngebaeude && !istSchnellCheck)
            {
                // The heading key differs per contract type, and the Persistent and
                // IgnorierePersonBezug marks are set on the heading before it is added.
                var oberpunktGefahren = BT_ErfassungsfeldFabrik.InfoOberpunkt("OberpunktVersicherteGefahrenWohngebaeude", "Versicherte Gefahren");
                oberpunktGefahren.AddKennzeichen(BT_Kennzeichen.Persistent);
                oberpunktGefahren.AddKennzeichen(BT_Kennzeichen.IgnorierePersonBezug);
                oberpunktGefahren.AddTo(efiGruppeWohnungHaus);
                BT_AnalyseEfiFactory.VersicherteGefahrenFeuer.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
                BT_AnalyseEfiFactory.VersicherteGefahrenLeitungswasser.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
                BT_AnalyseEfiFactory.VersicherteGefahrenSturm.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
                BT_AnalyseEfiFactory.VersicherteGefahrenElementar.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
            }
            if (risikoVertrag.ArtID == BT_ST_RisikoSparte.Hausrat)
            {
                var oberpunktGefahren = BT_ErfassungsfeldFabrik.InfoOberpunkt("OberpunktVersicherteGefahrenHausrat", "Versicherte Gefahren");
                oberpunktGefahren.AddKennzeichen(BT_Kennzeichen.Persistent);
                oberpunktGefahren.AddKennzeichen(BT_Kennzeichen.IgnorierePersonBezug);
                oberpunktGefahren.AddTo(efiGruppeWohnungHaus);
                BT_AnalyseEfiFactory.VersicherteGefahrenElementarHausrat.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
                BT_AnalyseEfiFactory.VersicherteGefahrenRueckstau.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
                BT_AnalyseEfiFactory.VersicherteGefahrenUeberspannung.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
                BT_AnalyseEfiFactory.VersicherteGefahrenElektronik.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
                BT_AnalyseEfiFactory.VersicherteGefahrenFahrrad.AddTo(efiGruppeWohnungHaus, parameterliste, GetWertGebaeudeHausratVertrag, false, SetStandartWertKompositVertraege, false);
            }
        }
        #endregion

        #region Übergreifende Methoden

        /// <summary>
        /// Getter for composite contract rows: the four property keys are read from the property,
        /// and every other key falls through to the generic existing-contract reader.
        /// </summary>
        private object GetWertKompositVertraege(BT_ErfassungsfeldInfo efiVertragsAttribut, object bipro)
        {
            var liste = bipro as BT_Analyseparameter;
            var risikoVertrag = liste.Vertrag as BT_KompositVertrag;
            var person = liste.Person;
            switch (efiVertragsAttribut.Schluessel)
            {
                case "WohnenGebaeudeWertTyp":
                case "WohnenGebaeudeWert":
                case "WohnenBaujahr":
                case "WohnenFlaeche":
                    return GetWertImmobilie(efiVertragsAttribut, liste);
                case "WeitereEingabe":
                    // The "add another" checkbox always starts unticked; SetWertKompositVertraege
                    // creates a contract only when it comes back as true.
                    return false;
                default:
                    return GetWertBestehenderVertragObj(efiVertragsAttribut, liste);
            }
        }

        #endregion

        #region Haus und Gut

        /// <summary>
        /// Dispatches each child group of the tab by its key to the matching write-back. Groups
        /// with any other key are ignored.
        /// </summary>
        public void SetTabHabUndGut(BT_ErfassungsfeldInfo expander)
        {
            foreach (var efiGruppe in expander.KindInfos)
            {
                switch (efiGruppe.Schluessel)
                {
                    case "GrpHausrat":                  SetWertKompositVertraege(efiGruppe, BT_GruppeRisikoSparte.Hausrat);               break;
                    case "GrpWohngebaedeHausrat":       SetWertKompositVertraege(efiGruppe, BT_GruppeRisikoSparte.Wohngebaeude);          break;
                    case "GrpGlasversicherung":         SetWertKompositVertraege(efiGruppe, BT_GruppeRisikoSparte.Glas);                  break;
                    case "GrpWeitereHabUndGut":         SetWertKompositVertraege(efiGruppe, BT_GruppeRisikoSparte.Weitere);      break;
                    case "GruppeButtonZeile":           SetWertWeitereEingaben(efiGruppe, BT_ST_TeilanalyseArt.HabUndGut);                break;
                }
            }
        }

        /// <summary>
        /// Writes one group's rows back into the customer's data. Each row key ends in a zero-based
        /// index into the customer's contracts of risikoGruppe, sorted by
        /// NummerImVersicherungscheck. Within a row, attributes are applied by key: the sparte, the
        /// property values, the create checkbox, and everything else through the generic
        /// existing-contract setter.
        /// </summary>
        private void SetWertKompositVertraege(BT_ErfassungsfeldInfo efiKompositVertraege, BT_GruppeRisikoSparte? risikoGruppe)
        {
            List<BT_VertragVerwaltung> neuerVertragMerkhilfe = new List<BT_VertragVerwaltung>();
            var person = this.KundeAlsPerson;
            var analysePartnerDaten = person.GetAnalysePartnerDaten();

            foreach (var efiPersVers in efiKompositVertraege.KindInfos)
            {
                // Drops as many characters as the prefix has, so "GrpKundeVersorgungRisiko2" gives
                // "2" and row index 2. A non-numeric rest skips the row. Each child key must be at
                // least as long as the prefix, or Substring throws.
                var nummerString = efiPersVers.Schluessel.Substring("GrpKundeVersorgungRisiko".Length);
                int nummer = 0;
                if (Int32.TryParse(nummerString, out nummer))
                {
                    // The list is fetched and sorted again for every row. With contracts numbered
                    // 5, 1 and 3, the sorted order is 1, 3, 5, so row 1 maps to the contract
                    // numbered 3.
                    var kompositVertraege = GetKompositVertraege(analysePartnerDaten, risikoGruppe);
                    kompositVertraege.Sort(VersorgungBasis.BT_VersorgungBasis.CompareNummerImVersicherungscheck);
                    // ElementAtOrDefault returns null past the end; with two contracts, row 2 has
                    // no contract, and only the create checkbox can act on it.
                    var vertrag = kompositVertraege.ElementAtOrDefault(nummer);
                    // A fresh parameter object per row; its Vertrag is set only in the branches
                    // that need it.
                    var neueListeMitAttributen = new BT_Analyseparameter { Person = person, Analyse = Analyse };
                    // Rows marked for deletion are only collected here, and only when a contract
                    // exists for them.
                    if (BT_DMSchnittstelleErweiterungen.IstDatenLoeschen(efiPersVers) && vertrag != null)
                        neuerVertragMerkhilfe.Add(new BT_VertragVerwaltung(person, vertrag, false));

                    foreach (var efiVertragsAttribut in efiPersVers.KindInfos)
                    {
                        switch (efiVertragsAttribut.Schluessel)
                        {
                            case "VtrgSparte":
                                neueListeMitAttributen.Vertrag = vertrag;
                                // The selected sparte text is written into the parameter object
                                // for the row's contract.
                                BT_RisikoSparteInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(efiVertragsAttribut), neueListeMitAttributen);
                                break;
                            case "WohnenGebaeudeWertTyp":
                            case "WohnenGebaeudeWert":
                            case "WohnenBaujahr":
                            case "WohnenFlaeche":
                                neueListeMitAttributen.Vertrag = vertrag;
                                SetWertImmobilie(efiVertragsAttribut, neueListeMitAttributen);
                                break;
                            case "VertragVorhanden":
                            case "WeitereEingabe":
                                // Unticked or null means no new contract.
                                if (BT_DMSchnittstelleErweiterungen.WertBool(efiVertragsAttribut) != true)
                                    break;

                                // The contract type follows the group; a null or unlisted group
                                // gets a plain BT_KompositVertrag with no ArtID set.
                                var neuerKompositVertrag =
                                    risikoGruppe == BT_GruppeRisikoSparte.Glas ? new BT_KompositVertrag { ArtID = BT_ST_RisikoSparte.GlasKomposit } :
                                    risikoGruppe == BT_GruppeRisikoSparte.Hausrat ? new BT_HausratVertrag { ArtID = BT_ST_RisikoSparte.Hausrat } :
                                    risikoGruppe == BT_GruppeRisikoSparte.Wohngebaeude ? new BT_WohngebaeudeVertrag { ArtID = BT_ST_RisikoSparte.Wohngebaeude } :
                                    risikoGruppe == BT_GruppeRisikoSparte.Weitere ? new BT_KompositVertrag { ArtID = BT_ST_RisikoSparte.WeitereHabUndGutKomposit } :
                                    risikoGruppe == BT_GruppeRisikoSparte.Haftpflicht ? new BT_PrivatHaftpflichtVertrag { ArtID = BT_ST_RisikoSparte.PrivatHaftpflicht } : new BT_KompositVertrag();
                                // The number is derived from the row's sorted list
                                // kompositVertraege, which determines where the new contract lands
                                // in the index order used above.
                                neuerKompositVertrag.NummerImVersicherungscheck = BT_VertragVerwaltung.BestimmeNaechsteNummerImVersicherungscheck(kompositVertraege);
                                // Only building and household contracts get a property created,
                                // which the Wohnen fields read and write.
                                if (risikoGruppe == BT_GruppeRisikoSparte.Hausrat || risikoGruppe == BT_GruppeRisikoSparte.Wohngebaeude)
                                    Analyse.LegeImmobilieAn(neuerKompositVertrag);
                                analysePartnerDaten.BestehenderVertrag.Add(neuerKompositVertrag);
                                // The row's grandparent key is registered so that expander is
                                // shown open; the null-conditional skips rows without a
                                // grandparent.
                                if (efiVertragsAttribut.ElternInfo?.ElternInfo != null)
                                    AddAufzuklappenderExpander(efiVertragsAttribut.ElternInfo.ElternInfo.Schluessel);
                                break;
                            default:
                                // Without a contract for the row, plain attributes are dropped.
                                if (vertrag != null)
                                {
                                    neueListeMitAttributen.Vertrag = vertrag;
                                    neueListeMitAttributen.Person = person;
                                    SetWertBestehenderVertragObj(efiVertragsAttribut, neueListeMitAttributen);
                                }
                                break;
                        }
                    }
                }
            }
            // The deletion runs after all groups are processed, for every group marked for
            // deletion.
            foreach (BT_VertragVerwaltung vertragVerwaltung in neuerVertragMerkhilfe)
                vertragVerwaltung.LoescheVertag(Daten);
        }

        /// <summary>
        /// Group label taken from the kind of insurance of the given contract.
        /// </summary>
        private void CreateEfiAnzeigeText(BT_ErfassungsfeldInfo efiGruppeHaftpflicht, BT_KompositVertrag vertrag)
        {
            efiGruppeHaftpflicht.AnzeigeText = BT_Versorgungsanalyse.GetTextArtDerVersicherung(vertrag);
        }

        /// <summary>
        /// Fixed labels per group; for null or any other group the existing label stays unchanged.
        /// </summary>
        private void CreateEfiAnzeigeText(BT_ErfassungsfeldInfo efiGruppeWohnungHaus, BT_GruppeRisikoSparte? gruppe)
        {
            if (gruppe == BT_GruppeRisikoSparte.Hausrat)
                efiGruppeWohnungHaus.AnzeigeText = "Hausrat";
            if (gruppe == BT_GruppeRisikoSparte.Glas)
                efiGruppeWohnungHaus.AnzeigeText = "Glas";
            if (gruppe == BT_GruppeRisikoSparte.Haftpflicht)
                efiGruppeWohnungHaus.AnzeigeText = "Haftpflichtversicherung";
            if (gruppe == BT_GruppeRisikoSparte.Wohngebaeude)
                efiGruppeWohnungHaus.AnzeigeText = "Wohngebäude";
            if (gruppe == BT_GruppeRisikoSparte.Weitere)
                efiGruppeWohnungHaus.AnzeigeText = "Weitere Werte";
        }

        /// <summary>
        /// Builds the statutory pension tree: a root, one group with a subgroup for the customer,
        /// another for the spouse or partner if there is one, and the optional button row.
        /// </summary>
        public BT_ErfassungsfeldInfo AddEfisGesetzlicheRenten()
        {
            var personKunde = KundeAlsPerson;
            var efiSGesetzlicheRente = new BT_ErfassungsfeldInfo("GesetzlicheRente");
            var efiGruppeRenten = new BT_ErfassungsfeldInfo("GrpGesetzlicheRente", "Gesetzliche Rentenversicherung");
            // For civil servants the group label becomes "Beamtenversorgung" in place of the
            // statutory pension label.
            if (personKunde.IstBeamter())
                efiGruppeRenten.AnzeigeText = "Beamtenversorgung";
            efiSGesetzlicheRente.Add(efiGruppeRenten);

            efiGruppeRenten.Add(GetGruppeGesetzlicheRente(personKunde, BT_PersonArt.Kunde));
            if (EhegatteBzwLebenspartner != null)
                efiGruppeRenten.Add(GetGruppeGesetzlicheRente(EhegatteBzwLebenspartner, BT_PersonArt.Partner));

            // The button row can be null, in which case the root only holds the pension group.
            var zeileAllgButtons = GetBiproButtonZeile();
            if (zeileAllgButtons != null)
                zeileAllgButtons.AddTo(efiSGesetzlicheRente);

            return efiSGesetzlicheRente;
        }

        private BT_ErfassungsfeldInfo GetGruppeGesetzlicheRente(BT_Person person, BT_PersonArt personArt)
        {
            // The text form of personArt is appended to the key, so the customer and partner
            // groups get distinct keys.
            var efiGruppePerson = new BT_ErfassungsfeldInfo("GruppeVersorgung" + personArt);
            // If either the occupation status or the birth date is missing, the group holds only a
            // persistent hint and no input fields.
            if (string.IsNullOrEmpty(person.GetBerufsstand()) || !person.Geburtsdatum_DateTime.HasValue)
            {
                efiGruppePerson.AnzeigeText = "Die Erfassung der \"Gesetzliche Rentenversicherung\" des " + personArt + " ist nur möglich, wenn \"Stellung im Beruf\" und \"Geburtsdatum\" (Personen) erfasst ist.";
                efiGruppePerson.AddKennzeichen(BT_Kennzeichen.Persistent);
            }
            else
            {
                // Otherwise the group is labelled with the person's display name and gets the
                // pension-start fields followed by the statutory provision fields.
                efiGruppePerson.AnzeigeText = GetAnzeigenameDerPerson(person, string.Empty);
                AddEfisRentenBeginn(person, efiGruppePerson);
                AddEfisGesetzlicheVersorgung(person, efiGruppePerson);
            }
            return efiGruppePerson;
        }
        #endregion

    }
}
