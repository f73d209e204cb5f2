/*
 * Writes captured consultation answers into the employee recommendation's reason lists. It can
 * also reset selected contra reasons when the insured person's pension answer is "no". Both the
 * reset and the "WeitereGruendeEmpfehlung1" handling use the same step: add a reason of a given
 * type to Grund if the type is missing, then change the first entry of that type. Field groups are
 * walked by their Schluessel key, and grouped fields are handed on to further SetWert methods.
 */
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF : BavBasis.BT_BavBasis
    {

        /// <summary>
        /// Changes nothing unless the pension answer for VersichertePerson is Versorgungsart Nein.
        /// The four contra types BuFaehigAbgerutscht, PrioritaetAvLVorsorgeverpflichtung,
        /// ErhaeltUeberzahlungWeiter and VerbesserungBuVS end with Zustimmung false. Kundenwunsch
        /// ends with an empty Beschreibung.
        /// </summary>
        private void LoescheBedarfsanalyseBu()
        {
            if (Auswahllisten.BT_AngabeIstRenteInfo.Create(VersichertePerson) == DM.Bipro.Analyse.BT_ST_Versorgungsart.Nein)
            {
                // The Any check keeps a second entry of the same type from being added. If
                // duplicates already exist, only the first one found by First is changed below.
                if(!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any (x =>x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.BuFaehigAbgerutscht ))
                {
                    GetEmpfehlungArbeitnehmer().Grund.Add(new DM.Zendelio.Tarifierung.BT_GrundContra { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundContra.BuFaehigAbgerutscht });
                }
                // First throws InvalidOperationException when no entry of the type is found, so
                // this line relies on the add above showing up in the list that
                // ErstelleGrundContraListe returns.
                ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.BuFaehigAbgerutscht).Zustimmung= false;

                if (!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.PrioritaetAvLVorsorgeverpflichtung))
                {
                    GetEmpfehlungArbeitnehmer().Grund.Add(new DM.Zendelio.Tarifierung.BT_GrundContra { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundContra.PrioritaetAvLVorsorgeverpflichtung });
                }
                ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.PrioritaetAvLVorsorgeverpflichtung).Zustimmung = false;

                if (!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.ErhaeltUeberzahlungWeiter))
                {
                    GetEmpfehlungArbeitnehmer().Grund.Add(new DM.Zendelio.Tarifierung.BT_GrundContra { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundContra.ErhaeltUeberzahlungWeiter });
                }
                ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.ErhaeltUeberzahlungWeiter).Zustimmung = false;

                if (!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.VerbesserungBuVS))
                {
                    GetEmpfehlungArbeitnehmer().Grund.Add(new DM.Zendelio.Tarifierung.BT_GrundContra { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundContra.VerbesserungBuVS });
                }
                ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.VerbesserungBuVS).Zustimmung = false;

                if (!ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.Kundenwunsch))
                {
                    GetEmpfehlungArbeitnehmer().Grund.Add(new DM.Zendelio.Tarifierung.BT_GrundContra { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundContra.Kundenwunsch });
                }
                // Unlike the four types above, Kundenwunsch keeps its Zustimmung value and only
                // has its text cleared.
                ErstelleGrundContraListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundContra.Kundenwunsch).Beschreibung = string.Empty;

            }
        }

        /// <summary>
        /// Handles the direct children of expander by key. Keys not listed here are skipped, and
        /// nested groups are passed on to their own handlers.
        /// </summary>
        private void SetWertEmpfehlungBegruendungKundenentscheidung(BT_ErfassungsfeldInfo expander)
        {
            foreach (SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "WeitereGruendeEmpfehlung1":

                        // This uses the bav reason list and the BT_GrundBav types, not the contra
                        // list, so its Kundenwunsch entry is separate from the contra Kundenwunsch
                        // cleared in LoescheBedarfsanalyseBu.
                        if (!ErstelleGrundBavListe(GetEmpfehlungArbeitnehmer()).Any(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.Kundenwunsch))
                        {
                            GetEmpfehlungArbeitnehmer().Grund.Add(new DM.Zendelio.Tarifierung.BT_GrundBav { ArtID = DM.Zendelio.Tarifierung.BT_ST_GrundBav.Kundenwunsch });
                        }
                        // The field's text replaces any earlier description on each call, so
                        // repeated calls keep only the latest value.
                        ErstelleGrundBavListe(GetEmpfehlungArbeitnehmer()).First(x => x.ArtID == DM.Zendelio.Tarifierung.BT_ST_GrundBav.Kundenwunsch).Beschreibung = efi.WertText();

                        break;
                    case "OberpunktBeratungKunde":
                        SetWertBeratungKunde(efi);

                        break;
                    case "OberpunktKundenentscheidung":

                        SetWertKundenentscheidungArbeitnehmer(efi);


                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Walks only one level down and passes each child field of the group, in order, to
        /// SetWertEfiBeratungKunde.
        /// </summary>
        private void SetWertBeratungKunde(BT_ErfassungsfeldInfo expander)
        {
            foreach (SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo efi in expander.KindInfos)
            {
                SetWertEfiBeratungKunde(efi);
            }
        }
    }
}
