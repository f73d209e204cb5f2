/*
 * Resolves values of advice-form capture fields by their key string, drawing on the analysis
 * partner's pension data and on the employee recommendation. GetWertEfiRentenversorgung matches
 * existing pension building blocks (statutory, occupational, private) to the insured person's
 * pension type and returns an amount, a source description, their total, or the shortfall against
 * the desired pension. GetWertEfiBeratungsergebnis reads reasons and explanations from the
 * recommendation, plus one inverted answer on whether insurances continue. In both methods an
 * unknown key, or missing source data, yields null rather than an error.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Analyse;
using System.Linq;

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
    public partial class BT_BeratungsbogenOF
        : BT_BavBasis
    {

        #region Wert-Getter (GetWert...)

        /// <summary>
        /// Liefert den Wert eines Erfassungsfelds aus dem Versorgungsgrund BAV
        /// </summary>
        /// <param name="efi">
        /// Erfassungsfeld, zu dem der Wert geliefert werden soll
        /// </param>
        /// <returns>
        /// Der aktuelle Feldwert
        /// </returns>
        /// <unterprogrammverwendung>
        /// GetWertEfi
        /// </unterprogrammverwendung>
        private object GetWertEfiRentenversorgung(BT_ErfassungsfeldInfo efi)
        {
            // The analysis partner supplies both lists used below: the existing pension blocks
            // (VorhandeneVersorgung) and the desired ones (GewuenschteVersorgung).
            var ap = this.GetAnalysePartnerDatenBeratungsbogen();
            // The analysis partner may be missing; every field returns null then instead of
            // failing.
            if (ap == null)
            {
                return null;
            }

            // Each case derives the pension type afresh from the insured person's data and keeps
            // only the first block of that type, so further blocks of the same type are ignored.
            switch (efi.Schluessel)
            {
                // Gesetzliche Rente
                case "GesetzlicherRentenanspruch":
                    // Statutory blocks are filtered by type alone, while occupational and private
                    // blocks must also match their legal form.
                    var versorgungsart = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    var grp = ap.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().FirstOrDefault(x => x.ArtID == versorgungsart);
                    return grp == null ? null : grp.Wert;

                // The "Quelle" cases use the same lookup as their amount counterpart but return
                // the block's description instead of its value.
                case "QuelleGesetzlicherRentenanspruch":
                    var versorgungsartq = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    var gr = ap.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().FirstOrDefault(x => x.ArtID == versorgungsartq);
                    return gr == null ? null : gr.Beschreibung;

                // Betriebliche Rente
                case "BetrieblicherRentenanspruch":
                    var versorgungsartbav = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    // The legal form tells occupational from private blocks, which share the type
                    // BT_VorhandenerVersorgungsbaustein.
                    var grpbav = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung && x.ArtID == versorgungsartbav);
                    return grpbav == null ? null : grpbav.Wert;

                case "QuelleBetrieblicherRentenanspruch":
                    var versorgungsartqbav = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    var grbav = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung && x.ArtID == versorgungsartqbav);
                    return grbav == null ? null : grbav.Beschreibung;

                // Private Rente
                case "PrivaterRentenanspruch":
                    var versorgungsartp = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    // Same lookup as the occupational case, but restricted to the PrivatjalveNex
                    // legal form.
                    var grpp = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivatjalveNex && x.ArtID == versorgungsartp);
                    return grpp == null ? null : grpp.Wert;

                case "QuellePrivaterRentenanspruch":
                    var versorgungsartqp = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    var grp_ = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivatjalveNex && x.ArtID == versorgungsartqp);
                    return grp_ == null ? null : grp_.Beschreibung;

                // Summe Versorgung
                case "SummeVersorgung":
                    // The sum starts at zero, so it is never null: a missing block or a block
                    // without a value adds nothing, and with no matching blocks the result is 0.
                    decimal? schichtung2 = 0;
                    var versorgungsart2 = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    var grp2_gesetzlich = ap.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().FirstOrDefault(x => x.ArtID == versorgungsart2);
                    var grp2_bav = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung && x.ArtID == versorgungsart2);
                    var grp2_privat = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivatjalveNex && x.ArtID == versorgungsart2);
                    if (grp2_gesetzlich != null)
                    {
                        // Example: statutory 1200, occupational 300, no private block gives a sum
                        // of 1500.
                        schichtung2 += grp2_gesetzlich.Wert ?? 0;
                    }
                    if (grp2_bav != null)
                    {
                        schichtung2 += grp2_bav.Wert ?? 0;
                    }

                    if (grp2_privat != null)
                    {
                        schichtung2 += grp2_privat.Wert ?? 0;
                    }
                    return schichtung2;


                // The gap is the desired pension minus the same three-part sum that
                // SummeVersorgung builds, and it is floored at zero.
                case "Versorgungsluecke":
                    decimal? schichtung = 0;

                    var versorgungsart1 = BT_AngabeIstRenteInfo.Create(BT_AngabeIstRenteInfo.LeseBipro(this.VersichertePerson));
                    var grp1_gesetzlich = ap.VorhandeneVersorgung.OfType<BT_GesetzlicherVersorgungsbaustein>().FirstOrDefault(x => x.ArtID == versorgungsart1);
                    var grp1_bav = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung && x.ArtID == versorgungsart1);
                    var grp1_privat = ap.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().FirstOrDefault(x => x.RechtlicheGestaltung == BT_ST_RechtlicheGestaltung.PrivatjalveNex && x.ArtID == versorgungsart1);
                    // Only the first desired block of type BT_GewuenschterVersorgungsbaustein is
                    // used; other entries in the list are skipped.
                    var gef = ap.GewuenschteVersorgung.FirstOrDefault(x => x is BT_GewuenschterVersorgungsbaustein) as BT_GewuenschterVersorgungsbaustein;

                    if (grp1_gesetzlich != null)
                    {
                        schichtung += grp1_gesetzlich.Wert ?? 0;
                    }
                    if (grp1_bav != null)
                    {
                        schichtung += grp1_bav.Wert ?? 0;
                    }

                    if (grp1_privat != null)
                    {
                        schichtung += grp1_privat.Wert ?? 0;
                    }

                    // With no desired pension given, the gap is reported as zero and not as null.
                    if (gef == null)
                        return 0m;  // keine gewünschte Versorgung angegeben

                    // Example: existing 1200 + 300 + 200 = 1700 and a desired 2000 give a gap of
                    // 300. A desired 1500 falls through to the else branch and gives 0.
                    if (gef.Wert > schichtung && schichtung != null)
                    {
                        return gef.Wert - schichtung;
                    }
                    else
                    {
                        // Because the sum starts at zero, it is not null here, so this branch
                        // returns zero whenever the desired value does not exceed the existing
                        // sum, including when the desired value itself is null.
                        return schichtung == null ? gef.Wert : 0;
                    }


            }
            // Keys without a case in this method get null, which leaves the field empty.
            return null;
        }

        /// <summary>
        /// Liefert den Wert ausgewählter Erfassungsfelder (aus dem Versorgungsgrund BAV).
        /// </summary>
        /// <param name="efi">
        /// Erfassungsfeld, für das der Wert geliefert werden soll.
        /// </param>
        /// <returns>
        /// Der aktuelle Feldwert
        /// </returns>
        /// <unterprogrammverwendung>
        /// GetWertEfi, ErstelleDokument
        /// </unterprogrammverwendung>
        private object GetWertEfiBeratungsergebnis(BT_ErfassungsfeldInfo efi)
        {
            // Beratung ermitteln
            var dm = this.GetBeratung();
            // The recommendation may be null; every case that reads it then returns null. The
            // advice object is fetched for all keys but only the last case uses it.
            var e = this.GetEmpfehlungArbeitnehmer();

            // Several cases share one pattern: check with Any that an entry of the wanted kind
            // exists, then build the list again and take that entry. The Any check makes sure
            // FirstOrDefault does not return null before its property is read.
            switch (efi.Schluessel)
            {

                   case "WeitereGruendeEmpfehlung1":

                    if (e != null)
                    {
                        // The reason cases return the entry's Beschreibung text, while the
                        // explanation cases below return its Zustimmung value.
                        if (ErstelleGrundBavListe(e).Any(x => x.ArtID == BT_ST_GrundBav.UntersuchungVonWertpapieren))
                        {
                            return ErstelleGrundBavListe(e).FirstOrDefault(x => x.ArtID == BT_ST_GrundBav.UntersuchungVonWertpapieren).Beschreibung;
                        }
                    }
                    return null;

                case "GehaltOberhalbBbg":
                    if (e != null)
                    {
                        if (ErstelleErlaeuterungListe(e).Any(x => x.ArtID == BT_ST_Erlaeuterung.GehaltOberhalbBbgKeineSvErsparnis))
                        {
                            // An employee's own salary cannot be read here; only the recorded
                            // consent to the explanation about a salary above the contribution
                            // ceiling is returned.
                            return ErstelleErlaeuterungListe(e).FirstOrDefault(x => x.ArtID == BT_ST_Erlaeuterung.GehaltOberhalbBbgKeineSvErsparnis).Zustimmung;
                        }
                    }
                    return null;

                case "KvPflichtgrenzeUnterschritten":
                    if (e != null)
                    {
                        if (ErstelleErlaeuterungListe(e).Any(x => x.ArtID == BT_ST_Erlaeuterung.UnterschreitungEntgeltgrenzeMoeglich))
                        {
                            return ErstelleErlaeuterungListe(e).FirstOrDefault(x => x.ArtID == BT_ST_Erlaeuterung.UnterschreitungEntgeltgrenzeMoeglich).Zustimmung;
                        }
                    }
                    return null;

                // This key also exists in GetWertEfiRentenversorgung, but here it returns the
                // consent to the explanation about a lasting gap, not an amount.
                case "Versorgungsluecke":
                    if (e != null)
                    {
                        if (ErstelleErlaeuterungListe(e).Any(x => x.ArtID == BT_ST_Erlaeuterung.DauerhafteVersorgungsluecke))
                        {
                            return ErstelleErlaeuterungListe(e).FirstOrDefault(x => x.ArtID == BT_ST_Erlaeuterung.DauerhafteVersorgungsluecke).Zustimmung;
                        }
                    }
                    return null;

                case "Besonderheiten":
                    if (e != null)
                    {
                        if (ErstelleGrundBavListe(e).Any(x => x.ArtID == BT_ST_GrundBav.Besonderheiten))
                        {
                            return ErstelleGrundBavListe(e).FirstOrDefault(x => x.ArtID == BT_ST_GrundBav.Besonderheiten).Beschreibung;
                        }
                    }
                    return null;

                case "BesonderheitenDurchfuehrungsweg":

                    if (e != null)
                    {
                        if (ErstelleGrundBavListe(e).Any(x => x.ArtID == BT_ST_GrundBav.BesonderheitenBAVDurchfuehrungsweg))
                        {
                            return ErstelleGrundBavListe(e).FirstOrDefault(x => x.ArtID == BT_ST_GrundBav.BesonderheitenBAVDurchfuehrungsweg).Beschreibung;
                        }
                    }
                    return null;

                case "SollenVersicherungenWeiterbestehen":
                    // The field value comes from BT_LebenOF and is cast to a nullable bool, so a
                    // non-boolean, non-null result would make the cast throw.
                    var erg = (bool?)BT_LebenOF.GetWertBeendigungVersicherungObj(efi, dm);

                    // The answer is inverted: a stored true from the ending query becomes false
                    // for "should continue", and null stays null.
                    return erg == null ? null : !erg;
            }
            // Keys not listed above return null, just as in the pension method.
            return null;
        }

        #endregion

    }
}
