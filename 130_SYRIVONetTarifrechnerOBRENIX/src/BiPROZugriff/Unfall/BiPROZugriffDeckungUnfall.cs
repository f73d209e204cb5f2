/*
 * Wraps an elementary product that must be a BT_Deckung so that an accident tariff calculation can
 * read and write it. Type checks compare the cover's ArtID with cover-type constants. Sums and
 * benefits are looked up in Deckung.VersicherungssummeOderLeistung through BiPROZugriffProdukt,
 * usually by type and sometimes by an extra index text. Premiums and sums are written back to the
 * same Deckung object, so changes are visible to anyone holding it.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using System;
using static SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.AllgemeinesPrüfungsModul;
using static SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallspezifischeMeldungstexte;
using static SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.StandardRechenmodul;
using static SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein.ERundungsart;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall
{
    internal class BiPROZugriffDeckungUnfall : BiPROZugriffProduktbaustein
    {
        internal BT_Deckung Deckung { get; set; }

        /// <summary>
        /// The base constructor receives the element before the cast runs. Any element that is not
        /// a BT_Deckung throws an error built from ElementarProduktIstKeineDeckung and the
        /// element's Bezeichnung.
        /// </summary>
        public BiPROZugriffDeckungUnfall(BT_Elementarprodukt unfallDeckung) : base(unfallDeckung)
        {
            this.Deckung = unfallDeckung as BT_Deckung;
            if (this.Deckung == null)
            {
                throw ErstelleFehlermeldung(ElementarProduktIstKeineDeckung, unfallDeckung.Bezeichnung);
            }
        }

        /// <summary>
        /// Clears both the rate and the premium list, so a later calculation starts with no premium
        /// on this cover.
        /// </summary>
        internal void EntferneBeiträge()
        {
            this.Deckung.Beitragssatz = null;
            this.Deckung.Beitrag.Clear();
        }

        /// <summary>
        /// The percentage is converted to text with Kultur and passed as the extra argument
        /// alongside the Leistungsbeispiel type. The text therefore depends on that culture's
        /// number format.
        /// </summary>
        internal void FügeLeistungsbeispielHinzu(decimal leistungInEuro, decimal prozentsatz)
        {
            BiPROZugriffProdukt.AktualisiereOderErstelleVersicherungssummeOderLeistung(Deckung.VersicherungssummeOderLeistung, leistungInEuro, BT_EnumVersicherungssummeOderLeistungErweitert.Leistungsbeispiel, prozentsatz.ToString(Kultur));
        }

        /// <summary>
        /// Only the presence of a KrankenhaustagegeldMitGenesungsgeld entry counts; its value is
        /// not checked.
        /// </summary>
        internal bool GenesungsGeldIstAbgeschlossen()
        {
            return this.VersicherungssummeOderLeistungExistiert(BT_EnumVersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld);
        }

        internal BT_EnumDeckungBasis GetDeckungsArt()
        {
            return this.Deckung.ArtID;
        }

        internal string GetIdDerVersichertenPerson()
        {
            return GetVersichertePerson()?.PartnerID;
        }

        internal string GetIdDesVersichertenGegenstandes()
        {
            return GetVersichertenGegenstand()?.GegenstandID;
        }

        /// <summary>
        /// The person ID is preferred. A null or empty ID falls back to the first insured object's
        /// GegenstandID, which may itself be null.
        /// </summary>
        internal string GetIdDesVersichertenObjektes()
        {
            var personID = GetIdDerVersichertenPerson();
            return String.IsNullOrEmpty(personID) ? GetIdDesVersichertenGegenstandes() : personID;
        }

        /// <summary>
        /// Returns null when there is no LeistungAbTag entry or its Wert is null. Convert.ToInt32
        /// rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        internal int? GetKarenzzeitUnfallTagegeld()
        {
            var tag = GetWertInVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag);
            if (tag == null)
            {
                return null;
            }
            return Convert.ToInt32(tag.Value);
        }

        internal decimal? GetLaufzeit()
        {
            return this.Deckung.Dauer?.LaufzeitJahre;
        }

        /// <summary>
        /// Returns the Wertschluessel of the Progression entry, not its Wert. The result is null
        /// when no such entry exists.
        /// </summary>
        internal BT_EnumLeistungSchluesselBasis GetProgression()
        {
            return this.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Progression)?.Wertschluessel;
        }

        internal decimal? GetUnfallRentenInvaliditätsgrad()
        {
            return GetWertInVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbInvaliditaetsgrad);
        }

        /// <summary>
        /// Only the first entry is returned. Further insured objects are ignored, and an empty list
        /// gives null.
        /// </summary>
        internal BT_VersichertesObjekt GetVersichertenGegenstand()
        {
            if (this.Deckung.VersichertesObjekt.Count > 0)
            {
                return this.Deckung.VersichertesObjekt[0];
            }
            return null;
        }

        internal BT_VersichertePerson GetVersichertePerson()
        {
            return this.Deckung.VersichertePerson;
        }

        /// <summary>
        /// The insured person takes precedence. The cast gives both operands of ?? the common type
        /// BT_Objekt, and the result is null when neither exists.
        /// </summary>
        internal BT_Objekt GetVersichertesObjekt()
        {
            return (BT_Objekt)GetVersichertePerson() ?? GetVersichertenGegenstand();
        }

        internal decimal? GetVersicherungssumme()
        {
            return this.GetWertInVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        /// <summary>
        /// Without an index, the lookup is by type alone; the index is passed through unchanged.
        /// </summary>
        internal BT_VersicherungssummeOderLeistung GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis eigenschaft, string index = null)
        {
            return BiPROZugriffProdukt.GetVersicherungssummeOderLeistung(this.Deckung.VersicherungssummeOderLeistung, eigenschaft, index);
        }

        /// <summary>
        /// This and the following Ist methods compare ArtID with a single constant, taken from
        /// either BT_EnumDeckungBasis or BT_EnumDeckungErweitert.
        /// </summary>
        internal bool IstAktivSchadenhilfe()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallAssistance_0308;
        }

        internal bool IstFamilienSchutzbrief()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.FamilienSchutzBrief_0317;
        }

        internal bool IstInvaliditätsleistung()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallInvaliditaet_0301;
        }

        internal bool IstKinderInvaliditätsschutz()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309;
        }

        internal bool IstKomfortPlus()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.KomfortPlus_0322;
        }

        internal bool IstKosmetischeOperationen()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallKosmetischeOperation_0306;
        }

        internal bool IstKrankenhaustagegeld()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303;
        }

        internal bool IstKundenPlusMobil()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallKundenPlusMobil_0318;
        }

        internal bool IstRehaPlusErwachsener()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallRehaPlusMitManagementErwachsene_0313;
        }

        internal bool IstRehaPlusKinder()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallRehaPlusMitManagementKinder_0312;
        }

        internal bool IstRehaPlusSenior()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallRehaPlus_0314;
        }

        internal bool IstRente()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallRente_0310;
        }

        internal bool IstRoomingIn()
        {
            // This constant comes from the enum in SYRIVO.Net.DM.Zendelio.Allgemein, which is why
            // it is written with its full name.
            return this.GetDeckungsArt() == global::SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumDeckungErweitert.UnfallRoomingInFuer_0399;
        }

        internal bool IstSofortServiceUnfall()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.SofortServiceUnfall_0316;
        }

        internal bool IstTorraniaBasis()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallTorraniaBasis_0319;
        }

        internal bool IstTorraniaComfort()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallTorraniaComfort_0320;
        }

        internal bool IstStationäreZusatzversicherungBeiUnfall()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.StationaereZusatzversicherung_0321;
        }

        internal bool IstSuchBergungsUndRettungskosten()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallBergungskosten_0307;
        }

        internal bool IstTagegeld()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallKrankentagegeld_0304;
        }

        internal bool IstTodesfallleistung()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallTod_0302;
        }

        internal bool IstÜbergangsleistung()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungBasis.UnfallUebergangsleistung_0305;
        }

        internal bool IstUnfallSchutzbrief()
        {
            return this.GetDeckungsArt() == BT_EnumDeckungErweitert.UnfallSchutzbrief_0311;
        }

        /// <summary>
        /// The rate is stored as given, with no rounding, unlike the premium in SetDeckungsbeitrag.
        /// </summary>
        internal void SetBeitragssatz(decimal beitragssatz)
        {
            this.Deckung.Beitragssatz = beitragssatz;
        }

        /// <summary>
        /// The premium is rounded with KaufmännischAufZweiStellenRunden before being stored as the
        /// net premium, so only the rounded amount is kept.
        /// </summary>
        internal void SetDeckungsbeitrag(decimal beitrag)
        {
            beitrag = RundeGemäßRundungsart(beitrag, KaufmännischAufZweiStellenRunden);
            this.SetNettoBeitrag(beitrag);
        }

        /// <summary>
        /// Passes the amount as the Versicherungssumme type without an extra text argument, unlike
        /// FügeLeistungsbeispielHinzu.
        /// </summary>
        internal void SetVersicherungssumme(decimal betrag)
        {
            BiPROZugriffProdukt.AktualisiereOderErstelleVersicherungssummeOderLeistung(Deckung.VersicherungssummeOderLeistung, betrag, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        #region private members
        /// <summary>
        /// Returns null both when the entry is missing and when its Wert is null, so callers cannot
        /// tell these cases apart.
        /// </summary>
        private decimal? GetWertInVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis eigenschaft)
        {
            return this.GetVersicherungssummeOderLeistung(eigenschaft)?.Wert;
        }

        /// <summary>
        /// Checks only for existence, matching by type without an index.
        /// </summary>
        private bool VersicherungssummeOderLeistungExistiert(BT_EnumVersicherungssummeOderLeistungBasis eigenschaft)
        {
            return this.GetVersicherungssummeOderLeistung(eigenschaft) != null;
        }
        #endregion
    }
}
