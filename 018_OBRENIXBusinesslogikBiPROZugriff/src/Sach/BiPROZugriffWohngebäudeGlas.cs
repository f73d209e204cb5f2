/*
 * Building-glass product that chooses its main cover and finds the insured glass item through it.
 * GetGefahrenDeckung prefers Mobiliarverglasung_1102 and otherwise falls back to 1104.
 * GetVersichertesObjekt reads the insured objects of that cover and resolves the first one by ID
 * through TaaZugriff. GetGlasrisiko then narrows the result to a glass item.
 */
using System;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach;

namespace OBRENIX.Businesslogik.BiPROZugriff.Sach
{
    public class BiPROZugriffWohngebäudeGlas: BiPROZugriffSach, IBiPROZugriffWohngebäudeGlas
    {
        public BiPROZugriffWohngebäudeGlas(BT_SUHVersicherung produktDaten, Interfaces.IBiPROZugriffTAA antragsZugriff, BT_Verkaufsprodukt verkaufsprodukt) : base(produktDaten, antragsZugriff, verkaufsprodukt)
        {
        }

        protected internal override BT_EnumDeckungBasis GetGefahrenDeckung()
        {
            if (IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.Mobiliarverglasung_1102))
            {
                return BT_EnumDeckungBasis.Mobiliarverglasung_1102;
            }

            return BT_EnumDeckungBasis.MobiliarUndGebaeudeverglasung_1104;
        }

        public BT_Glas GetGlasrisiko()
        {
            // The as cast yields null when the object found is not a glass item, and the ?. in
            // GetGlasrisikoArtID passes that null on.
            return GetVersichertesObjekt() as BT_Glas;
        }

        public BT_ST_Glasrisiko? GetGlasrisikoArtID()
        {
            return GetGlasrisiko()?.ArtID;
        }
        
        protected BT_Gegenstand GetVersichertesObjekt()
        {
            var liste = GetDeckungMitArtId(GetGefahrenDeckung())?.GetVersicherteObjekte();
            // A missing cover, a null list or an empty list all give null.
            if (liste == null || liste.Count < 1)
            {
                return null;
            }

            // Only the first insured object is used; any further entries are ignored.
            string gegenstandId = liste[0].GegenstandID;
            
            if (string.IsNullOrEmpty(gegenstandId))
            {
                return null;
            }

            return TaaZugriff.GetGegenstandMitId(gegenstandId);
        }
    }
}
