/*
 * Prepares the product and its main insurance for calculation, derives an income figure for a
 * given date, and adds or removes a scaled copy of the product under the SOZIALVERSICHERUNG ID.
 * Autokorrekturen fills the end date, duration, labels, payment frequency and tariff generation,
 * copying each onto the main insurance. GehaltBeiDatum reads that payment frequency, so it needs a
 * frequency that is already set. SozVersProduktErstellen adds a new copy on every call, and
 * SozVersProduktEntfernen removes every product that carries that ID.
 */
namespace SYRIVO.Net.BL.BavOF.Rechner
{
    //Usings *********************************************************************
    using System;
	using System.Linq;
	using System.Data;

	using SYRIVO.Net.BL.Basis;
	using SYRIVO.Net.DM.Zendelio.Leben;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.BL.LebenBasis;
	using SYRIVO.Net.BL.BasisOF;
	using SYRIVO.Net.DM;
	using SYRIVO.Net.DM.Bipro.Leben;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Analyse;
	using SYRIVO.Net.BL.SteuerRechner;
	using SYRIVO.Net.DM.Bipro.Tarifierung;
	using SYRIVO.Net.DM.Bipro.Partner;
	using SYRIVO.Net.DM.Zendelio.Allgemein;

    //***************************************************************************
    public partial class BT_WertkontoRechner : BT_BavOF
	{
		#region private Konstanten
            
        #endregion

        #region private Methoden

        private void Autokorrekturen()
        {
            var wertkonto = BavProdukt();
            var hauptpositionsversicherung = wertkonto.GetHauptVersicherung();
            var versichertePerson = VersichertePerson;
            // The end date is taken from the employment exit date only when the product has none
            // and employment data exists; an end date that is already set is kept.
            if (wertkonto.Ablauf_DateTime == null && versichertePerson.Berufstaetigkeit != null)
            {
                wertkonto.Ablauf_DateTime = versichertePerson.Berufstaetigkeit.Betriebsaustritt_DateTime;
            }
            // Duration is computed after the end date may have been filled, and one value is
            // assigned to both the product and the main insurance.
            hauptpositionsversicherung.Dauer = wertkonto.Dauer = wertkonto.Beginn_DateTime.Differenz(wertkonto.Ablauf_DateTime);
            wertkonto.Bezeichnung = TarifBezeichnungFuerBildschirmausgabe(wertkonto, PartnerListe);
            hauptpositionsversicherung.Bezeichnung = BT_LebenBasis.ErzeugeTarifstring(wertkonto, true, true, PartnerListe);
            hauptpositionsversicherung.Beitrag = wertkonto.Beitrag;
            hauptpositionsversicherung.Beginn_DateTime = wertkonto.Beginn_DateTime;
            hauptpositionsversicherung.Ablauf_DateTime = wertkonto.Ablauf_DateTime;
            // A frequency is chosen only when none is set. With running contributions, it is taken
            // from the first building block whose contribution is not a single payment; First
            // throws if no such block exists.
            if (!wertkonto.GewuenschteZahlungsweise.HasValue)
            {
                if (HatLaufendenBeitrag)
                {
                    wertkonto.GewuenschteZahlungsweise =
                        Wertkonto.Ansparbaustein.Select(x => x.Beitrag).Where(x => !istEinmalbeitrag(x)).First().Zahlungsweise;
                }
                else if (NurEinmalbeitragMoeglich)
                {
                    wertkonto.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
                }
                else
                {
                    wertkonto.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
                }
            }
            // The main insurance copies the frequency after the default is resolved, so it never
            // keeps a value that is still empty while the product has one.
            hauptpositionsversicherung.GewuenschteZahlungsweise = wertkonto.GewuenschteZahlungsweise;
            // Only running contributions get Beitragszahlungsende as their end date; single
            // payments keep their own.
            Wertkonto.Ansparbaustein.Where(x => !istEinmalbeitrag(x.Beitrag)).ToList()
                                     .ForEach(x => x.Beitrag.Ablauf_DateTime = Beitragszahlungsende);

            hauptpositionsversicherung.Tarifgeneration =
                wertkonto.Tarifgeneration = AktuelleTarifgeneration;
            BT_LebenBasis.TarifKennzeichen.SetzeTkz(wertkonto, Daten);
            hauptpositionsversicherung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
        }

