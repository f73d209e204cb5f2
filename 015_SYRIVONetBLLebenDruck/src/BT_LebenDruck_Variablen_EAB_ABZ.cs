/*
 * Builds the texts and print-block variants for the EAB section of BT005. The string methods
 * return one sentence, or an empty string when nothing should be printed. The two Baustein methods
 * add a configured BT_DruckInfoGruppen to the shared m_variantenListe. Several texts come straight
 * from LiefereGrundProPerID, where a blank result counts as absent. The rest are derived from the
 * product's main insurance, its insured person or its elementary products.
 */
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        /// <summary>
        /// Todesfallleistung
        /// </summary>
        public string LiefereTextVariableBT005_300_EAB_Z6(BT_Produkt _prod)
        {
            // Returns the fixed sentence only when the product reports the BU entry-level tariff;
            // any other product gives an empty string.
            if (_prod.IstEinsteigerBU())
                return "Es ist der BU-Einsteigertarif gewünscht.";
            else
                return "";
        }

        /// <summary>
        /// Beitragsinfo/Beitragsermittlung
        /// </summary>
        public string LiefereTextVariableBT005_300_EAB_Z7()
        {
            string text;
            text = LiefereGrundProPerID((BT_ST_GrundPro)54); // Standard
            // Falls back to the second reason only when the first lookup yields null, empty or
            // whitespace; a non-blank first text wins even if the second also exists.
            if (string.IsNullOrWhiteSpace(text))
                text = LiefereGrundProPerID((BT_ST_GrundPro)15); // IstBetriebspersonal
            return text;
        }

        public string LiefereTextVariableBT005_300_EAB_Z8(BT_Produkt _prod)
        {
            // The insured person of the main insurance is resolved against PartnerListe, so that
            // list must be filled before this call, and the accident check is made for that
            // person.
            BT_Person WG = _prod.GetVersichertePersonHV(PartnerListe);
            if (_prod.HatUnfallBUZvsUR(WG))
                return "Der Kunde hat ein erhöhtes Risiko durch Unfall berufsunfähig zu werden und benötigt dafür eine preisgünstige Absicherung.";
            else
                return "";
        }

        /// <summary>
        /// Mutation
        /// </summary>
        public string LiefereTextVariableBT005_300_EAB_Z9()
        {
            return LiefereGrundProPerID((BT_ST_GrundPro)96);
        }

        /// <summary>
        /// Karenzzeit
        /// </summary>
        public string LiefereTextVariableBT005_300_EAB_Z10(BT_Produkt _prod)
        {
            // Returns early when no BT_ArbeitskraftAbsicherung element has a Karenzzeit, so the
            // First() call below is never reached with an empty sequence.
            if (_prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_p => _p.Karenzzeit != null).Count() == 0) return "";
            // Only the first element with a Karenzzeit is used; any later ones are ignored.
            BT_ArbeitskraftAbsicherung elem = _prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_p => _p.Karenzzeit != null).First();
            // The sentence is printed only for a positive LaufzeitJahre; a waiting period with no
            // year value or with 0 years yields an empty string.
            if (elem != null)
                if (elem.Karenzzeit != null)
                    if (elem.Karenzzeit.LaufzeitJahre.HasValue)
                        if (elem.Karenzzeit.LaufzeitJahre.Value > 0)
                            return "Der Kunde hat finanzielle Reserven und kann durch eine Karenzzeit von 12 bzw. 24 Monaten den Beitrag reduzieren.";
            return "";
        }

        /// <summary>
        ///  Rentenempfänger einfrieren
        /// </summary>
        public string LiefereTextVariableBT005_300_EAB_Z11()
        {
            return LiefereGrundProPerID((BT_ST_GrundPro)97);
        }

        /// <summary>
        /// Covid-19
        /// </summary>
        public string LiefereTextVariableBT005_300_EAB_Z12()
        {
            return LiefereGrundProPerID((BT_ST_GrundPro)98);
        }

        public void LiefereBausteinVariableBT005_300_EAB_Z13(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen)
        {
            // BAUSTEINE
            int? endalter = _prod.GetHauptVersicherung().Endalter;
            // Only an end age below 62 produces the block: Endalter 60 adds it, while 62 or a
            // missing end age adds nothing.
            if (endalter < 62 && endalter != null)
            {
                var varinfo = new BT_DruckInfoGruppen("5_ABZ13.2"); // Haftungumfang Variante EAB_Z13
                varinfo.VariantenNrInReport = 5550;
                varinfo.AnGruppeAnhaengen = _anhaengen;
                varinfo.Abstand = BT_BausteinAbstand.MittelGross;
                varinfo.FussBaustein = _druckInfFuss;
                // Each of the three checkbox variables is 1 when its reason text is non-blank and
                // 0 otherwise, so all three are present in the group in every case.
                if (!string.IsNullOrWhiteSpace(LiefereGrundProPerID((BT_ST_GrundPro)99)))
                    varinfo.VariablenListe.Add(new BT_DruckVarWert("KEndalterWegenBeitrag", 1) { Checkbox = true });
                else
                    varinfo.VariablenListe.Add(new BT_DruckVarWert("KEndalterWegenBeitrag", 0) { Checkbox = true });
                if (!string.IsNullOrWhiteSpace(LiefereGrundProPerID((BT_ST_GrundPro)100)))
                    varinfo.VariablenListe.Add(new BT_DruckVarWert("KEndalterWeilPersonen", 1) { Checkbox = true });
                else
                    varinfo.VariablenListe.Add(new BT_DruckVarWert("KEndalterWeilPersonen", 0) { Checkbox = true });
                if (!string.IsNullOrWhiteSpace(LiefereGrundProPerID((BT_ST_GrundPro)101)))
                    varinfo.VariablenListe.Add(new BT_DruckVarWert("KEndalterWeilWegfall", 1) { Checkbox = true });
                else
                    varinfo.VariablenListe.Add(new BT_DruckVarWert("KEndalterWeilWegfall", 0) { Checkbox = true });
                // The group is appended to m_variantenListe, the same list the Z14 method fills.
                m_variantenListe.Add(varinfo);

            }
        }

        public void LiefereBausteinVariableBT005_300_EAB_Z14(bool _aktion, BT_DruckInfo _druckInfFuss, bool _anhaengen)
        {
            // Vorstellung des Produkts
            if (_aktion == true) //Input - Beitragserhöhung
            {
                // Nothing is added when _aktion is false; when it is true, the group carries no
                // variables, only report number 5560, the spacing and the footer block.
                var varinfo2 = new BT_DruckInfoGruppen("5_ABZ14.2"); // Vorstellung des Produkts Variante EAB_Z14
                varinfo2.VariantenNrInReport = 5560;
                varinfo2.AnGruppeAnhaengen = _anhaengen;
                varinfo2.Abstand = BT_BausteinAbstand.MittelGross; // Abstand für Teasertext
                varinfo2.FussBaustein = _druckInfFuss;
                m_variantenListe.Add(varinfo2);
            }
        }
    }
}
