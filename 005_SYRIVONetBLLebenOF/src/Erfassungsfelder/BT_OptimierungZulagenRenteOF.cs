/*
 * Provides the "Optimierung" input field for the main Zulagen-Rente contract of a life product and
 * writes the user's choice back. GetOptimierungEfi reads the main contract from the product and
 * picks the offered options by its Förderungsberechtigung. It then applies the default handling of
 * BT_BasisOF. If the contract is not a Zulagen-Rente, it removes the optimisation data instead.
 * SetOptimierung passes the text value of an edited field to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenOF.Erfassungsfelder
{
    public class BT_OptimierungZulagenRenteOF : BT_OptimierungZulagenRenteInfo
    {
        #region Konstruktoren

        public BT_OptimierungZulagenRenteOF(string _text, string _schluessel, DM.Bipro.Datentypen.BT_ST_Eigenbeitragsart _eigenbeitragsart)
            : base(_text, _schluessel, _eigenbeitragsart)
        {
        }

        #endregion

        /// <summary>
        /// Auswahlliste für die Optimierung bei mittelbar begünstigten Personen.
        /// </summary>
        public static IEnumerable<DM.Schnittstelle.BT_AuswahlEintrag<string>> AuswahllisteMittelbar()
        {
            // Mittelbar begünstigte persons are offered only the Individuell entry, and the field
            // then shows it read-only.
            yield return Individuell.AuswahlEintrag();
        }

        /// <summary>
        /// Auswahlliste in Form einer <see cref="List{T}"/>.
        /// </summary>
        public static List<DM.Schnittstelle.BT_AuswahlEintrag<string>> Auswahlliste()
        {
            return Auswahleintraege().ToList();
        }

        /// <summary>
        /// Auswahlliste als IEnumerable.
        /// </summary>
        public static IEnumerable<DM.Schnittstelle.BT_AuswahlEintrag<string>> Auswahleintraege()
        {
            // Yield order is the display order: Zulagenoptimiert, Steueroptimiert, Individuell.
            yield return Zulagenoptimiert.AuswahlEintrag();
            yield return Steueroptimiert.AuswahlEintrag();
            yield return Individuell.AuswahlEintrag();
        }

        /// <summary>
        /// Liefert als Erfassungsfeld das aktuelle Optimierungsverhalten.
        /// </summary>
        public static DM.Schnittstelle.BT_ErfassungsfeldInfo<string> GetOptimierungEfi(DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            // With no product or no main Zulagen-Rente, no field is returned and nothing is
            // removed.
            if (_lebenProdukt == null)
                return null;

            DM.Bipro.Leben.BT_ZulagenRente zulagenRenteHV = _lebenProdukt.GetZulagenRenteHV();
            if (zulagenRenteHV == null)
                return null;

            if (zulagenRenteHV.IstZulagenRente())
            {
                DM.Schnittstelle.BT_ErfassungsfeldInfo<string> res = new DM.Schnittstelle.BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Optimierung",
                    AnzeigeText = "Optimierung",
                    PflichtFeld = false,
                    UpdateNoetig = true,
                    AuswahlListe = Auswahlliste(),
                    StandardWert = Zulagenoptimiert.Schluessel
                };

                DM.Bipro.Datentypen.BT_ST_Foerderungsberechtigung? foerderungsberechtigung = zulagenRenteHV.GetFoerderungsberechtigung();
                // A null Förderungsberechtigung compares unequal to the enum value, so an unknown
                // status gets the full base-class list rather than the restricted one.
                if (foerderungsberechtigung != DM.Bipro.Datentypen.BT_ST_Foerderungsberechtigung.wenigstensInDerPerson_GemaessXSaEStg10aAbs1Satz1Nr1_mittelbarbegünstigt)
                {
                    res.AuswahlListe = BT_OptimierungZulagenRenteInfo.Liste().ToList();
                }
                else
                {
                    // For mittelbar begünstigt the field is display-only and limited to
                    // Individuell.
                    res.AddKennzeichen(DM.Schnittstelle.BT_Kennzeichen.NurAnzeige);
                    res.AuswahlListe = AuswahllisteMittelbar().ToList();
                }

                BasisOF.BT_BasisOF.BestueckeEfiStandardWertMitVoreinstellungswert(res, null);

                return res;
            }

            // Reached when the main contract exists but is not a Zulagen-Rente: the optimisation
            // data is removed from the product and no field is shown.
            BT_OptimierungZulagenRenteInfo.Löschen(_lebenProdukt);
            return null;

        }

        public static void SetOptimierung(DM.Schnittstelle.BT_ErfassungsfeldInfo _efi, DM.Bipro.Leben.BT_Produkt _produkt)
        {
            // Fields with any other key are ignored, so a caller can pass every edited field
            // through here.
            if (_efi.Schluessel == "Optimierung")
                BT_OptimierungZulagenRenteInfo.SetOptimierung(BasisOF.BT_DMSchnittstelleErweiterungen.WertText(_efi), _produkt);
        }
    }
}
