/*
 * Exposes a SOAP web method that drives a pension calculator through a fixed sequence. It feeds in
 * the customer data, computes a product with maximum optimization, and then may recompute the
 * product for a requested monthly contribution, or approximate a requested pension by adjusting
 * the contribution. ParseErgebnis flattens each calculator result into label/value string pairs,
 * and the method reads its own flattened rows back to get the current contribution and pension.
 * The same calculator instance carries state across every step, and errors come back as Exception
 * rows rather than as a thrown fault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.ComponentModel;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;


namespace Dialyse.Web.REST
{
    [WebService(Namespace = "http://vorsorge.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class VorsorgeLeben : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns rows of two strings, a label and a value. beitrag and rente are targets, and 0
        /// or less means no target. When both are positive and below the maximized values, the
        /// contribution target wins because it is checked first.
        /// </summary>
        [WebMethod]
        public string[][] calc_ALTER(string gebDat, int gesch, string beruf, int ledig, double JahresBrutto, int AnzahlKinder, int rente, double beitrag)
        {
                   
            // Collects the result rows. Whenever a later calculation replaces an earlier one, the
            // list is cleared and refilled, so only the last result is returned.
            List<String[]> ret = new List<string[]>();
            try
            {
                try
                {


                    BT_ZulagenRenteRechner calc = SYRIVO.Net.BL.LebenOF.BT_LebenFactory.CreateZulagenRente();
                    List<BT_ErfassungsfeldInfo> info = new List<BT_ErfassungsfeldInfo>();

                    // Builds the person group. gesch 0 maps to female and any other value to male,
                    // ledig 1 maps to single and any other value to married, and the job position
                    // is fixed. DateTime.Parse uses the current culture, so a gebDat it cannot
                    // parse throws into the inner catch and yields a single Exception row.
                    info.Add(new BT_ErfassungsfeldInfo() { Schluessel = "Personen", KindInfos = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "GruppeKunde", KindInfos = (new BT_ErfassungsfeldInfo[] { new BT_ErfassungsfeldInfo<string>() { Schluessel = "Geschlecht", Wert = gesch == 0 ? "Weiblich_2" : "Maennlich_1" }, new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = "GebDat", Wert = DateTime.Parse(gebDat) }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Beruf", Wert = beruf }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "StellungImBeruf", Wert = "Angestellter_01" }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Familienstand", Wert = ledig == 1 ? "Ledig_1" : "Verheiratet_2" }, new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = "EinkommenBruttoJahr", Wert = (decimal)JahresBrutto }, new BT_ErfassungsfeldInfo<int?>() { Schluessel = "AnzahlKinder", Wert = AnzahlKinder } }).ToList() } } });
                    calc.GetTabErfassungsfeld("Allgemein", false);
                    calc.GetTabErfassungsfeld("Personen", false);
                    calc.SetWert(info);

                    calc.GetTabErfassungsfeld("Produkt", false);
                    // Appended to the same list that still holds the person entry, so the next
                    // SetWert sends person and product together. Versicherungsbeginn is noon on
                    // the first day of the next month; in month 12 the month wraps to 1 and the
                    // year goes up by one.
                    info.Add(new BT_ErfassungsfeldInfo() { Schluessel = "Produkt", KindInfos = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "GruppeHauptversicherung", KindInfos = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "GruppeVersicherungsschutz", KindInfos = (new BT_ErfassungsfeldInfo[] { new BT_ErfassungsfeldInfo<string>() { Schluessel = "Gesellschaft", Wert = "PRITANIX" }, new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = "Versicherungsbeginn", Wert = new DateTime((DateTime.Now.Month != 12 ? DateTime.Now.Year : DateTime.Now.Year + 1), (DateTime.Now.Month != 12 ? DateTime.Now.Month + 1 : 1), 1, 12, 0, 0) }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Produktlinie", Wert = "Fondsgebunden OptimumGarant" }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Optimierung", Wert = "max" } }).ToList() } } } } });
                    calc.GetTabErfassungsfeld("Produkt", false); // Optimierung = MAX
                    calc.SetWert(info);

                    calc.GetTabErfassungsfeld("Produkt", false);
                    var erg = calc.ErzeugeBildschirmausgabe("Produkt");
                    // This first result is the maximized case, and it stays in ret unless a target
                    // branch below replaces it.
                    ParseErgebnis(ret, erg);

                    // Marks the maximized result. Both target branches clear ret, so this marker
                    // survives only when neither target applies.
                    ret.Add(new string[] { "====+STEUEROPTIMIERT+====", ""});

                    //mit max optimieren, wenn:
                    double beitrag_MAX = 0, rente_MAX = 0;
                    // Reads the maximized contribution and pension back from the flattened rows by
                    // label, using double.Parse with the current culture. If a label is absent,
                    // the value stays 0 and neither target comparison below can be true.
                    foreach (var r in ret)
                    {
                        if (r[0] == "Beitrag monatlich") beitrag_MAX = double.Parse(r[1]);
                        if (r[0] == "Ges. mtl. Rente inkl. Zulagen") rente_MAX = double.Parse(r[1]);
                    }

                    if (beitrag > 0 && beitrag < beitrag_MAX)
                    {
                        // A fresh list holds only the product group, now with individual
                        // optimization and the gross contribution as the fixed input.
                        info = new List<BT_ErfassungsfeldInfo>();
                        info.Add(new BT_ErfassungsfeldInfo() { Schluessel = "Produkt", KindInfos = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "GruppeHauptversicherung", KindInfos = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "GruppeVersicherungsschutz", KindInfos = (new BT_ErfassungsfeldInfo[] { new BT_ErfassungsfeldInfo<string>() { Schluessel = "Gesellschaft", Wert = "PRITANIX" }, new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = "Versicherungsbeginn", Wert = new DateTime((DateTime.Now.Month != 12 ? DateTime.Now.Year : DateTime.Now.Year + 1), (DateTime.Now.Month != 12 ? DateTime.Now.Month + 1 : 1), 1, 12, 0, 0) }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Produktlinie", Wert = "Fondsgebunden OptimumGarant" }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Optimierung", Wert = "individuell" }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "VorgabeArt", Wert = "Bruttobeitrag" }, new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = "VorgabeWert", Wert = (decimal)beitrag } }).ToList() } } } } });
                        calc.SetWert(info);

                        calc.GetTabErfassungsfeld("Produkt", false);
                        erg = calc.ErzeugeBildschirmausgabe("Produkt");
                        ret.Clear();

                        ParseErgebnis(ret, erg);
                        ret.Add(new string[] { "====+BEITRAGSVORGABE+====", "" });
                    }
                    else if (rente > 0 && rente < rente_MAX)
                    {

                        //einfach beitrag mit faktor anpassen und testen
                        int count = 0;
                        double aktBeitrag = beitrag_MAX;
                        double aktRente = rente_MAX;
                        // Adjusts the contribution, starting from the maximized values, until the
                        // computed pension is within 10 of the requested one or 10 passes have
                        // run.
                        while (Math.Abs(rente - aktRente) > 10 && count < 10)
                        {
                            // Relative gap used as the scaling factor. Example: with a requested
                            // pension of 150, a current pension of 200 and a contribution of 100,
                            // diff is 0.25; the pension is too high, so the contribution becomes
                            // 100 * 0.75 = 75.00.
                            double diff = Math.Abs((rente - aktRente)) / (aktRente);
                            if (aktRente < rente) //weniger Beitrag als fuer Rente noetig
                            {
                                // The int cast truncates to whole cents, so 123.456 becomes
                                // 123.45.
                                aktBeitrag = ((int)(aktBeitrag * (1 + diff) * 100)) / 100d;

                            }
                            else //zu viel beitrag
                            {

                                aktBeitrag = ((int)(aktBeitrag * (1 - diff) * 100)) / 100d;
                            }




                            info = new List<BT_ErfassungsfeldInfo>();
                            info.Add(new BT_ErfassungsfeldInfo() { Schluessel = "Produkt", KindInfos = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "GruppeHauptversicherung", KindInfos = new List<BT_ErfassungsfeldInfo>() { new BT_ErfassungsfeldInfo() { Schluessel = "GruppeVersicherungsschutz", KindInfos = (new BT_ErfassungsfeldInfo[] { new BT_ErfassungsfeldInfo<string>() { Schluessel = "Gesellschaft", Wert = "PRITANIX" }, new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = "Versicherungsbeginn", Wert = new DateTime((DateTime.Now.Month != 12 ? DateTime.Now.Year : DateTime.Now.Year + 1), (DateTime.Now.Month != 12 ? DateTime.Now.Month + 1 : 1), 1, 12, 0, 0) }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Produktlinie", Wert = "Fondsgebunden OptimumGarant" }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "Optimierung", Wert = "individuell" }, new BT_ErfassungsfeldInfo<string>() { Schluessel = "VorgabeArt", Wert = "Bruttobeitrag" }, new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = "VorgabeWert", Wert = (decimal)aktBeitrag } }).ToList() } } } } });
                            calc.SetWert(info);
                            calc.GetTabErfassungsfeld("Produkt", false);
                            erg = calc.ErzeugeBildschirmausgabe("Produkt");
                            count++;
                            ret.Clear();
                            ParseErgebnis(ret, erg);
                            // Marker row carrying the number of passes made. Because ret is
                            // cleared on each pass, the returned rows show the final pass and its
                            // count.
                            ret.Add(new string[] { "====+RENTENVORGABE+====", count.ToString() });

                            //neue werte 
                            foreach (var r in ret)
                            {
                                // The calculator's own contribution and pension replace the trial
                                // values, so the loop condition and the next pass work on what was
                                // actually computed.
                                if (r[0] == "Beitrag monatlich") aktBeitrag = double.Parse(r[1]);
                                if (r[0] == "Ges. mtl. Rente inkl. Zulagen") aktRente = double.Parse(r[1]);
                            }



                        }

                    }




                }
                catch (Exception ex)
                {
                    // Errors from the calculation replace any rows already collected with an
                    // error row, so the caller still receives a result array.
                    ret.Clear();
                    ret.Add(new string[] { "Exception", ex.Message });
                 
                }
            }
            catch (Exception exc)
            {
                ret.Add(new string[] { "Exception", exc.Message });
                ret.Add(new string[] { exc.Message, "" });
                ret.Add(new string[] { exc.StackTrace, "" });
            }

            return ret.ToArray();

        }
        /// <summary>
        /// Appends a header with the calculation time and a blank row, then one row per output
        /// object. A word group gives its first two words; a line gives the first word of its first
        /// and second word groups. Missing words become empty strings, lines without word groups
        /// add nothing, and other output types are skipped. The second part of erg is not read.
        /// </summary>
        private static void ParseErgebnis(List<String[]> ret, Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> erg)
        {
            ret.Add(new string[] { "[Bold]Berechnung vom:","" });
            ret.Add(new string[] { DateTime.Now.ToString("dd.MM.yyyy") + " / " + DateTime.Now.ToString("HH:mm") + " Uhr","" });
            ret.Add(new string[] { "","" });
            foreach (var item in erg.Item1)
            {

                if (item is BT_Wortgruppe)
                {
                    var wort = item as BT_Wortgruppe;
                    ret.Add(new string[] { wort.WortListe.Count > 0 ? wort.WortListe[0].Text : "", wort.WortListe.Count > 1 ? wort.WortListe[1].Text : "" });
                }
                else if (item is BT_Zeile)
                {
                    var zeile = item as BT_Zeile;
                    if (zeile.WortgruppenListe.Count > 0)
                    {
                        ret.Add(
                        new string[] { 
                            zeile.WortgruppenListe[0].WortListe.Count > 0 ? zeile.WortgruppenListe[0].WortListe[0].Text : "", 
                            zeile.WortgruppenListe.Count > 1 && zeile.WortgruppenListe[1].WortListe.Count>0 ? zeile.WortgruppenListe[1].WortListe[0].Text : "" }
                    );
                    }
                }

            }
        }


    }
}
