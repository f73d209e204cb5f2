/*
 * Gives typed access to a household-contents product on top of the shared property base. The
 * constructor looks up five covers by type ID once and keeps them in fields, each null when the
 * product lacks that cover. The sum, hazard-zone and backflow queries read from those fields.
 * GetGefahrenDeckung supplies the main cover ID the abstract base requires, choosing it by line of
 * business.
 */
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Sach;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;

namespace OBRENIX.Businesslogik.BiPROZugriff.Sach
{
    public class BiPROZugriffHausrat : BiPROZugriffSach, IBiPROZugriffHausrat
    {
        /// <summary>
        /// Set once in the constructor; the ?. leaves a field null when GetDeckungMitArtId finds no
        /// matching cover.
        /// </summary>
        private readonly BT_Deckung BasisSchutz;
        private readonly BT_Deckung KomplettSchutz;
        private readonly BT_Deckung FahrradSchutz;
        private readonly BT_Deckung RückstauSchutz;
        private readonly BT_Deckung ÜberspannungsSchutz;

        public BiPROZugriffHausrat(BT_SUHVersicherung produktDaten, Interfaces.IBiPROZugriffTAA antragsZugriff, BT_Verkaufsprodukt verkaufsprodukt) : base(produktDaten, antragsZugriff, verkaufsprodukt)
        {
            BasisSchutz = GetDeckungMitArtId(BT_EnumDeckungErweitert.BasisSchutz)?.GetDeckung();
            KomplettSchutz = GetDeckungMitArtId(BT_EnumDeckungErweitert.KomplettSchutz_1317)?.GetDeckung();
            FahrradSchutz = GetDeckungMitArtId(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302)?.GetDeckung();
            RückstauSchutz = GetDeckungMitArtId(BT_EnumDeckungBasis.Elementar_1201)?.GetDeckung();
            ÜberspannungsSchutz = GetDeckungMitArtId(BT_EnumDeckungBasis.HausratUeberspannungsschaeden_1306)?.GetDeckung();
        }

        /// <summary>
        /// For the glass line, returns the complete-protection ID if that cover exists, and
        /// otherwise the basic-protection ID without checking for it. For any other line,
        /// Hausrat_1301 wins over Mobiliarverglasung_1102, and MobiliarUndGebaeudeverglasung_1104
        /// is returned as the fallback even when it is absent. Example: a non-glass product that
        /// has only 1102 yields 1102.
        /// </summary>
        protected internal override BT_EnumDeckungBasis GetGefahrenDeckung()
        {
            if (GetSparte() == BT_ST_Sparte.Glasversicherung_110)
            {
                if (IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.KomplettSchutz_1317))
                {
                    return BT_EnumDeckungErweitert.KomplettSchutz_1317;
                }
                else
                {
                    return BT_EnumDeckungErweitert.BasisSchutz;
                }
            }
            else
            {
                if (IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Hausrat_1301))
                {
                    return BT_EnumDeckungBasis.Hausrat_1301;
                }
                else if (IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Mobiliarverglasung_1102))
                {
                    return BT_EnumDeckungBasis.Mobiliarverglasung_1102;
                }
                else
                {
                    return BT_EnumDeckungBasis.MobiliarUndGebaeudeverglasung_1104;
                }
            }
        }

        public bool ExistiertVersicherungssumme()
        {
            return IstVersicherungssummeOderLeistungVorhanden(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        public decimal? GetVersicherungssumme()
        {
            return HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        /// <summary>
        /// Passes the cached bicycle cover, which may be null, to the inherited helper together
        /// with the Versicherungssumme entry type.
        /// </summary>
        public bool? ExistiertFahrradSchutzVersicherungssumme()
        {
            return IstVersicherungssummeOderLeistungVorhanden(FahrradSchutz, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        public decimal? GetFahrradSchutzVersicherungssummeWert()
        {
            return HoleWertAusVersicherungssummeOderLeistung(FahrradSchutz, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        public BT_ST_Werteinheit? GetFahrradSchutzVersicherungssummeWerteinheit()
        {
            return HoleWerteinheitAusVersicherungssummeOderLeistung(FahrradSchutz, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        public bool? ExistiertÜberspannungsSchutzVersicherungssumme()
        {
            return IstVersicherungssummeOderLeistungVorhanden(ÜberspannungsSchutz, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        public decimal? GetÜberspannungsSchutzVersicherungssummeWert()
        {
            return HoleWertAusVersicherungssummeOderLeistung(ÜberspannungsSchutz, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }

        /// <summary>
        /// Where is a hazard zone of the natural hazard kind; ToList adds nothing to Any, and the
        /// result is null only when the product has no basic protection cover.
        /// </summary>
        public bool? ExistiertBasisSchutzGefahrenzone()
        {
            return BasisSchutz?.Gefahrenzone.Where(g => g.ArtID == BT_ST_Gefahrenzone.Gefaehrdungsklasse_021).ToList().Any();
        }

        public decimal? GetBasisSchutzGefahrenzoneWert()
        {
            // Gives the value of the first hazard zone of that class, or null when there is no
            // basic cover or no such zone.
            return BasisSchutz?.Gefahrenzone.Find(g => g.ArtID == BT_ST_Gefahrenzone.Gefaehrdungsklasse_021)?.Wert;
        }

        public bool? ExistiertKomplettSchutzGefahrenzone()
        {
            return KomplettSchutz?.Gefahrenzone.Where(g => g.ArtID == BT_ST_Gefahrenzone.Gefaehrdungsklasse_021).ToList().Any();
        }

        public decimal? GetKomplettSchutzGefahrenzoneWert()
        {
            return KomplettSchutz?.Gefahrenzone.Find(g => g.ArtID == BT_ST_Gefahrenzone.Gefaehrdungsklasse_021)?.Wert;
        }

        public bool ExistiertRückstauSchutzGefahr()
        {
            // Tests whether the cover stored for Elementar_1201 lists the backflow hazard
            // Rueckstau_M07.
            return RückstauSchutz.Gefahr.Contains(BT_EnumGefahrBasis.Rueckstau_M07);
        }

        public decimal? GetAnzahlDerVersichertenFahrräder()
        {
            // Looks up the bicycle-theft cover again instead of using the cached field. It then
            // returns that cover's Versicherungssumme value, which is the same entry
            // GetFahrradSchutzVersicherungssummeWert reads.
            var deckung = GetDeckungMitArtId(BT_EnumDeckungBasis.HausratFahrraddiebstahl_1302)?.GetDeckung();
            return HoleWertAusVersicherungssummeOderLeistung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
        }
    }
}
