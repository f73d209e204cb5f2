/*
 * Numbers the calculation functions of this motor tariff version as ushort values from 0 in
 * declaration order, followed by product-vector switches. The calculation part ends with
 * AbschlagWerkstattPlusK11K12 at 43, so the switches run from 44 to 87, giving 88 members in all.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using System.Diagnostics.CodeAnalysis;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201604
{
    internal enum EFachlicheRechenFunktionen : ushort
    {
        GrundbeitragInsassenUnfallTod = 0,
        GrundbeitragInsassenUnfallInvalidität,
        /// <summary>
        /// Placed at 2, this member shifts every later member by one compared with the older
        /// version's enum; for example, GrundbeitragKfzHaftpflichtKasko is 3 here and 2 there.
        /// </summary>
        BeitragSofortServiceUnfall,
        GrundbeitragKfzHaftpflichtKasko,
        FaktorBeitragsAnpassung,
        Maklertarif,
        MAIDAbschlag,
        ZuAbschlagAufbauarten,
        ZuAbschlagTarifGruppeBCDEFH,
        ZuAbschlagTarifK1K2,
        ErhöhungDeckungssummeOmnibus,
        ZuAbschlagFahrzeugAlter,
        ZuAbschlagWohneigentum,
        ZuAbschlagEinzelfahrerMehrnutzer,
        Zweitwagennachlass,
        ZuAbschlagNutzer,
        ZuschlagNutzerUnter23,
        ZuschlagNutzerUnter25,
        ZuschlagNutzerUnter30,
        ZuschlagVersicherungsNehmerIstNichtHalter,
        ZuschlagTreibStoffBeförderung,
        ZuschlagMalus,
        ZuschlagZentralInkasso,
        FaktorBeitragssatz,
        AbschlagWillkommensBonus,
        Mehrvertragsnachlass,
        ZuAbschlagSonstiges,
        MitarbeiterNachlass,
        ZuschlagKaskoPlus,
        ZuschlagGAPDeckung,
        ZuschlagSonderausstattung,
        ZuschlagDeckungserweiterungen,
        ZuschlagWertgutachten,
        ZuschlagSonderaufbau,
        ZuschlagSelbstfahrerVermietFahrzeug,
        ZuschlagFairUndFixRenaultNissan,
        ZuschlagRabattSchutz,
        ZuschlagFahrerSchutz,
        ZuschlagEinschlussSchutzbrief,
        /// <summary>
        /// ZuschlagUnfallHilfe, value 39, is also absent from the older version's enum.
        /// </summary>
        ZuschlagUnfallHilfe,
        FaktorSaisonkennzeichen,
        ZuAbschlagZahlweise,
        FaktorVersicherungssteuer,
        /// <summary>
        /// This is the last calculation function, with value 43; WW_REVO_PAUSCHAL follows at 44.
        /// </summary>
        AbschlagWerkstattPlusK11K12,
        // Schalter der Produktvektor-Bereitstellung (Nummern der Rechnerplan-Regeln bzw. Unterschiedsprodukte);
        // sie werden hinter den Rechenfunktionen angehängt, damit deren Positionen unverändert bleiben.
        WW_REVO_PAUSCHAL,
        HD_PAUSCHAL,
        TK_SB_0_PAUSCHAL,
        TK_PAUSCHAL,
        OTK_PAUSCHAL,
        HoF_PAUSCHAL,
        KAVO_PAUSCHAL,
        MIETWAGEN_PAUSCHAL,
        WW_REVO_BETRAG_PROZENT,
        HD_BETRAG_PROZENT,
        TK_SB_0_BETRAG_PROZENT,
        TK_BETRAG_PROZENT,
        OTK_BETRAG_PROZENT,
        HoF_BETRAG_PROZENT,
        KAVO_BETRAG_PROZENT,
        MIETWAGEN_BETRAG_PROZENT,
        /// <summary>
        /// HAUSTARIF and ARALISIERT sit between the switch groups, at 60 and 61.
        /// </summary>
        HAUSTARIF,
        ARALISIERT,
        /// <summary>
        /// This AUSSCHLIESSLICH_PHV pauschal group has seven members and no TK_SB_0 entry, while
        /// the plain PAUSCHAL and KL_TGL groups have eight each.
        /// </summary>
        WW_REVO_PAUSCHAL_AUSSCHLIESSLICH_PHV,
        HD_PAUSCHAL_AUSSCHLIESSLICH_PHV,
        TK_PAUSCHAL_AUSSCHLIESSLICH_PHV,
        OTK_PAUSCHAL_AUSSCHLIESSLICH_PHV,
        HoF_PAUSCHAL_AUSSCHLIESSLICH_PHV,
        KAVO_PAUSCHAL_AUSSCHLIESSLICH_PHV,
        MIETWAGEN_PAUSCHAL_AUSSCHLIESSLICH_PHV,
        WW_REVO_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        HD_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        TK_SB_0_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        TK_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        OTK_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        HoF_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        KAVO_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        MIETWAGEN_BETRAG_PROZENT_AUSSCHLIESSLICH_PHV_KL_TGL,
        /// <summary>
        /// The EINMALNACHLASS group holds eleven members with values 77 to 87; it has no MIETWAGEN
        /// entry, and KAVO comes last.
        /// </summary>
        HD_BETRAG_PROZENT_EINMALNACHLASS,
        HD_PAUSCHAL_EINMALNACHLASS,
        HoF_BETRAG_PROZENT_EINMALNACHLASS,
        HoF_PAUSCHAL_EINMALNACHLASS,
        OTK_BETRAG_PROZENT_EINMALNACHLASS,
        OTK_PAUSCHAL_EINMALNACHLASS,
        TK_BETRAG_PROZENT_EINMALNACHLASS,
        TK_PAUSCHAL_EINMALNACHLASS,
        TK_SB_0_BETRAG_PROZENT_EINMALNACHLASS,
        WW_REVO_PAUSCHAL_EINMALNACHLASS,
        KAVO_BETRAG_PROZENT_EINMALNACHLASS
    }
}
