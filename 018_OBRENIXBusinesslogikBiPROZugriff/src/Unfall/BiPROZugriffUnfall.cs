/*
 * Reads accident-insurance data from a BT_SUHVersicherung. The Existiert methods report whether a
 * cover with a given type id is present. The Get...Versicherungssumme methods read that cover's
 * insured sum through one private helper. Both use lookups inherited from the SUH product base.
 * The IstFA checks build on the sum readers, and the insured person's age is resolved through the
 * TAA access from the first cover found.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Unfall;
using SYRIVO.Net.DM.Zendelio.Unfall;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;

namespace OBRENIX.Businesslogik.BiPROZugriff.Unfall
{
    public class BiPROZugriffUnfall : BiPROZugriffSUHProdukt, IBiPROZugriffUnfall
    {
        /// <summary>
        /// The same object that was passed to the base constructor, kept under its concrete
        /// BT_SUHVersicherung type.
        /// </summary>
        public BT_SUHVersicherung UnfallVersicherung { get; }
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an
        /// IBiPROZugriffUnfall reference, and there it throws NotSupportedException.
        /// </summary>
        BT_EnumPaketErweitert IBiPROZugriffUnfall.GetPaket()
        {
            throw new System.NotSupportedException();
        }

        public BiPROZugriffUnfall(BT_SUHVersicherung produktDaten, IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt) : base(produktDaten, taaZugriff, verkaufsprodukt)
        {
            UnfallVersicherung = produktDaten;
        }


        /// <summary>
        /// Stricter than ExistiertInvaliditätsleistung: the cover must exist and must also yield a
        /// non-null insured sum.
        /// </summary>
        public bool IstFAInvaliditätsschutz()
        {
            return (GetInvaliditätsleistungVersicherungssumme() != null);
        }

        /// <summary>
        /// True only when the pension cover (0310) yields a non-null insured sum.
        /// </summary>
        public bool IstFARente()
        {
            return (GetRenteVersicherungssumme() != null);
        }


        /// <summary>
        /// Each Existiert method passes one cover type id to the inherited presence check and
        /// returns its answer unchanged.
        /// </summary>
        public bool ExistiertInvaliditätsleistung()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallInvaliditaet_0301);
        }

        public bool ExistiertRente()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.UnfallRente_0310);
        }

        public bool ExistiertTodesfallleistung()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallTod_0302);
        }

        public bool ExistiertÜbergangsleistung()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallUebergangsleistung_0305);
        }

        public bool ExistiertUnfallTagegeld()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallKrankentagegeld_0304);
        }

        public bool ExistiertKrankenhaustagegeld()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303);
        }

        public bool ExistiertKosmetischeOperationen()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallKosmetischeOperation_0306);
        }

        public bool ExistiertAktivSchadenhilfe()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallAssistance_0308);
        }

        public bool ExistiertKinderInvaliditätsschutzBeiKrankheit()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309);
        }

        public bool ExistiertRehaPlus()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.UnfallRehaPlus_0314);
        }

        public bool ExistiertSofortServiceUnfall()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.SofortServiceUnfall_0316);
        }

        public bool ExistiertFamilienSchutzbrief()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.FamilienSchutzBrief_0317);
        }

        public bool ExistiertKomplettSchutz()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.KomplettSchutz);
        }



        /// <summary>
        /// Each getter returns null when no cover with its type id exists, because the helper then
        /// passes a null cover on.
        /// </summary>
        public decimal? GetInvaliditätsleistungVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallInvaliditaet_0301);
        }

        public decimal? GetTodesfallleistungVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallTod_0302);
        }

        public decimal? GetÜbergangsleistungVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallUebergangsleistung_0305);
        }

        /// <summary>
        /// Reads the daily allowance cover (0304), as GetTagegeldVersicherungssumme does.
        /// </summary>
        public decimal? GeTagegeldVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallKrankentagegeld_0304);
        }

        /// <summary>
        /// This reads cover 0304, which ExistiertUnfallTagegeld also checks, while
        /// GetKrankenhaustagegeldVersicherungssumme reads 0303.
        /// </summary>
        public decimal? GetTagegeldVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallKrankentagegeld_0304);
        }

        public decimal? GetKrankenhaustagegeldVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallKrankenhaustagegeld_0303);
        }

        public decimal? GetKosmetischeOperationenVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallKosmetischeOperation_0306);
        }

        public decimal? GetAktivSchadenhilfeVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallAssistance_0308);
        }

        public decimal? GetKinderInvaliditätsschutzBeiKrankheitVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis.UnfallKinderInvaliditaet_0309);
        }

        /// <summary>
        /// Uses the extended cover id 0310, which the helper accepts as its BT_EnumDeckungBasis
        /// parameter.
        /// </summary>
        public decimal? GetRenteVersicherungssumme()
        {
            return GetVersicherungssummeAusDeckung(BT_EnumDeckungErweitert.UnfallRente_0310);
        }

        /// <summary>
        /// Finds the cover by type id and takes its GetDeckung() result, or null when no cover is
        /// found. It then reads the entry marked Versicherungssumme rather than a benefit value.
        /// </summary>
        private decimal? GetVersicherungssummeAusDeckung(BT_EnumDeckungBasis artIdDeckung)
        {
            var deckung = GetDeckungMitArtId(artIdDeckung)?.GetDeckung();
            return HoleWertAusVersicherungssummeOderLeistung(deckung,
                                                                       BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        /// <summary>
        /// Only the first Elementarprodukt that is a BT_Deckung is examined, and the method returns
        /// as soon as it finds one. Null comes back when no element is a BT_Deckung or when the
        /// lookup yields no person.
        /// </summary>
        public int? GetAlterDerVersichertenPerson()
        {
            foreach (var produkt in Produkt.Elementarprodukt)
            {
                var versicherungsArt = produkt as BT_Deckung;
                if (versicherungsArt != null)
                {
                    // PartnerID becomes null when the cover has no insured person, and it is
                    // passed to the lookup as it is.
                    var versichertePersonId = versicherungsArt.VersichertePerson?.PartnerID;

                    return TaaZugriff.GetPersonMitId(versichertePersonId)?.Alter;
                }
            }

            return null;
        }
    }
}
