/*
 * Builds the input-form section for one existing life or pension contract held in
 * parameterliste.Vertrag. The public AddEfiLebenVertrag creates the contract group and appends
 * fields to it in a fixed order, reading values through GetWertBestehenderVertragObj and, for some
 * fields, writing them back through SetWertBestehenderVertragObj. The quick check keeps the field
 * set short, while the full mode adds start date, benefit blocks, contribution, payment mode,
 * BAV-specific rules and a note. The private overload fills the benefit blocks.
 * AddEfiBavBesonderheiten then marks fields that were already added as display-only.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung.API;


namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF
    {
        /// <summary>
        /// Im SYRIVO-Code ein AltesBavMitZusatzdaten in Eingabemaske einbauen
        /// </summary>
        public void AddEfiLebenVertrag(BT_ErfassungsfeldInfo gruppeVertraege, BT_Analyseparameter parameterliste, int? idx, bool istSchnellCheck, bool istLetzterVertrag)
        {
            // Precondition: Vertrag must be a BT_LebenVertrag, because the as-cast gives null
            // otherwise and lebenVertrag.BAV below would throw a NullReferenceException.
            BT_LebenVertrag lebenVertrag = parameterliste.Vertrag as BT_LebenVertrag;

            // The group is attached to the caller's list first, and every later field is appended
            // to this same group instance.
            BT_ErfassungsfeldInfo gruppeVertrag = BT_AnalyseEfiFactory.OberpunktBestehenderVertrag(idx);
            gruppeVertraege.Add(gruppeVertrag);

            BT_AnalyseEfiFactory.VertragTarifArt().AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj, SetWertBestehenderVertragObj, false);
            
            // The insured-person field is always built for KundeAlsPerson, not for
            // parameterliste.Person.
            CreateEfiVersichertePerson(KundeAlsPerson, false, true).AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj, SetWertBestehenderVertragObj, false);

            // Durchfuehrungsweg and Finanzierungsform only appear for contracts that carry BAV
            // data.
            if (lebenVertrag.BAV != null)
            {
                BT_AnalyseEfiFactory.Durchfuehrungsweg.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj, SetWertBestehenderVertragObj, false);
                BT_AnalyseEfiFactory.Finanzierungsform(lebenVertrag).AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj, SetWertBestehenderVertragObj, false);
            }

            SetzeAnzeigetextGruppeBestehenderVertrag(gruppeVertrag, lebenVertrag, parameterliste.Person);

            AddEfiAbfrageEvradorUndGesellschaft(gruppeVertrag, parameterliste);
            // Vsnr and the fields below are added with a getter only, while the fields above also
            // get SetWertBestehenderVertragObj and the false argument.
            BT_AnalyseEfiFactory.Vsnr.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);


            // In the quick check the private overload adds only a heading and VertragAlterEnde.
            // Beitrag, Zahlweise, the BAV rules and Notiz are skipped.
            if (istSchnellCheck)
            {
                AddEfiLebenVertrag(gruppeVertrag, parameterliste, lebenVertrag, istSchnellCheck);
            }
            else
            {
                BT_AnalyseEfiFactory.VertragBeginn().AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                AddEfiLebenVertrag(gruppeVertrag, parameterliste, lebenVertrag, istSchnellCheck);

                // Beitrag and Zahlweise are kept in locals so AddEfiBavBesonderheiten can add
                // NurAnzeige to these same instances after they have been added to the group.
                BT_ErfassungsfeldInfo<decimal?> efiBeitrag = BT_AnalyseEfiFactory.Beitrag;
                efiBeitrag.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                BT_ErfassungsfeldInfo<string> efiZahlweise = BT_AnalyseEfiFactory.Zahlweise;
                efiZahlweise.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);

                AddEfiBavBesonderheiten(gruppeVertrag, efiBeitrag, efiZahlweise, parameterliste, lebenVertrag);

                BT_AnalyseEfiFactory.Notiz.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
            }

            // Wiedervorlage is added in both modes, after every other contract field.
            BT_AnalyseEfiFactory.Wiedervorlage(lebenVertrag).AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);

            // Only the last contract offers the "Weiteren Vertrag?" prompt, so the question
            // appears once at the end of the list.
            if (istLetzterVertrag)
            {
                BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
            }
        }

        private void SetzeAnzeigetextGruppeBestehenderVertrag(BT_ErfassungsfeldInfo gruppeVertrag, BT_LebenVertrag lebenVertrag, BT_Person person)
        {
            // The text is built from the insurance type, a space plus the person's name when that
            // name is not empty, and an NiV suffix. For example, type "T", name "N" and
            // NummerImVersicherungscheck 3 give "T N (NiV: 3)".
            string text = GetTextArtDerVersicherung(lebenVertrag);
            string anzeigeName = GetAnzeigenameDerPerson(person, string.Empty);
            if (!string.IsNullOrEmpty(anzeigeName))
            {
                text = text + " " + anzeigeName;
            }
            // The NiV suffix is shown only to users holding the EntwicklerSicht right.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
            {
                text += " (NiV: " + lebenVertrag.NummerImVersicherungscheck + ")";
            }
            gruppeVertrag.AnzeigeText = text;
        }

        private void AddEfiLebenVertrag(BT_ErfassungsfeldInfo gruppeVertrag, BT_Analyseparameter parameterliste, BT_LebenVertrag lebenVertrag, bool istSchnellCheck)
        {
            // A null contract adds nothing, so the group keeps only the fields added by the
            // caller.
            if (lebenVertrag != null)
            {
                BT_ErfassungsfeldFabrik.InfoUeberschriftFett("VtrgAlterUeberschrift", "Leistung bei Erleben inkl. Überschuss").AddTo(gruppeVertrag);
                // VertragAlterArt and VertragAlterWert are full-mode only. VertragAlterEnde below
                // is added in both modes.
                if (!istSchnellCheck)
                {
                    BT_AnalyseEfiFactory.VertragAlterArt.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.VertragAlterWert.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                }
                BT_AnalyseEfiFactory.VertragAlterEnde(false).AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);

                // The BU and death blocks, each with its own bold heading, are added only outside
                // the quick check.
                if (!istSchnellCheck)
                {
                    BT_ErfassungsfeldFabrik.InfoUeberschriftFett("VtrgBuUeberschrift", "Leistung bei Berufsunfähigkeit inkl. Überschuss").AddTo(gruppeVertrag);
                    BT_AnalyseEfiFactory.VertragBuWert(lebenVertrag).AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.VertragBuEnde.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);

                    BT_ErfassungsfeldFabrik.InfoUeberschriftFett("VtrgTodUeberschrift", "Leistung bei Tod inkl. Überschuss").AddTo(gruppeVertrag);
                    BT_AnalyseEfiFactory.TodVorgabeart.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                    BT_ErfassungsfeldFabrik.InfoDecimalEuro("VtrgTodWert", "Vorgabewert").AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.TodAblaufdatum.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                }
            }
        }

        private void AddEfiBavBesonderheiten(BT_ErfassungsfeldInfo gruppeVertrag, BT_ErfassungsfeldInfo<decimal?> efiBeitrag, BT_ErfassungsfeldInfo<string> efiZahlweise, BT_Analyseparameter parameterliste, BT_LebenVertrag lebenVertrag)
        {
            // Without BAV data no field is changed or added here.
            if (lebenVertrag != null && lebenVertrag.BAV != null)
            {
                // Both conditions must hold together. Other Durchfuehrungsweg values keep Beitrag
                // and Zahlweise editable even when the financing is arbeitnehmerfinanziert.
                if (lebenVertrag.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Fondsgebundene_Entgeltumwandlung
                    && lebenVertrag.BAV.Finanzierungsform == BT_ST_Finanzierungsform.arbeitnehmerfinanziert)
                {
                    // Bei Finanzierungsform "arbeitnehmerfinanziert" sollen Beitrag und
                    // Zahlungsweise nicht editierbar sein.
                    efiBeitrag.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                    efiZahlweise.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }

                // AG Anteil
                BT_ErfassungsfeldInfo<decimal?> efiAnAnteil = BT_AnalyseEfiFactory.AgAnteil;
                efiAnAnteil.AddTo(gruppeVertrag, parameterliste, GetWertBestehenderVertragObj);
                // The AgAnteil field is added for every BAV contract but stays editable only for
                // Mischfinanziert. Any other Finanzierungsform makes it display-only.
                if (lebenVertrag.BAV.Finanzierungsform != BT_ST_Finanzierungsform.Mischfinanziert)
                {
                    efiAnAnteil.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }
        }
    }
}