        /// <summary>
        /// Returns null when there is no salary progression, no product-independent net
        /// progression, or no entry with gross income for the chosen year. Otherwise it returns
        /// that gross income, with the employee payment spread per month subtracted when
        /// contributions are running.
        /// </summary>
        private decimal? GehaltBeiDatum(DateTime datum)
        {
            if (Einkommen.Gehaltsentwicklung == null)
            {
                return null;
            }

            var produkt = BavProdukt();
            decimal bisherigeBruttoeinzahlung = 0;

            var arbeitnehmerEinzahlung = Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>()
                .FirstOrDefault(x => x.Beitrag != null && x.Beitrag.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

            // The progression whose ProduktID list is empty is used, meaning the one not tied to
            // any product.
            var verlaeufe = AnalyseDaten.NettoVerlauf.FirstOrDefault(x => x.ProduktID.Count == 0);
            if (arbeitnehmerEinzahlung != null && arbeitnehmerEinzahlung.Beitrag != null)
            {
                if (arbeitnehmerEinzahlung.Beitrag.Betrag != null)
                {
                    bisherigeBruttoeinzahlung = arbeitnehmerEinzahlung.Beitrag.Betrag.Value;
                }
            }

            if (verlaeufe == null)
            {
                return null;
            }
            int? monate = null;
            // Needs GewuenschteZahlungsweise to have a value. For any frequency other than these
            // four, monate stays null, and the subtraction at the end then throws.
            switch (produkt.GewuenschteZahlungsweise.Value)
            {
                case BT_ST_Zahlungsweise.Monatlich_8:
                    monate = 1;
                    break;
                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    monate = 3;
                    break;
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    monate = 6;
                    break;
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    monate = 12;
                    break;
            }
            int einJahrZuvor = 0;
            // If the product starts in a later month than the date, the previous year is used. For
            // example, a product beginning in October with a date in March 2025 reads the 2024
            // entry.
            if (produkt.Beginn_DateTime.Value.Month > datum.Month)
            {
                einJahrZuvor++;
            }

            BT_Verlaufseintrag bisherigeBruttoeinkommenLetztesJahr = verlaeufe.Verlaufseintrag.FirstOrDefault(x => x.Jahr == datum.Year - einJahrZuvor);
            if (bisherigeBruttoeinkommenLetztesJahr == null
                || bisherigeBruttoeinkommenLetztesJahr.Bruttoeinkommen == null)
            {
                return null;
            }

            // With a requested contribution duration, or when the total contribution is a single
            // payment, gross income is returned unchanged.
            if (BeitragszahldauerGewuenscht || istEinmalbeitrag(produkt.Beitrag.FirstOrDefault(x => x.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)))
            {
                return bisherigeBruttoeinkommenLetztesJahr.Bruttoeinkommen.Value;
            }
            // Division binds before subtraction. For example, gross income 3000 with an employee
            // payment of 120 paid quarterly gives 3000 - 120/3 = 2960.
            return bisherigeBruttoeinkommenLetztesJahr.Bruttoeinkommen.Value - bisherigeBruttoeinzahlung / monate.Value;
        }

        private void SozVersProduktEntfernen()
        {
            // Removes every product with this ID, so repeated creations are all cleared.
            VerkaufsProdukt.Produkt.RemoveAll(x => x.ID == SOZIALVERSICHERUNG);
        }

        /// <summary>
        /// Zusätzlich zum normalen Produkt wird ein Sozialversicherungsprodukt angelegt
        /// Dieses enthält Beiträge für den geförderten SV-Teil
        /// </summary>
        private void SozVersProduktErstellen()
        {
            var produkt = BavProdukt();
            // The copy is added to the sales product before its amounts are scaled, and every
            // change below is made on the copy, not on the product.
            var sozVersProdukt = produkt.Clone() as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
            var person = VersichertePerson;
            sozVersProdukt.ID = SOZIALVERSICHERUNG;
            VerkaufsProdukt.Produkt.Add(sozVersProdukt);

            decimal beitragssatzKv = 0;
            decimal beitragsatzPflege = 0;
            // The share sums half the pension rate and half the unemployment rate. Half the health
            // rate and the care rate are added only for statutorily insured persons who are not
            // privately insured; otherwise they stay 0.
            decimal beitragssatzArbeitgeber = BT_SozVers.BeitragssatzGrv(produkt.Beginn_DateTime.Value) / 2; //RV
            decimal beitragssatzArbeitnehmer = BT_SozVers.BeitragssatzArbeitslos(produkt.Beginn_DateTime.Value) / 2; //AV

            if (!person.IstPrivatKrankenVersichert() && person.GesetzlicheKrankenversicherung != null)
            {
                beitragssatzKv = BT_SozVers.BeitragssatzKV(produkt.Beginn_DateTime.Value, false) / 2;
                beitragsatzPflege = BT_SozVers.BeitragssatzPflegeAG(produkt.Beginn_DateTime.Value, VersichertePerson);
            }
            // Rates are percentages, so the sum is divided by 100. For example, a sum of 20 gives
            // 0.2, and a contribution of 100 becomes 20.00.
            decimal anteil = (beitragssatzArbeitgeber + beitragssatzKv + beitragsatzPflege + beitragssatzArbeitnehmer) / 100;

            // Every non-null amount is scaled by the share and rounded to two places, with
            // midpoint values going away from zero, so 12.345 becomes 12.35.
            sozVersProdukt.Beitrag.Where(x => x.Betrag != null).ToList()
                                    .ForEach(x => x.Betrag = Math.Round(x.Betrag.Value * anteil, 2, MidpointRounding.AwayFromZero));

            sozVersProdukt.GetHauptVersicherung().Beitrag.Where(x => x.Betrag != null).ToList()
                                                    .ForEach(x => x.Betrag = Math.Round(x.Betrag.Value * anteil, 2, MidpointRounding.AwayFromZero));

            //AN-Verläufe werden entfernt!
            sozVersProdukt.Verlauf.RemoveAll(
                x => x.ArtID != BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7
                && x.ArtID != BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8
                && x.ArtID != BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151);

            // Only the three progression kinds kept above are scaled, entry by entry.
            sozVersProdukt.Verlauf.SelectMany(x => x.Verlaufseintrag).Where(x => x.Betrag != null).ToList()
                .ForEach(x => x.Betrag = Math.Round(x.Betrag.Value * anteil, 2, MidpointRounding.AwayFromZero));

            sozVersProdukt.BAV.Wertkonto.Ansparbaustein.Select(x => x.Beitrag).Where(x => x.Betrag != null).ToList()
                .ForEach(x => x.Betrag = Math.Round(x.Betrag.Value * anteil, 2, MidpointRounding.AwayFromZero));

            // The employee contributions are relabelled as employer contributions, so the merge
            // below finds them as employer entries too.
            sozVersProdukt.Beitrag.Where(x => x.ArtID == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).ToList()
                .ForEach(x => x.ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag);

            // Every building block contribution is relabelled, whatever its previous kind.
            sozVersProdukt.BAV.Wertkonto.Ansparbaustein.Select(x => x.Beitrag).ToList()
                .ForEach(x => x.ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag);

            // For self-financed products, only the first two employer contributions and the first
            // two deposit blocks are merged; any further ones stay in place.
            if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Eigene_Beitraege)
            {
                //entferne Eigenbeiträge aus Beitragsliste
                BT_Beitrag ag1 = null;
                BT_Beitrag ag2 = null;
                BT_Ansparbaustein ae1 = null;
                BT_Ansparbaustein ae2 = null;
                int idx = -1;

                for (int i = 0; i < sozVersProdukt.Beitrag.Count; i++)
                {
                    if (sozVersProdukt.Beitrag[i].ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag)
                    {
                        if (ag1 == null)
                        {
                            ag1 = sozVersProdukt.Beitrag[i];
                        }
                        else if (ag2 == null)
                        {
                            ag2 = sozVersProdukt.Beitrag[i];
                            idx = i;
                            break;
                        }
                    }
                }
                // The second entry is removed even when it has no amount, in which case nothing is
                // added to the first. idx is reset so the block search below starts clean.
                if (idx >= 0)
                {
                    if (ag2.Betrag != null)
                    {
                        ag1.Betrag += ag2.Betrag.Value;
                    }
                    sozVersProdukt.Beitrag.RemoveAt(idx);
                    idx = -1;
                }

                //entferne Eigenbeiträge aus Wertkonto->Ansparbaustein
                for (int i = 0; i < sozVersProdukt.BAV.Wertkonto.Ansparbaustein.Count; i++)
                {
                    // Only BT_Einzahlung blocks are counted; other building block types are
                    // skipped.
                    if (sozVersProdukt.BAV.Wertkonto.Ansparbaustein[i] is BT_Einzahlung)
                    {
                        if (ae1 == null)
                        {
                            ae1 = sozVersProdukt.BAV.Wertkonto.Ansparbaustein[i];
                        }
                        else if (ae2 == null)
                        {
                            ae2 = sozVersProdukt.BAV.Wertkonto.Ansparbaustein[i];
                            idx = i;
                            break;
                        }
                    }
                }
                if (idx >= 0)
                {
                    if (ae2.Beitrag != null && ae2.Beitrag.Betrag != null && ae1.Beitrag != null)
                    {
                        // The amount of the second payment is added to the first, and the second is
                        // then removed.
                        ae1.Beitrag.Betrag = (ae1.Beitrag.Betrag ?? 0) + ae2.Beitrag.Betrag.Value;
                    }
                    // The second deposit block is removed even when the merge was skipped because
                    // one of the contributions or amounts was null.
                    sozVersProdukt.BAV.Wertkonto.Ansparbaustein.RemoveAt(idx);
                }
            }
        }
        #endregion
    }
}
