/*
 * Works out, for one life product, which supplementary insurance the tariff allows and which
 * surplus-usage options are offered for the main insurance. The BUZ permission comes from the
 * tariff's allowed ZV entries. The surplus list starts from the BAV list for the current user and
 * is then adjusted by fund linkage, insurance type and the investment-bonus setting.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenTOP.Tarife.Tarifgruppen;
using SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten;
using SYRIVO.Net.BL.LebenTOP.ZVKombos.ZvKombinationen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenTOP.ZVKombos
{
    internal class ErlaubteKombinationen
    {
        public IZvKombination ZumTarifErlaubteZvs(BT_Leben leben, Versicherungsdaten daten)
        {
            // Any entry with key BUZ-R and value "1" sets the flag, and later entries never reset
            // it.
            var erlaubteZv = BT_ZVSInfo.ZVSErlaubt(leben.LebenProdukt, leben.TarifBegrenzungen);
            var zvId = false;
            foreach (var zv in erlaubteZv)
            {
                if (zv.Schluessel == "BUZ-R" && zv.Wert == "1")
                {
                    zvId = true;
                }
            }
            return new ZvKombo4(daten, zvId);
        }

        public List<BT_AuswahlEintrag<string>> ErlaubteUeberschussverwendungHv(BT_Leben leben, Versicherungsdaten daten)
        {
            var bavProdukt = leben.LebenProdukt;
            var hauptVersicherung = bavProdukt.GetHauptVersicherung();
            List<BT_AuswahlEintrag<string>> ueberschussListe = BT_UeberschussInfo.UeberschussListeBav(bavProdukt, leben.AktuellerBenutzer).ToList();
            // Fund-linked main insurances always get an Invest-Bonus option in addition to the
            // listed ones.
            if (hauptVersicherung.IstFondsgebunden())
            {
                var invBonus = new BT_AuswahlEintrag<string>("Invest-Bonus", "Invest-Bonus");
                ueberschussListe.Add(invBonus);
            }

            // Ensures at least one option exists before the removal steps below.
            if (ueberschussListe.Count == 0)
            {
                ueberschussListe.Add(new BT_AuswahlEintrag<string>("Default", "Default"));
            }

            // Beitragsabzug is dropped only when another option remains and the main insurance is
            // neither death nor labour-capacity cover. Only its first occurrence is removed, and
            // the break is needed because removing from a list during foreach makes the next
            // iteration throw.
            if (ueberschussListe.Count > 1
                && !(hauptVersicherung is BT_TodesfallAbsicherung)
                && !(hauptVersicherung is BT_ArbeitskraftAbsicherung))
            {
                foreach (var usv in ueberschussListe)
                {
                    if (usv.Wert == "Beitragsabzug")
                    {
                        ueberschussListe.Remove(usv);
                        break;
                    }
                }
            }

            // This runs after the Default step, so removing an Invest-Bonus that came from the BAV
            // list can leave the list empty.
            if (!daten.UeberschussUndInvestment.InvestbonusErlaubt
                && !hauptVersicherung.IstFondsgebunden())
            {
                foreach (var usv in ueberschussListe)
                {
                    if (usv.Wert == "Invest-Bonus")
                    {
                        ueberschussListe.Remove(usv);
                        break;
                    }
                }
            }

            return ueberschussListe;
        }
    }
}
