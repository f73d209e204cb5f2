/*
 * Looks up the value of one field of a consultation form, chosen by the field's Schluessel key,
 * from the employer consultation data. GetWertEfiBisherigeBav reads the BestehendeBav data and its
 * RegelungBav and InformationArbeitnehmer lists. It hands the contract-level keys on to
 * GetWertEfiBestehenderBavVertrag, which reads the single existing contract.
 * GetWertEfiWeitereWunesche reads the consultation's Wunsch list. Each method returns the value as
 * a plain object, or null for an unknown key or missing data.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BavOF.Beratungsbogen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF
        : BT_BavBasis
    {
        private Object GetWertEfiBisherigeBav(BT_ErfassungsfeldInfo efi)
        {
            // When the consultation has no BestehendeBav, every key returns null, including
            // BavVorhanden, which otherwise defaults to false.
            var bba = GetBeratungArbeitgeber(true).BestehendeBav;
            if (bba == null)
                return null;

            switch (efi.Schluessel)
            {
                case "BavVorhanden":
                    // BavVorhanden is not taken from bba but from the company data of the insured
                    // person's first employer. It falls back to false when there is no employer or
                    // the employer has no company data.
                    var ag = Daten.GetArbeitgeber(VersichertePerson.PartnerID).FirstOrDefault();
                    if (ag != null)
                    {
                        var ud = ag.GetUnternehmensdaten();
                        if (ud != null)
                            return ud.BavVorhanden;
                    }
                    return false;
                case "GruppenVertragVorhanden":
                    return bba.GruppenVertragVorhanden;
                case "GruppenVertragBei":
                    return bba.GruppenVertragBei;
                case "Einzelzusage":
                    // Each of the four RegelungBav keys checks whether any entry of that kind
                    // exists. Duplicates change nothing, and an empty list gives false.
                    return bba.RegelungBav.Any(x => x.ArtId == BT_ST_RegelungBav.Einzelzusage);
                case "VersorgungsordnungBisherigeBav":
                    return bba.RegelungBav.Any(x => x.ArtId == BT_ST_RegelungBav.Versorgungsordnung);
                case "Betriebsvereinbarung":
                    return bba.RegelungBav.Any(x => x.ArtId == BT_ST_RegelungBav.Betriebsvereinbarung);
                case "BisherigeBavTarifvertrag":
                    return bba.RegelungBav.Any(x => x.ArtId == BT_ST_RegelungBav.Tarifvertrag);
                case "AgBeitragTarifvertrag":
                    return bba.ArbeitgeberbeitragAufgrundTarifvertrag;
                case "AnzahlEntgeltumwandler":
                    return bba.AnzahlEntgeltumwandlungen;
                case "Mitarbeitergespraech":
                    // The three InformationArbeitnehmer keys follow the same any-match rule as the
                    // RegelungBav keys.
                    return bba.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Mitarbeitergespraech);
                case "Betriebsversammlung":
                    return bba.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Betriebsversammlung);
                case "Aushang":
                    return bba.InformationArbeitnehmer.Any(x => x.ArtId == BT_ST_InformationArbeitnehmer.Aushang);
                case "WeitereInformationsform":
                    // Only the first Rundschreiben entry is read. Its Form is returned, or null
                    // when there is no such entry.
                    var iaw = bba.InformationArbeitnehmer.FirstOrDefault(x => x.ArtId == BT_ST_InformationArbeitnehmer.Rundschreiben);
                    if (iaw != null)
                        return iaw.Form;
                    return null;
                case "AufklaerungDokumentiert":
                    return bba.AufklaerungDokumentiert;
                case "LetzteInformierung":
                    return bba.LetzteInformierungZeitraum;
                case "UmwandlungVwl":
                    return bba.UmwandlungVwlInBav;
                case "UmwandlungSonderzahlungen":
                    return bba.UmwandlungSonderzahlungInBav;
                // These five keys belong to the contract record rather than to bba.
                // HinweisBestehendeBav is handled by the contract method but is not routed here,
                // so from this method it reaches default and returns null.
                case "Durchfuehrungsweg":
                case "BavVertragWeitereAngaben":
                case "Finanzierungsform":
                case "StellungImBeruf":
                case "Anbieter":
                    return GetWertEfiBestehenderBavVertrag(efi);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Asks GetBestehenderBavVertrag with false, unlike the true passed to
        /// GetBeratungArbeitgeber above. Without a contract, every key returns null.
        /// </summary>
        private Object GetWertEfiBestehenderBavVertrag(BT_ErfassungsfeldInfo efi)
        {
            var bv = GetBestehenderBavVertrag(false);
            if (bv == null)
                return null;

            switch (efi.Schluessel)
            {
                case "Durchfuehrungsweg":
                    return bv.DurchfuehrungswegText;
                case "BavVertragWeitereAngaben":
                    return bv.WeitereAngaben;
                case "Finanzierungsform":
                    // When Create returns null, the break leads to the final return null.
                    var fi = BT_FinanzierungInfo.Create(bv);
                    // The FinanzForm value is returned as its ToString text, not as the enum value
                    // itself.
                    if (fi != null)
                        return fi.FinanzForm.ToString();
                    break;
                case "StellungImBeruf":
                    // The value comes from LeseBiproStellungImBeruf applied to the contract, not
                    // from a field of it.
                    return BAV.Auswahllisten.BT_StellungImBerufBavInfo.LeseBiproStellungImBeruf(bv);
                case "Anbieter":
                    return bv.Anbieter;
                case "HinweisBestehendeBav":
                    return bv.WeitereInformationen;

                default:
                    return null;
            }
            return null;
        }

        private Object GetWertEfiWeitereWunesche(BT_ErfassungsfeldInfo efi)
        {
            var ba = GetBeratungArbeitgeber(true);

            switch (efi.Schluessel)
            {
                case "BeratungsgespreachMitAnUndDoku":
                    // Each of the four yes/no wishes returns the Zustimmung of the first entry of
                    // its kind, or false when no such entry exists.
                    var w1 = ba.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.BeratungsgespraechMitAnUndDoku);
                    if (w1 != null)
                        return w1.Zustimmung;
                    return false;
                case "HoehereBeitraege":
                    var w2 = ba.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.HoeherenBeitragErmoeglichen);
                    if (w2 != null)
                        return w2.Zustimmung;
                    return false;
                case "TarifvertraglicheAltersversorgung":
                    var w3 = ba.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.TarifvertraglicheAltersversorgung);
                    if (w3 != null)
                        return w3.Zustimmung;
                    return false;
                case "AuswahlKonservativRenditeorientiert":
                    var w4 = ba.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.AuswahlKonservativRenditeorientiert);
                    if (w4 != null)
                        return w4.Zustimmung;
                    return false;
                case "TextfeldWeitereWuenscheBeduerfnisse":
                    // The free-text wish returns its Beschreibung, and null instead of false when
                    // absent, so callers can tell a missing text apart from a declined wish.
                    var w5 = ba.Wunsch.FirstOrDefault(x => x.ArtId == BT_ST_Wunsch.Weitere);
                    if (w5 != null)
                        return w5.Beschreibung;
                    return null;
                default:
                    return null;
            }
        }
    }
}
