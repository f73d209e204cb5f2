/*
 * Writes values entered in advisory form fields onto the employer side of the consultation: the
 * employer partner, its company data, the employer's conversation partner, the consultation's
 * prior-knowledge record and its further participants. The main setter first makes sure an
 * employer exists, creating and registering one if needed. It then dispatches on the field key and
 * hands the special-payment keys to SetWertEfiSonderzahlungen. SetWertEfiSonderzahlungen and
 * SetWertEfiBisherigeBavRegelung turn a checkbox into whether an entry with a given ArtId is
 * present in a list. SetWertBegruendungKundenentscheidungAbschluss routes each child field of an
 * expander to the setter for its key.
 */
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.BL.BavOF.Auswahllisten;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BT_BavBasis
    {
        #region Felder von Unternehmen und GF befüllen

        /// <summary>
        /// Writes one field value into the employer-related data, chosen by efi.Schluessel. Keys
        /// not named in the switch are ignored, but the employer and the prior-knowledge object may
        /// still have been created by then.
        /// </summary>
        private void SetWertEfiUnternehmenWuenscheBeduerfnisse(BT_ErfassungsfeldInfo efi)
        {
            // Without an insured person there is no PartnerID to look up the employer by, so
            // nothing is written or created.
            if (VersichertePerson == null)
            {
                return;
            }
            // A field flagged this way leaves the data untouched, and the early return also skips
            // creating an employer.
            if (efi.IstSetterNichtAufrufen())
            {
                return;
            }

            BT_Partner unternehmen;
            var arbeitgeber = Daten.GetArbeitgeber(VersichertePerson.PartnerID);
            // With no employer on record, a new BT_JuristischePerson is created and registered
            // through Daten.SetArbeitgeber before any value is written. Later calls for the same
            // person then find it instead of creating another.
            if (!arbeitgeber.Any())
            {
                unternehmen = new BT_JuristischePerson();
                Daten.SetArbeitgeber(VersichertePerson, unternehmen);
            }
            else
            {
                // If several employers are returned, only the first one receives the values.
                unternehmen = arbeitgeber.FirstOrDefault();
            }
            var unternehmensdaten = unternehmen.GetUnternehmensdaten();
            // Both objects are fetched for every key, even when the key writes to neither of them.
            var gfBeratung = GetGespraechspartnerBeratungArbeitgeber(true);
            var beratung = GetBeratungArbeitgeber(true);
            var kenntnisse = beratung.BeratungVorkenntnisKunde;
            // Creating the prior-knowledge object here lets UmfassendeBeratung and
            // VerwendeteInformation be written on a consultation that has none yet.
            if (beratung.BeratungVorkenntnisKunde == null)
                beratung.BeratungVorkenntnisKunde = new BT_BeratungVorkenntnisKunde();
            // Re-read after the null check, so kenntnisse points at the object stored on beratung,
            // including one that was just created. The value taken before the check would still be
            // null in that case.
            kenntnisse = beratung.BeratungVorkenntnisKunde;
            switch (efi.Schluessel)
            {
                case "Vorname":
                    gfBeratung.Vorname = efi.WertText();
                    break;
                case "Funktion":
                    gfBeratung.Funktion = efi.WertText();
                    break;
                case "Branche":
                    unternehmensdaten.Branche = efi.WertText();
                    break;
                case "Gruendungsdatum":
                    // Only a BT_JuristischePerson has a founding date. For any other partner type
                    // the entered date is dropped without an error.
                    var juristischerAnsprechpart = unternehmen as BT_JuristischePerson;
                    if (juristischerAnsprechpart != null)
                        juristischerAnsprechpart.Gruendungsdatum_DateTime = efi.WertDatum();
                    break;
                case "Betriebsrat":
                    unternehmensdaten.Betriebsrat = efi.WertBool();
                    break;
                case "TarifvertragName":
                    unternehmensdaten.TarifvertragName = efi.WertText();
                    break;
                case "Mindestlohn":
                    unternehmensdaten.MindestlohnText = efi.WertText();
                    break;
                case "WeitereGespraechsteilnehmer1":
                    // Only the first further participant is served by this key. If the list is
                    // empty, a participant is created and named. Otherwise the first
                    // BT_GespraechsPartner entry is resolved to its partner through PartnerID, and
                    // that partner is renamed.
                    if (!beratung.WeitereGespraechsTeilnehmer.Any())
                    {
                        LegeWeiterenGespraechsteilnehmerAn().SetNameLang(efi.WertText());
                    }
                    else
                    {
                        var weitererGespraecheteilnehmer = beratung.WeitereGespraechsTeilnehmer.OfType<BT_GespraechsPartner>().FirstOrDefault();
                        Daten.GetPartner(weitererGespraecheteilnehmer.PartnerID).SetNameLang(efi.WertText());
                    }
                    break;
                case "UmfassendeBeratung":
                    kenntnisse.BenoetigtUmfassendeBeratung = efi.WertBool();
                    break;
                case "VerwendeteInformation":
                    kenntnisse.VerwendeteInformation = efi.WertText();
                    break;
                case "AnzahlHaupterwerb":
                    unternehmensdaten.AnzahlHaupterwerb = efi.WertZahl();
                    break;
                case "AnzahlUeberBbgGrv":
                    unternehmensdaten.AnzahlUeberBbgGrv = efi.WertZahl();
                    break;
                case "AnzahlFamilienangehoerige":
                    unternehmensdaten.AnzahlFamilienangehoerige = efi.WertZahl();
                    break;
                case "AnzahlGeschaeftsfuehrer":
                    unternehmensdaten.AnzahlGeschaeftsfuehrer = efi.WertZahl();
                    break;
                case "AnzahlSonstigerAn":
                    unternehmensdaten.AnzahlSonstigerArbeitnehmer = efi.WertZahl();
                    break;
                case "VwlAgBeitrag":
                    unternehmensdaten.VwlArbeitgeberBeitrag = efi.WertDezimal();
                    break;
                case "VwlAzubis":
                    unternehmensdaten.VwlAzubis = efi.WertDezimal();
                    break;
                case "Fluktuationsrate":
                    // Unlike the other keys, the rate is not assigned to a property here. The raw
                    // text and the company data are both passed to
                    // BT_FluktuationsrateInfo.FuelleBiproFluktuationrate.
                    BT_FluktuationsrateInfo.FuelleBiproFluktuationrate(efi.WertText(), unternehmensdaten);
                    break;
                case "SonderzahlungUrlaubsgeld":
                // All three special-payment keys share one handler, which tells them apart by key
                // again.
                case "SonderzahlungWeihnachtsgeld":
                case "SonderzahlungTantiemen":
                    SetWertEfiSonderzahlungen(efi, unternehmensdaten);
                    break;

            }
        }

        /// <summary>
        /// Keeps at most one entry per payment type when adding. Example: from [Weihnachtsgeld],
        /// Urlaubsgeld true gives [Weihnachtsgeld, Urlaubsgeld]. Urlaubsgeld true again leaves the
        /// list unchanged. Urlaubsgeld false gives [Weihnachtsgeld] again.
        /// </summary>
        private void SetWertEfiSonderzahlungen(BT_ErfassungsfeldInfo efi, BT_Unternehmensdaten unternehmensdaten)
        {
            switch (efi.Schluessel)
            {
                case "SonderzahlungUrlaubsgeld":
                    var urlaub = efi.WertBool();
                    // Only a value equal to true adds an entry. Every other result of WertBool
                    // goes to the removal branch.
                    if (urlaub == true)
                    {
                        if (!unternehmensdaten.Sonderzahlung.Any(sonder => sonder.ArtId == BT_ST_Sonderzahlung.Urlaubsgeld))
                        {
                            unternehmensdaten.Sonderzahlung.Add(new BT_Sonderzahlung() { ArtId = BT_ST_Sonderzahlung.Urlaubsgeld });
                        }
                    }
                    else
                    {
                        // RemoveAll deletes every Urlaubsgeld entry, including duplicates that did
                        // not come from this method.
                        unternehmensdaten.Sonderzahlung.RemoveAll(sonder => sonder.ArtId == BT_ST_Sonderzahlung.Urlaubsgeld);
                    }
                    break;
                case "SonderzahlungWeihnachtsgeld":
                    var weihnachts = efi.WertBool();
                    if (weihnachts == true)
                    {
                        if (!unternehmensdaten.Sonderzahlung.Any(sonder => sonder.ArtId == BT_ST_Sonderzahlung.Weihnachtsgeld))
                        {
                            unternehmensdaten.Sonderzahlung.Add(new BT_Sonderzahlung() { ArtId = BT_ST_Sonderzahlung.Weihnachtsgeld });
                        }
                    }
                    else
                    {
                        // Clearing the checkbox removes all Weihnachtsgeld entries and leaves the
                        // other payment types in place.
                        unternehmensdaten.Sonderzahlung.RemoveAll(sonder => sonder.ArtId == BT_ST_Sonderzahlung.Weihnachtsgeld);
                    }
                    break;
                case "SonderzahlungTantiemen":
                    var tantiemen = efi.WertBool();
                    if (tantiemen == true)
                    {
                        if (!unternehmensdaten.Sonderzahlung.Any(sonder => sonder.ArtId == BT_ST_Sonderzahlung.Tantiemen))
                        {
                            unternehmensdaten.Sonderzahlung.Add(new BT_Sonderzahlung() { ArtId = BT_ST_Sonderzahlung.Tantiemen });
                        }
                    }
                    else
                    {
                        // Removes every Tantiemen entry, even when the list holds none, in which
                        // case nothing changes.
                        unternehmensdaten.Sonderzahlung.RemoveAll(sonder => sonder.ArtId == BT_ST_Sonderzahlung.Tantiemen);
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the same add-once and remove-all pattern to the arrangement types of an existing
        /// company pension scheme. Each key toggles exactly one ArtId, and a key not listed leaves
        /// RegelungBav unchanged.
        /// </summary>
        private void SetWertEfiBisherigeBavRegelung(BT_ErfassungsfeldInfo efi, BT_BestehendeBav bestehendeBav)
        {
            switch (efi.Schluessel)
            {
                case "Einzelzusage":
                    var einzelzusage = efi.WertBool();
                    if (einzelzusage == true)
                    {
                        // The Any check stops a second Einzelzusage entry when the field is set to
                        // true again.
                        if (!bestehendeBav.RegelungBav.Any(regelung => regelung.ArtId == BT_ST_RegelungBav.Einzelzusage))
                        {
                            bestehendeBav.RegelungBav.Add(new BT_RegelungBav() { ArtId = BT_ST_RegelungBav.Einzelzusage });
                        }
                    }
                    else
                    {
                        bestehendeBav.RegelungBav.RemoveAll(regelung => regelung.ArtId == BT_ST_RegelungBav.Einzelzusage);
                    }
                    break;
                case "Betriebsvereinbarung":
                    var betriebsvereinbarung = efi.WertBool();
                    if (betriebsvereinbarung == true)
                    {
                        // Setting the field to true adds a Betriebsvereinbarung entry only if none
                        // is present yet.
                        if (!bestehendeBav.RegelungBav.Any(regelung => regelung.ArtId == BT_ST_RegelungBav.Betriebsvereinbarung))
                        {
                            bestehendeBav.RegelungBav.Add(new BT_RegelungBav() { ArtId = BT_ST_RegelungBav.Betriebsvereinbarung });
                        }
                    }
                    else
                    {
                        bestehendeBav.RegelungBav.RemoveAll(regelung => regelung.ArtId == BT_ST_RegelungBav.Betriebsvereinbarung);
                    }
                    break;
                // The field key differs from the ArtId name: this key toggles
                // BT_ST_RegelungBav.Versorgungsordnung.
                case "VersorgungsordnungBisherigeBav":
                    var versorgungsordnungBisherigeBav = efi.WertBool();
                    if (versorgungsordnungBisherigeBav == true)
                    {
                        if (!bestehendeBav.RegelungBav.Any(regelung => regelung.ArtId == BT_ST_RegelungBav.Versorgungsordnung))
                        {
                            bestehendeBav.RegelungBav.Add(new BT_RegelungBav() { ArtId = BT_ST_RegelungBav.Versorgungsordnung });
                        }
                    }
                    else
                    {
                        bestehendeBav.RegelungBav.RemoveAll(regelung => regelung.ArtId == BT_ST_RegelungBav.Versorgungsordnung);
                    }
                    break;
                // This key toggles BT_ST_RegelungBav.Tarifvertrag, so its key is also not the
                // ArtId name.
                case "BisherigeBavTarifvertrag":
                    var tarifvertrag = efi.WertBool();
                    if (tarifvertrag == true)
                    {
                        if (!bestehendeBav.RegelungBav.Any(regelung => regelung.ArtId == BT_ST_RegelungBav.Tarifvertrag))
                        {
                            bestehendeBav.RegelungBav.Add(new BT_RegelungBav() { ArtId = BT_ST_RegelungBav.Tarifvertrag });
                        }
                    }
                    else
                    {
                        bestehendeBav.RegelungBav.RemoveAll(regelung => regelung.ArtId == BT_ST_RegelungBav.Tarifvertrag);
                    }
                    break;
            }
        }

        /// <summary>
        /// Begründung Kundenentscheidung Abschluss ohne Beratung
        /// </summary>
        private void SetWertBegruendungKundenentscheidungAbschluss(BT_ErfassungsfeldInfo expander)
        {
            // The expander itself holds no value. Only its child fields are written, one after
            // another in the order of KindInfos.
            foreach (var efi in expander.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "OberpunktKundenentscheidung":
                        SetWertKundenentscheidungArbeitgeber(efi);
                        break;
                    case "UeberschriftAbschluss":
                        SetWertAbschluss(efi);
                        break;
                    // Any child key other than the two above is handled as a justification text by
                    // SetWertEfiBegruendung, including keys that method may not recognise.
                    default:
                        SetWertEfiBegruendung(efi);
                        break;
                }
            }
        }
        #endregion
    }
}
