/*
 * Exposes ASMX web methods that drive the SYRIVO health insurance calculators. One method turns
 * posted request text into an XML response, one only logs a client login, and the others quote
 * dental tariffs or a daily sickness benefit, with some of them rendering a PDF offer into a
 * Download folder. The quote and print methods return a jagged array of two-string rows (label,
 * value) that already form the display text, with markers such as [Bold] and [Left] inside the
 * strings. Calculation failures are not thrown to the caller but turned into extra rows. The
 * closing log calls sit outside the try blocks, so an sID that is not a valid Guid makes
 * CalculateTariffQuote, calc_TA or print_TA throw after the work is done. calc_TA and print_TA
 * share DoDirtyStuff, which builds a fresh calculator from nested BT_ErfassungsfeldInfo input
 * trees on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenOF;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Service;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using System.IO;
using System.Collections;
using System.Reflection;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace Dialyse.Web.REST
{
    /// <summary>
    /// The class holds no fields. Each call builds its own calculator objects, so concurrent
    /// requests share nothing here beyond what the static GeoWebService and ConfigCollection
    /// members hold.
    /// </summary>
    [WebService(Namespace = "http://tarifrechner.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Zahninfo : System.Web.Services.WebService
    {
        /// <summary>
        /// Loads the request text into BT_Kranken, runs Berechne(false) and returns what
        /// XmlSchreibenResponse writes. Messages from the calculation are not inspected here.
        /// Unlike the other methods, exceptions from loading or calculating are not caught, so ASMX
        /// reports them to the caller as a SOAP fault.
        /// </summary>
        [WebMethod]
        public string calc_Bipro(string data)
        {
            BT_Kranken bl = new BT_Kranken();
            // The string is copied into a memory stream because LadeDaten reads from a Stream.
            // StreamWriter(Stream) encodes the text as UTF-8.
            using (MemoryStream ms = new MemoryStream())
            {
                using (StreamWriter sw = new StreamWriter(ms))
                {
                    sw.Write(data);
                    // Flush pushes the buffered characters into ms. Without it the stream could
                    // still be empty when LadeDaten reads.
                    sw.Flush();
                    // Writing left the position at the end, and a read from there would find no
                    // data, so the stream is rewound to the start.
                    ms.Position = 0;
                    // LadeDaten must finish reading inside these blocks, because disposing the
                    // writer also closes ms.
                    bl.LadeDaten(ms);
                }
            }
            bl.Berechne(false);
            using (MemoryStream ms = new MemoryStream())
            {
                bl.XmlSchreibenResponse(ms);
                // GetBuffer returns the whole internal array, which is usually longer than the
                // data written, so only the first ms.Length bytes are decoded.
                byte[] dings = ms.GetBuffer();
                // The bytes are decoded with Encoding.Default, which is the system's active code
                // page on .NET Framework.
                return System.Text.Encoding.Default.GetString(dings, 0, (int)ms.Length);
            }
        }

        /// <summary>
        /// Writes one log entry for client cID with the session label sID and the OS text, then
        /// returns OK. An invalid cID makes new Guid throw a FormatException. That exception is
        /// caught and returned as EX: plus the full exception text instead of a fault.
        /// </summary>
        [WebMethod]
        public string Login(string cID, string sID, string OS)
        {

            try
            {
                // InitLogging runs before ConfigCollection.Log, as it does in each method here
                // that logs.
                GeoWebService.InitLogging();
                // The source tag is ZahnInfoApp followed by ServerStadium, and the message embeds
                // OS and sID. The severity, the zero and the trailing false match the other log
                // calls in this class.
                ConfigCollection.Log(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId
                            , new Guid(cID), Guid.Empty
                            , ConfigCollection.Log_severity.info, 0, "ZahnInfoApp" + GeoWebService.ServerStadium, "ZahnInfoApp[" + OS + "]: Login " + sID, false);
            }
            catch (Exception ex)
            {
                return "EX:" + ex.ToString();
            }
            return "OK";
        }

        /// <summary>
        /// Entry point without a session id. It forwards all arguments to CalculateTariffQuote
        /// together with a fixed sID string, and that method uses sID only for its closing log
        /// entry.
        /// </summary>
        [WebMethod]
        public string[][] calc(string gebDat, int gesch, string tarif)
        {
            return CalculateTariffQuote(gebDat, gesch, tarif, "00000000-0000-0000-0000-000000000000");
        }

        /// <summary>
        /// Quotes a dental supplementary tariff for a birth date and returns the result as display
        /// rows. tarif picks the tariffs by prefix: KomfortPlus gives ZEP80 plus ZV, Komfort gives
        /// ZEP80, and anything else gives ZR. The inner try fills the three amount strings. If it
        /// fails, the amounts stay empty, an [ignore] EXC: row is added, and the text block is
        /// still built after it.
        /// </summary>
        [WebMethod]
        public string[][] CalculateTariffQuote(string gebDat, int gesch, string tarif, string sID)
        {
            GeoWebService.InitLogging();
            // isKomfort is also true for every KomfortPlus value, because that string starts with
            // Komfort. The text block below relies on this to show the ZEP80 section for
            // KomfortPlus too.
            bool isKomfort = tarif.StartsWith("Komfort");
            bool isKomfortPlus = tarif.StartsWith("KomfortPlus");
            // The amounts stay empty strings unless a monthly contribution with a value is found,
            // so on failure the value column of those rows is blank.
            string betragGesamt = "";
            string betragZEP = "";
            string betragZV = "";
            List<String[]> txtList = new List<string[]>();
            try
            {
                try
                {
                    // A fresh calculator is created per request. Its first KrankenProdukt is the
                    // product that gets configured. A missing product becomes a BT_Exception
                    // carrying message code __99, which the inner catch reports.
                    BT_VollZusatzOF kr = new BT_VollZusatzOF();
                    BT_KrankenProdukt prod = kr.KrankenProdukte.FirstOrDefault();
                    if (prod == null)
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.__99, "Fehler nach Berechnung: Kein Produkt vorhanden!"));
                    }

                    // remove the tariffs
                    prod.Elementarprodukt.RemoveAll((_ep) => _ep is BT_Tarif);

                    // 30 - select a person as the insured one
                    BT_Person vpers = prod.GetVersichertePerson(kr.PartnerListe);
                    // DateTime.Parse uses the thread's current culture, so gebDat must be in a
                    // format that culture accepts. A parse failure lands in the inner catch.
                    vpers.Geburtsdatum_DateTime = DateTime.Parse(gebDat);
                    vpers.Geschlecht = BT_ST_Geschlecht.Maennlich_1;

                    // 40 - select the Versicherungsbeginn
                    DateTime versicherungsbeginn = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year,
                        DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1);
                    // The start computed above is the first day of the next month, with month 12
                    // wrapping to month 1 of the following year, so the DateTime constructor never
                    // receives month 13. It is applied to every KrankenProdukt of the calculator.
                    kr.SetVersicherungsbeginnAlleKrankenProdukte(versicherungsbeginn);

                    // 50 - select the Zahlweise
                    prod.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Monatlich_8);


                    // 60 - select the Vertragsstatus for each tarif
                    kr.SetVertragsstatusAllerTarife("Einzel_0");

                    // 70 - select the tariffs
                    if (tarif.StartsWith("KomfortPlus"))
                    {
                        // KomfortPlus is tested before Komfort because it also starts with
                        // Komfort. In the other order a KomfortPlus request would only get ZEP80.
                        prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZEP80, true);
                        prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZV, true);
                    }
                    else if (tarif.StartsWith("Komfort"))
                    {
                        prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZEP80, true);
                    }
                    else
                    {
                        // Any tarif value not starting with Komfort, including an empty string,
                        // selects ZR.
                        prod.SetzeOderLoescheTarif(BT_Tarif.KV_TARIFE.ZR, true);
                    }

                    // 80 - berechnen
                    IEnumerable<IBT_Meldung> meldungen = kr.Berechne(false);
                    // Any message at all counts as failure. The first message is wrapped in a
                    // BT_Exception and thrown, so no amounts are read and the inner catch adds its
                    // row.
                    if (meldungen != null && meldungen.Count() > 0)
                    {
                        // bei der ersten Meldung aufhören zu berechnen, es scheint ein Fehler aufgetreten zu sein
                        throw new BT_Exception(meldungen.FirstOrDefault());
                    }

                    // Tariffs are matched by TarifID against the KV_TARIFE name, such as ZEP80. A
                    // tariff that was not selected, for example ZV in a Komfort quote, yields null
                    // here, and its amount stays empty.
                    BT_Tarif trZEZP = prod.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(
                        _tarif => _tarif.TarifID == BT_Tarif.KV_TARIFE.ZEP80.ToString());
                    BT_Tarif trZV = prod.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(
                        _tarif => _tarif.TarifID == BT_Tarif.KV_TARIFE.ZV.ToString());

                    if (trZEZP != null)
                    {
                        // Only the contribution with Zahlungsweise Monatlich_8 is read, which is
                        // the payment mode set above. A tariff without such an entry, or with a
                        // Betrag lacking a value, leaves betragZEP empty.
                        BT_Beitrag bt = trZEZP.Beitrag.FirstOrDefault(
                        _beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                        if (bt != null)
                        {
                            if (bt.Betrag.HasValue)
                            {
                                // KonvertToString receives the value with 2 as its second
                                // argument, and " EUR" is appended, so the string is ready for
                                // display as it is.
                                betragZEP = BT_AllgemeineFunktionen.KonvertToString(bt.Betrag.Value, 2) + " EUR";
                            }
                        }
                    }
                    
                    // The ZV contribution is read the same way as ZEP80 and is only found when
                    // KomfortPlus added that tariff.
                    if (trZV != null)
                    {
                        BT_Beitrag bt = trZV.Beitrag.FirstOrDefault(
                        _beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                        if (bt != null)
                        {
                            if (bt.Betrag.HasValue)
                            {
                                betragZV = BT_AllgemeineFunktionen.KonvertToString(bt.Betrag.Value, 2) + " EUR";
                            }
                        }
                    }

                    // The total comes from the product's own Beitrag list, filtered to the monthly
                    // payment mode. It is not summed from the tariff amounts read above.
                    BT_Beitrag be = prod.Beitrag.FirstOrDefault(
                    _beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
                    if (be != null)
                    {
                        if (be.Betrag.HasValue)
                        {
                            betragGesamt = BT_AllgemeineFunktionen.KonvertToString(be.Betrag.Value, 2) + " EUR";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception's ToString goes into the row, so type, message and stack trace
                    // are included. This row lands before the heading, and the quote text still
                    // follows.
                    txtList.Add(new String[] { "[ignore] EXC:" + ex, "" });
                }

                // text erzeugen
                if (isKomfortPlus)
                {
                    // The heading is chosen by testing isKomfortPlus first, for the same prefix
                    // reason as the tariff selection.
                    txtList.Add(new string[] { "[Bold]Berechnung Komfort Plus vom", "" });
                }
                else if (isKomfort)
                {
                    txtList.Add(new string[] { "[Bold]Berechnung Komfort vom", "" });
                }
                else
                {
                    txtList.Add(new string[] { "[Bold]Berechnung Standard vom", "" });
                }
                // The timestamp comes from the server clock in dd.MM.yyyy and HH:mm, read through
                // two separate DateTime.Now calls.
                txtList.Add(new string[] { DateTime.Now.ToString("dd.MM.yyyy") + " / " + DateTime.Now.ToString("HH:mm") + " Uhr", "" });
                // Rows of two empty strings act as blank lines between blocks.
                txtList.Add(new string[] { "", "" });

                txtList.Add(new string[] { "[Bold]Berechnungsgrundlage", "" });
                // gebDat is echoed exactly as received, not reformatted from the parsed date.
                // [Left] is put in front of the value text.
                txtList.Add(new string[] { "Geburtsdatum", "[Left]" + gebDat });
                txtList.Add(new string[] { "", "" });
                txtList.Add(new string[] { "Ihre gewünschte Absicherung:", "" });
                txtList.Add(new string[] { "", "" });

                // For KomfortPlus, both this ZV block and the ZEP80 block below appear, because
                // isKomfort is true as well.
                if (isKomfortPlus)
                {
                    txtList.Add(new string[] { "[Bold]Zahnvorsorge", "" });
                    txtList.Add(new string[] { "nach Tarif ZV", betragZV });
                    txtList.Add(new string[] { "", "" });
                }

                if (isKomfort)
                {
                    txtList.Add(new string[] { "[Bold]Privatpatient beim Zahnarzt", "" });
                    txtList.Add(new string[] { "nach Tarif ZEP80", isKomfortPlus ? betragZEP : "" });
                }
                else
                {
                    // Any tarif outside the Komfort family gets the ZR block. Its value column is
                    // left empty, so only the Monatsbeitrag row carries an amount.
                    txtList.Add(new string[] { "[Bold]Verdoppelung der Leistung der ZALRORIX", "" });
                    txtList.Add(new string[] { "nach Tarif ZR", "" });
                }
                // Beginn repeats the next-month rule because versicherungsbeginn is scoped to the
                // inner try and is not visible here. A call made in March shows the first of
                // April.
                var nächsterMonat = DateTime.Now;
                nächsterMonat = new DateTime(nächsterMonat.Month == 12 ? nächsterMonat.Year + 1 : nächsterMonat.Year,
                    nächsterMonat.Month == 12 ? 1 : nächsterMonat.Month + 1, 1);
                txtList.Add(new string[] { "Beginn", "[Left]" + nächsterMonat.ToString("dd.MM.yyyy") });
                txtList.Add(new string[] { "", "" });

                // Monatsbeitrag is the product total, already ending in " EUR", or empty when no
                // monthly total was found.
                txtList.Add(new string[] { "Monatsbeitrag", betragGesamt });
            }
            catch (Exception ex)
            {
                // In the outer catch, rows built before the failure stay in the list, and the
                // message and stack trace are appended after them.
                txtList.Add(new string[] { "Exception", ex.Message });
                txtList.Add(new String[] { ex.Message, "" });
                txtList.Add(new String[] { ex.StackTrace, "" });
            }
            // This log call runs after the rows are built and outside both try blocks. An sID that
            // is not in a Guid format throws here, and the rows are then not returned.
            ConfigCollection.Log(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId
            , new Guid(sID), Guid.Empty
            , ConfigCollection.Log_severity.info, 0, "ZahnInfoApp" + GeoWebService.ServerStadium, "ZahnInfoApp[]: rechne", false);
            return txtList.ToArray();
        }

        /// <summary>
        /// Quotes the daily sickness benefit tariff TA6 for the rate tagesatz. When beitrag is
        /// above zero, the rate is stepped up by 5 until the monthly total passes beitrag, and then
        /// the rate whose total lies nearer to beitrag is kept. The result is a display block with
        /// sex, birth date, chosen rate, start date and monthly amount.
        /// </summary>
        [WebMethod]
        public string[][] calc_TA(string gebDat, int gesch, int tagesatz, double beitrag, string sID)
        {
            GeoWebService.InitLogging();
            string betrag = "";
            // A single field object carries the daily rate. DoDirtyStuff puts this same instance
            // into its input tree, so changing tagW.Wert between calls changes the next quote, and
            // the final Wert is the rate shown to the caller.
            var tagW = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "TagegeldTaSatz",
                Wert = tagesatz,
                Kennzeichen = (BT_Kennzeichen)1
            };
            List<String[]> txtList = new List<string[]>();
            #region true program
            try
            {
                try
                {
                    #region first look up the max
                    // First pass: quote the requested daily benefit and read the monthly total
                    // from the screen output rows. The label text must match exactly: the
                    // top-level total "Gesamtbeitrag monatlich" (per-person totals sit in expanders).
                    BT_VollZusatzOF bl;
                    // Each DoDirtyStuff call builds and calculates a new calculator and returns it
                    // through bl. Only tagW carries over from one call to the next.
                    DoDirtyStuff(gebDat, gesch, tagW, out bl);
                    // Screen rows with at least two word groups are searched for the first row
                    // whose first word is the label. The amount is the first word of its second
                    // group, as text that may end in " EUR".
                    BT_Zeile zl = bl.ErzeugeBildschirmausgabe("Produkt").Item1
                        .OfType<BT_Zeile>()
                        .Where(x => x.WortgruppenListe.Count > 1).FirstOrDefault(
                            x => x.WortgruppenListe[0].WortListe.Count > 0
                              && x.WortgruppenListe[0].WortListe[0].Text == "Gesamtbeitrag monatlich");
                    // When the row is missing, betrag stays empty. If the search runs,
                    // double.Parse then throws a FormatException, and the inner catch turns it
                    // into an [ignore] EXC: row while the rate stays tagesatz.
                    if (zl != null)
                    {
                        betrag = zl.WortgruppenListe[1].WortListe[0].Text;
                    }

                    // betrag is never null at this point, so beitrag > 0 alone decides whether the
                    // search runs. With 0 or less, the requested rate and its total are used
                    // unchanged.
                    if (betrag != null && beitrag > 0)
                    {
                        // Parsing uses the thread's current culture, so the decimal separator in
                        // the screen text must match that culture.
                        double vz = double.Parse(betrag.Replace(" EUR", ""));
                        // verlass will hold the first total above beitrag. hi starts as the total
                        // for the requested rate and then follows each total below beitrag.
                        double verlass = 0;
                        double hi = 0;
                        hi = vz;
                        // The loop ends only when a total exceeds beitrag or repeats hi, so it
                        // depends on the totals changing as the rate grows.
                        while (verlass == 0 && vz > 0)
                        {
                            // The rate is raised by 5 and requoted. Because tagW is shared, the
                            // new rate reaches DoDirtyStuff's input tree without being passed
                            // separately.
                            tagW.Wert += 5;
                            DoDirtyStuff(gebDat, gesch, tagW, out bl);
                            zl = bl.ErzeugeBildschirmausgabe("Produkt").Item1
                                                .OfType<BT_Zeile>()
                                                .Where(x => x.WortgruppenListe.Count > 1).FirstOrDefault(
                                                    x => x.WortgruppenListe[0].WortListe.Count > 0
                                                      && x.WortgruppenListe[0].WortListe[0].Text == "Gesamtbeitrag monatlich");
                            if (zl != null)
                            {
                                betrag = zl.WortgruppenListe[1].WortListe[0].Text;
                            }
                            vz = double.Parse(betrag.Replace(" EUR", ""));
                            // A total equal to hi stops the search by forcing vz to 0. verlass
                            // then stays 0, so the comparison below falls back to hi. A total
                            // exactly equal to beitrag matches none of the branches, so stepping
                            // continues past it.
                            if (vz == hi)
                            {
                                vz = 0;
                            }
                            else if (vz < beitrag)
                            {
                                hi = vz;
                            }
                            else if (vz > beitrag)
                            {
                                // If the total for the requested rate is already above beitrag,
                                // the first step sets verlass. beitrag - hi is then negative, so
                                // the else branch runs and the rate returns to tagesatz.
                                verlass = vz;
                            }
                        }
                        // Worked example with beitrag 30 and totals 25 at rate 20, 28 at rate 25
                        // and 32 at rate 30. The loop stops with hi 28 and verlass 32. 32-30 <
                        // 30-28 is false on this tie, so betrag becomes 28.00 and the rate goes
                        // back to 25. A third total of 31 would take the empty branch, keeping
                        // rate 30 and its screen text.
                        if (verlass > 0 && verlass - beitrag < beitrag - hi)
                        {
                        }
                        else
                        {
                            // hi is formatted without " EUR", which the Monatsbeitrag row adds.
                            // The rate steps back once, to the rate before the last requote.
                            betrag = hi.ToString("###0.00");
                            tagW.Wert -= 5;
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Failures in the quote or the search become a leading [ignore] EXC: row. The
                    // text block below is still built with whatever rate and betrag were reached.
                    txtList.Add(new String[] { "[ignore] EXC:" + ex.ToString(), "" });
                }


                // Berechnung vom
                txtList.Add(new String[] { "[Bold]Berechnung vom:", "" });
                txtList.Add(new String[] { DateTime.Now.ToString("dd.MM.yyyy") + " / " + DateTime.Now.ToString("HH:mm") + " Uhr", "" });
                txtList.Add(new String[] { "", "" });

                txtList.Add(new String[] { "[Bold]Berechnungsgrundlage", "" });
                // gesch 0 shows weiblich and any other value shows männlich, matching
                // DoDirtyStuff, which maps 0 to Weiblich_2.
                txtList.Add(new String[] { "Geschlecht", gesch == 0 ? "[Left]weiblich" : "[Left]männlich" });
                txtList.Add(new String[] { "Geburtsdatum", "[Left]" + gebDat });
                txtList.Add(new String[] { "", "" });

                txtList.Add(new String[] { "Ihre gewünschte Absicherung:", "" });
                txtList.Add(new String[] { "[Bold]Krankentagegeld nach der 6. Woche", "" });
                // tagW.Wert is the rate after the search and can differ from tagesatz. It was
                // initialised from the int tagesatz, so Value always has a value.
                txtList.Add(new String[] { "in der Höhe von", tagW.Wert.Value + " EUR" });


                var nächsterMonat = DateTime.Now;
                nächsterMonat = new DateTime(nächsterMonat.Month == 12 ? nächsterMonat.Year + 1 : nächsterMonat.Year,
                    nächsterMonat.Month == 12 ? 1 : nächsterMonat.Month + 1, 1);
                txtList.Add(new String[] { "Beginn", "[Left]" + nächsterMonat.ToString("dd.MM.yyyy") });
                txtList.Add(new String[] { "", "" });

                // Replacing and then appending gives exactly one " EUR", whether betrag is screen
                // text or hi formatted above. If no total was read, the value is just " EUR".
                txtList.Add(new String[] { "Monatsbeitrag", betrag.Replace(" EUR", "") + " EUR" });
            }
            catch (Exception ex)
            {
                txtList.Add(new string[] { "Exception", ex.Message });
                txtList.Add(new String[] { ex.Message, "" });
                txtList.Add(new String[] { ex.StackTrace, "" });
            }
            #endregion true program

            // As in CalculateTariffQuote, an sID that is not in a Guid format throws here, after
            // the rows are built.
            ConfigCollection.Log(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId
                    , new Guid(sID), Guid.Empty
                    , ConfigCollection.Log_severity.info, 0, "ZahnInfoApp" + GeoWebService.ServerStadium, "ZahnInfoApp[]: rechne TA", false);

            return txtList.ToArray();
        }

        /// <summary>
        /// Joins a file name to a folder after checking that the fully resolved path stays inside
        /// that folder, and throws ArgumentException otherwise, for example for a name beginning
        /// with ..\ that climbs out. The check compares resolved paths, but the return value is the
        /// plain concatenation ordner + dateiName, so ordner must already end with a separator.
        /// </summary>
        private static string DateiImOrdner(string ordner, string dateiName)
        {
            string basis = Path.GetFullPath(ordner);
            // Appending a separator makes the prefix test exact. Without it, a folder named
            // Download would also accept a sibling path such as Download2.
            if (!basis.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basis += Path.DirectorySeparatorChar;
            }
            string voll = Path.GetFullPath(Path.Combine(basis, dateiName));
            // The comparison ignores case, matching how Windows treats file paths.
            if (!voll.StartsWith(basis, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Ungültiger Dateiname: " + dateiName);
            }
            return ordner + dateiName;
        }

        /// <summary>
        /// Builds and calculates a fresh BT_VollZusatzOF for one person with only the TA6 daily
        /// benefit switched on, and hands it back through bl for reading screen output or printing.
        /// Inputs go in two rounds: first the settings plus the Personen group, then the same list
        /// extended by the Produkt group. gesch 0 maps to Weiblich_2 and other values to
        /// Maennlich_1, and the occupation is fixed to Angestellter_01.
        /// </summary>
        private static void DoDirtyStuff(string gebDat, int gesch, BT_ErfassungsfeldInfo<int?> tagW, out BT_VollZusatzOF bl)
        {
            bl = new BT_VollZusatzOF();

            // alle Einstellungs-Variablen holen und mit ihren defaults vorbelegen
            List<BT_ErfassungsfeldInfo> einst = bl.GetEinstellungenErfassungsfelder();
            // eingabe starts with the settings entries and their default values, so SetWert
            // receives them alongside the entries added here.
            List<BT_ErfassungsfeldInfo> eingabe = new List<BT_ErfassungsfeldInfo>();
            eingabe.AddRange(einst);

            eingabe.Add(new BT_ErfassungsfeldInfo()
            {
                Schluessel = "Personen",
                KindInfos = new[] { 
                    new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "GruppeVN",
                        KindInfos = new BT_ErfassungsfeldInfo[]{
                            new BT_ErfassungsfeldInfo<bool?>
                            {
                                Schluessel = "KundeVersichernJN",
                                Wert = true,
                            },
                            new BT_ErfassungsfeldInfo<DateTime?>
                            {
                                Schluessel = "Geburtsdatum", Wert = DateTime.Parse(gebDat)
                            },
                            new BT_ErfassungsfeldInfo<string> { Schluessel = "Geschlecht",
                                Wert = gesch == 0 ? "Weiblich_2" : "Maennlich_1"},
                            new BT_ErfassungsfeldInfo<string>
                            {
                                Schluessel = "StellungBeruf",
                                Wert = "Angestellter_01"
                            }
                        }.ToList()
                    }
                }.ToList()
            });

            var pers = bl.GetPersonenErfassungsfelder();

            // The first SetWert applies only the settings and the person. The Produkt group is
            // then added to the same list, so the second SetWert sends settings and person again
            // together with the product.
            bl.SetWert(eingabe);



            eingabe.Add(new BT_ErfassungsfeldInfo()
            {
                Schluessel = "Produkt",
                KindInfos = new[]{
                    new BT_ErfassungsfeldInfo()
                    {
                        Schluessel =  "GruppeTarif",
                        KindInfos=
                    new []{new BT_ErfassungsfeldInfo<DateTime?>
                    {
                        // VersBeginn uses the same next-month rule as the quote text, with month
                        // 12 wrapping to month 1 of the next year.
                        Schluessel = "VersBeginn",
                        Wert = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year,
                        DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1),
                    },
                    new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Vertragsstatus ",
                        Wert = "Einzel_0"
                    },                     
                    new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Zahlweise ",
                        Wert = "Monatlich_8"
                    },
                    new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "GruppeTarifKunde",
                        KindInfos = new[]
                        { 
                            new BT_ErfassungsfeldInfo()
                            {
                                // The ambulant, stationary and dental tariffs are set to Kein, the
                                // hospital daily benefit to false and every care value to 0, so
                                // TA6 is the only supplementary tariff switched on in this tree.
                                // tagW is inserted by reference, so its current Wert is the rate
                                // being quoted.
                                Schluessel = "GruppeZusatzversicherung",
                                KindInfos = new BT_ErfassungsfeldInfo[]
                                {
                                    new BT_ErfassungsfeldInfo<string>
                                    {
                                        Schluessel = "AmbulantTarif",
                                        Wert = "Kein",
                                        Kennzeichen = (BT_Kennzeichen)1
                                    },
                                    new BT_ErfassungsfeldInfo<string>
                                    {
                                        Schluessel = "StationaerTarif",
                                        Wert = "Kein",
                                        Kennzeichen = (BT_Kennzeichen)1
                                    },
                                    new BT_ErfassungsfeldInfo<string>
                                    {
                                        Schluessel = "ZahnTarif",
                                        Wert = "Kein",
                                        Kennzeichen = (BT_Kennzeichen)1
                                    },
                                    new BT_ErfassungsfeldInfo<bool?>
                                    {
                                        Schluessel = "TagegeldTaAktiv",
                                        Wert = true,
                                        Kennzeichen = (BT_Kennzeichen)1
                                    },
                                    new BT_ErfassungsfeldInfo<string>
                                    {
                                        Schluessel = "TagegeldTaTarif",
                                        Wert = "TA6",
                                        Kennzeichen = (BT_Kennzeichen)1
                                    },
                                    tagW,
                                    new BT_ErfassungsfeldInfo<bool?>
                                    {
                                        Schluessel = "KrankenhaustagegeldJN",
                                        Wert = false,
                                        Kennzeichen = (BT_Kennzeichen)1
                                    }
                                }.ToList()
                            }
                            ,new BT_ErfassungsfeldInfo()
                            {
                                Schluessel = "GruppePflegeversicherung",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                    new BT_ErfassungsfeldInfo<int?>
                        {
                            Schluessel = "PflegeTagegeldPTFWert1",
                            Wert = 0,
                            Kennzeichen = (BT_Kennzeichen)1
                        }
                        ,new BT_ErfassungsfeldInfo<int?>
                        {
                            Schluessel = "PflegeTagegeldPTFWert2",
                            Wert = 0,
                            Kennzeichen = (BT_Kennzeichen)1
                        }
                        ,new BT_ErfassungsfeldInfo<int?>
                        {
                            Schluessel = "PflegeTagegeldPTFWert3",
                            Wert = 0,
                            Kennzeichen = (BT_Kennzeichen)1
                        }
                        ,new BT_ErfassungsfeldInfo<int?>
                        {
                            Schluessel = "PflegeTagegeldPTSWert",
                            Wert = 0,
                            Kennzeichen = (BT_Kennzeichen)1
                        }                    
                                }.ToList(),
                            }
                        }.ToList()
                    }
                }.ToList()
                    }
                }.ToList()
            });

            // The calculation is triggered through GetAngebotErfassungsfelder(false) once with
            // only the person set and again after the full tree is set. Callers read results only
            // after the second call.
            bl.GetAngebotErfassungsfelder(false); // berechnen

            bl.SetWert(eingabe);

            bl.GetAngebotErfassungsfelder(false); // berechnen
        }

        /// <summary>
        /// Runs the same rate search as calc_TA, then fills the offer letter fields and prints the
        /// calculator left by the search into a PDF in the Download folder. The response holds a
        /// Druckstueck row with the link to the file, preceded by an [ignore] EXC: row if the
        /// search or printing failed. The monthly amount itself is not returned.
        /// </summary>
        [WebMethod]
        public string[][] print_TA(string gebDat, int gesch, int tagesatz, double beitrag, string PDFName, string vn, string nn, string sID)
        {
            GeoWebService.InitLogging();
            string betrag = "";
            var tagW = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "TagegeldTaSatz",
                Wert = tagesatz,
                Kennzeichen = (BT_Kennzeichen)1
            };
            List<String[]> newList = new List<string[]>();
            // link stays empty when a failure happens before the file is written, so the
            // Druckstueck row then carries an empty value.
            string link = "";
            #region true program
            try
            {
                #region first look up the max
                try
                {
                    BT_VollZusatzOF bl;
                    DoDirtyStuff(gebDat, gesch, tagW, out bl);
                    BT_Zeile zl = bl.ErzeugeBildschirmausgabe("Produkt").Item1
                        .OfType<BT_Zeile>()
                        .Where(x => x.WortgruppenListe.Count > 1).FirstOrDefault(
                            x => x.WortgruppenListe[0].WortListe.Count > 0
                              && x.WortgruppenListe[0].WortListe[0].Text == "Gesamtbeitrag monatlich");
                    if (zl != null)
                    {
                        betrag = zl.WortgruppenListe[1].WortListe[0].Text;
                    }

                    if (betrag != null && beitrag > 0)
                    {
                        double vz = double.Parse(betrag.Replace(" EUR", ""));
                        double verlass = 0;
                        double hi = 0;
                        // The stepping search matches calc_TA line for line, including the tie
                        // rule that falls back to hi and the step back by 5.
                        hi = vz;
                        // Same stepping search as in calc_TA. Here the first read also uses the
                        // "Gesamtbeitrag monatlich" label, the top-level total of the screen output.
                        while (verlass == 0 && vz > 0)
                        {
                            tagW.Wert += 5;
                            DoDirtyStuff(gebDat, gesch, tagW, out bl);
                            zl = bl.ErzeugeBildschirmausgabe("Produkt").Item1
                                                .OfType<BT_Zeile>()
                                                .Where(x => x.WortgruppenListe.Count > 1).FirstOrDefault(
                                                    x => x.WortgruppenListe[0].WortListe.Count > 0
                                                      && x.WortgruppenListe[0].WortListe[0].Text == "Gesamtbeitrag monatlich");
                            if (zl != null)
                            {
                                betrag = zl.WortgruppenListe[1].WortListe[0].Text;
                            }
                            vz = double.Parse(betrag.Replace(" EUR", ""));
                            if (vz == hi)
                            {
                                vz = 0;
                            }
                            else if (vz < beitrag)
                            {
                                hi = vz;
                            }
                            else if (vz > beitrag)
                            {
                                verlass = vz;
                            }
                        }
                        if (verlass > 0 && verlass - beitrag < beitrag - hi)
                        {
                        }
                        else
                        {
                            betrag = hi.ToString("###0.00");
                            tagW.Wert -= 5;
                        }
                    }

                    #region anschreiben
                    // Anrede comes from gesch, with 0 giving Frau_2 and anything else Herr_1.
                    // First and last name are only added when not blank, so empty names leave
                    // those fields unset.
                    var anschreiben = new List<BT_ErfassungsfeldInfo>();
                    anschreiben.Add(new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Anrede",
                        Wert = gesch == 0 ? "Frau_2" : "Herr_1"
                    });
                    if (!string.IsNullOrWhiteSpace(vn))
                    {
                        anschreiben.Add(new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "Vorname",
                            Wert = vn
                        });
                    }
                    if (!string.IsNullOrWhiteSpace(nn))
                    {
                        anschreiben.Add(new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "Nachname",
                            Wert = nn
                        });
                    }
                    // The Angebot tree sets the broker to a natural person with a fixed display
                    // name and requests the Kurzdarstellung output scope.
                    var anschreDings = new List<BT_ErfassungsfeldInfo>();
                    anschreDings.Add(new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "Angebot",
                        KindInfos = new[]{
                            new BT_ErfassungsfeldInfo(){Schluessel = "GruppeAnschrift", KindInfos = anschreiben},
                            new BT_ErfassungsfeldInfo()
                            {
                                Schluessel = "GruppeVermittler",
                                KindInfos = new[]
                                    {
                                        new BT_ErfassungsfeldInfo()
                                        {
                                            Schluessel = "GruppeVermittlerAdresse",
                                            KindInfos = new BT_ErfassungsfeldInfo[]{ 
                                                new BT_ErfassungsfeldInfo<string>
                                                {
                                                    Schluessel = "RechtsForm",
                                                    Wert = "NatuerlichePerson_01"
                                                },
                                                new BT_ErfassungsfeldInfo<string>
                                                {
                                                    Schluessel = "Name",
                                                    Wert = "VorsorgeApp TA Rechner"
                                                }
                                            }.ToList()
                                        }
                                    }.ToList()
                            },
                            new BT_ErfassungsfeldInfo()
                            {
                                Schluessel = "GruppeUmfangAusgabe",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                    new BT_ErfassungsfeldInfo<string>{
                                        Schluessel = "UmfangAusgabe",
                                        Wert = "Kurzdarstellung",
                                    }
                                }.ToList()
                            }
                        }.ToList()
                    });
                    #endregion anschreiben

                    // The Angebot tab is fetched before its values are set, following the same
                    // fetch-then-set order used for the Produkt inputs.
                    bl.GetTabErfassungsfeld("Angebot", false);
                    bl.SetWert(anschreDings);

                    // path to store, based on executable dir + Download
                    var loge = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    // CodeBase is a file URI, and LocalPath turns it into a file system path.
                    loge = new Uri(loge).LocalPath;
                    loge = Path.GetDirectoryName(loge);
                    // Trace with the assembly in site\bin: the directory is site\bin, and its
                    // parent plus a backslash gives site\.
                    loge = Directory.GetParent(loge).ToString() + "\\";
                    // GetParent of a path ending in a separator returns that same folder without
                    // the separator. This line therefore yields site\Download\, one level above
                    // bin and not two.
                    loge = Directory.GetParent(loge).ToString() + "\\Download\\";
                    // The folder is created on first use, and CreateDirectory also creates any
                    // missing parents.
                    if (!Directory.Exists(loge))
                    {
                        Directory.CreateDirectory(loge);
                    }
                    // PDFName passes through DateiImOrdner. A name that resolves outside Download
                    // throws ArgumentException before printing, the inner catch reports it, and
                    // link stays empty.
                    string datei = DateiImOrdner(loge, "TA_" + PDFName + ".pdf");
                    bl.ErzeugeDruckausgabe(datei);
                    // The default link is relative to the site. It is replaced below when the file
                    // is registered.
                    link = "Download/TA_" + PDFName + ".pdf";
                    // When Logger.noDB is false, the file is registered through
                    // insertDownloadFile, and the link points to the download page with the
                    // returned Guid instead of the file path.
                    if (!SYRIVO.Logger.noDB)
                    {
                        SYRIVO.Logger bLogger = new SYRIVO.Logger();
                        Guid id = bLogger.insertDownloadFile(datei);
                        // Close runs right after the insert. An exception in insertDownloadFile
                        // skips it and goes to the inner catch, with link still holding the
                        // relative path.
                        bLogger.Close();
                        link = "REST/aDL.aspx?dID=" + id.ToString();
                    }
                }
                catch (Exception ex)
                {
                    newList.Add(new String[] { "[ignore] EXC:" + ex.ToString(), "" });
                }
                // The Druckstueck row is added whether or not printing succeeded, so callers
                // always find it last in the normal path.
                newList.Add(new string[] { "Druckstueck", link });
                #endregion
            }
            catch (Exception ex)
            {
                newList.Add(new string[] { "Exception", ex.Message });
                newList.Add(new String[] { ex.Message, "" });
                newList.Add(new String[] { ex.StackTrace, "" });
            }
            #endregion true program

            // This log call runs outside both try blocks, and a malformed sID throws here after
            // the PDF may already exist.
            ConfigCollection.Log(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId
                    , new Guid(sID), Guid.Empty
                    , ConfigCollection.Log_severity.info, 0, "ZahnInfoApp" + GeoWebService.ServerStadium, "ZahnInfoApp[]: print TA", false);

            return newList.ToArray();
        }

        /// <summary>
        /// Calculates and prints a product overview PDF for a person with the ambulant tariff PRO
        /// and the stationary tariff SZU, no dental tariff, no daily benefit and no care insurance,
        /// then returns the Druckstueck link row. The input tree is built inline in the
        /// DoDirtyStuff pattern, with _geschlecht 0 selecting Maennlich_1 and Herr_1. Printing goes
        /// through DruckeMitMeldungen after the document requests have been replaced by one
        /// Produktübersicht request.
        /// </summary>
        [WebMethod]
        public string[][] print_ValvaVio(string _gebDatum, string _vorname, string _nachname, 
            int _geschlecht, string _pdfName)
        {
            GeoWebService.InitLogging();
            var newList = new List<string[]>();
            string link = "";
            try
            {
                try
                {
                    #region dirty stuff

                    // A fresh calculator is created. The settings with their defaults seed the
                    // input list, exactly as in DoDirtyStuff.
                    BT_VollZusatzOF krOf = new BT_VollZusatzOF();
                    List<BT_ErfassungsfeldInfo> einstellungen = krOf.GetEinstellungenErfassungsfelder();
                    List<BT_ErfassungsfeldInfo> eingaben = new List<BT_ErfassungsfeldInfo>();
                    eingaben.AddRange(einstellungen);
                    eingaben.Add(new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "Personen",
                        KindInfos = new[] { 
                            new BT_ErfassungsfeldInfo()
                            {
                                Schluessel = "GruppeVN",
                                KindInfos = new BT_ErfassungsfeldInfo[]{
                                    new BT_ErfassungsfeldInfo<bool?>
                                    {
                                        Schluessel = "KundeVersichernJN",
                                        Wert = true,
                                    },
                                    new BT_ErfassungsfeldInfo<DateTime?>
                                    {
                                        Schluessel = "Geburtsdatum", Wert = DateTime.Parse(_gebDatum)
                                    },
                                    new BT_ErfassungsfeldInfo<string> { Schluessel = "Geschlecht",
                                        Wert = _geschlecht == 0 ? "Maennlich_1" : "Weiblich_2"},
                                    new BT_ErfassungsfeldInfo<string>
                                    {
                                        Schluessel = "StellungBeruf",
                                        Wert = "Angestellter_01"
                                    }
                                }.ToList()
                            }
                        }.ToList()
                    });

                    var pers = krOf.GetPersonenErfassungsfelder();

                    // The same two-round input applies here: settings and person first, then the
                    // same list again with the Produkt group appended below.
                    krOf.SetWert(eingaben);

                    eingaben.Add(new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "Produkt",
                        KindInfos = new[]{
                            new BT_ErfassungsfeldInfo()
                            {
                            Schluessel =  "GruppeTarif",
                            KindInfos=new []{
                            new BT_ErfassungsfeldInfo<DateTime?>
                            {
                                Schluessel = "VersBeginn",
                                Wert = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year,
                                DateTime.Now.Month == 12 ? 1 : DateTime.Now.Month + 1, 1),
                            },
                            new BT_ErfassungsfeldInfo<string>
                            {
                                Schluessel = "Vertragsstatus ",
                                Wert = "Einzel_0"
                            },                     
                            new BT_ErfassungsfeldInfo<string>
                            {
                                Schluessel = "Zahlweise ",
                                Wert = "Monatlich_8"
                            },
                            new BT_ErfassungsfeldInfo()
                            {
                                Schluessel = "GruppeTarifKunde",
                                KindInfos = new[]
                                { 
                                    new BT_ErfassungsfeldInfo()
                                    {
                                        Schluessel = "GruppeZusatzversicherung",
                                        KindInfos = new BT_ErfassungsfeldInfo[]
                                        {
                                            new BT_ErfassungsfeldInfo<string>
                                            {
                                                // PRO and SZU are the only tariffs selected. The
                                                // daily benefit, the hospital daily benefit and the
                                                // care insurance are switched off through their
                                                // flags.
                                                Schluessel = "AmbulantTarif",
                                                Wert = "PRO",
                                                Kennzeichen = (BT_Kennzeichen)1
                                            },
                                            new BT_ErfassungsfeldInfo<string>
                                            {
                                                Schluessel = "StationaerTarif",
                                                Wert = "SZU",
                                                Kennzeichen = (BT_Kennzeichen)1
                                            },
                                            new BT_ErfassungsfeldInfo<string>
                                            {
                                                Schluessel = "ZahnTarif",
                                                Wert = "Kein",
                                                Kennzeichen = (BT_Kennzeichen)1
                                            },
                                            new BT_ErfassungsfeldInfo<bool?>
                                            {
                                                Schluessel = "TagegeldTaAktiv",
                                                Wert = false,
                                                Kennzeichen = (BT_Kennzeichen)1
                                            },
                                            new BT_ErfassungsfeldInfo<bool?>
                                            {
                                                Schluessel = "KrankenhaustagegeldJN",
                                                Wert = false,
                                                Kennzeichen = (BT_Kennzeichen)1
                                            }
                                        }.ToList()
                                    }
                                    ,new BT_ErfassungsfeldInfo()
                                    {
                                        Schluessel = "GruppePflegeversicherung",
                                        KindInfos = new BT_ErfassungsfeldInfo[]{
                                            new BT_ErfassungsfeldInfo<bool?>
                                {
                                    Schluessel = "PflegeVersicherungAbschliessenJN",
                                    Wert = false,
                                    Kennzeichen = (BT_Kennzeichen)1
                                }           
                                        }.ToList(),
                                    }
                                }.ToList()
                            }
                        }.ToList()
                            }
                        }.ToList()
                    });

                    // The calculation is triggered before and after the second SetWert, as in
                    // DoDirtyStuff.
                    krOf.GetAngebotErfassungsfelder(false); // berechnen

                    krOf.SetWert(eingaben);

                    krOf.GetAngebotErfassungsfelder(false); // berechnen

                    var bsp = krOf.ErzeugeBildschirmausgabe("Produkt");

                    #endregion dirty stuff

                    #region pdf erstellen
                    var anschreiben = new List<BT_ErfassungsfeldInfo>();
                    anschreiben.Add(new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "Anrede",
                        Wert = _geschlecht == 0 ? "Herr_1" : "Frau_2"
                    });
                    if (!string.IsNullOrWhiteSpace(_vorname))
                    {
                        anschreiben.Add(new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "Vorname",
                            Wert = _vorname
                        });
                    }
                    if (!string.IsNullOrWhiteSpace(_nachname))
                    {
                        anschreiben.Add(new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "Nachname",
                            Wert = _nachname
                        });
                    }
                    var anschreDings = new List<BT_ErfassungsfeldInfo>();
                    // This Angebot tree omits the output scope group and sets a fixed broker name
                    // of its own.
                    anschreDings.Add(new BT_ErfassungsfeldInfo()
                    {
                        Schluessel = "Angebot",
                        KindInfos = new[]{
                                new BT_ErfassungsfeldInfo(){Schluessel = "GruppeAnschrift", KindInfos = anschreiben},
                                new BT_ErfassungsfeldInfo()
                                {
                                    Schluessel = "GruppeVermittler",
                                    KindInfos = new[]
                                        {
                                            new BT_ErfassungsfeldInfo()
                                            {
                                                Schluessel = "GruppeVermittlerAdresse",
                                                KindInfos = new BT_ErfassungsfeldInfo[]{ 
                                                    new BT_ErfassungsfeldInfo<string>
                                                    {
                                                        Schluessel = "RechtsForm",
                                                        Wert = "NatuerlichePerson_01"
                                                    },
                                                    new BT_ErfassungsfeldInfo<string>
                                                    {
                                                        Schluessel = "Name",
                                                        Wert = "ValvaVio Rechner"
                                                    }
                                                }.ToList()
                                            }
                                        }.ToList()
                                }
                            }.ToList()
                    });

                    krOf.GetTabErfassungsfeld("Angebot", false);
                    krOf.SetWert(anschreDings);

                    // Existing document requests are cleared, so after the Add below the list
                    // holds only the request built here. The Antrag page selection is set
                    // separately.
                    krOf.Daten.Dokumentanforderung.Clear();
                    krOf.SetSeitenAuswahlEintrag("Antrag", true, false);
                    // The request asks for a Produktübersicht. Its page IDs are filled below, and
                    // ProduktID is set only when a product is found.
                    BT_Dokumentanforderung d = new BT_Dokumentanforderung()
                    {
                        ArtID = new BT_List<BT_ST_DokumentartID> { BT_ST_DokumentartID.Produktübersicht },
                        DokumentID = new BT_List<string>(),
                    };

                    // The product comes from the first Verkaufsproduktlist entry. If that list is
                    // empty, FirstOrDefault returns null, the Produkt access throws, and the inner
                    // catch reports it.
                    var p = krOf.Verkaufsproduktlist.FirstOrDefault().Produkt.FirstOrDefault();
                    if (p != null)
                    {
                        // Only a BT_KrankenProdukt gets its Versicherungsart set to
                        // Vollversicherung, but any product found supplies the ProduktID.
                        var kp = p as BT_KrankenProdukt;
                        if (kp != null)
                            kp.Versicherungsart = BT_ST_KVVersicherungart.Vollversicherung;
                        d.ProduktID = p.ID;
                    }

                    // The request is limited to the ProSze page, delivered as a PDF by download.
                    d.DokumentID.Add(BT_Enumerationen.SeitenID.ProSze.ToString());
                    d.Dokumentquelle = BT_ST_Dokumentquelle.Pdf;
                    d.Versandart = BT_ST_Versandart.Download_010;

                    krOf.Daten.Dokumentanforderung.Add(d);

                    // path to store, based on executable dir + Download
                    var loge = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    loge = new Uri(loge).LocalPath;
                    loge = Path.GetDirectoryName(loge);
                    loge = Directory.GetParent(loge).ToString() + "\\";
                    loge = Directory.GetParent(loge).ToString() + "\\Download\\";
                    if (!Directory.Exists(loge))
                    {
                        Directory.CreateDirectory(loge);
                    }
                    // The file name is checked by DateiImOrdner as in print_TA. A name resolving
                    // outside Download throws before anything is printed.
                    string datei = DateiImOrdner(loge, "ProSzu_" + _pdfName + ".pdf");
                    // DruckeMitMeldungen writes the file and returns messages. Only the first
                    // message is passed on, as a row of its ArtID and Text placed before the
                    // Druckstueck row, and the link is set either way.
                    var ml = krOf.DruckeMitMeldungen(datei);
                    if (ml != null && ml.Count() > 0)
                    {
                        newList.Add(new string[] { ml.FirstOrDefault().ArtID.ToString(), ml.FirstOrDefault().Text });
                    }
                    link = "Download/ProSzu_" + _pdfName + ".pdf";
                    // Database registration replaces the relative link with the download page and
                    // its Guid, as in print_TA.
                    if (!SYRIVO.Logger.noDB)
                    {
                        SYRIVO.Logger bLogger = new SYRIVO.Logger();
                        Guid id = bLogger.insertDownloadFile(datei);
                        bLogger.Close();
                        link = "REST/aDL.aspx?dID=" + id.ToString();
                    }
                    #endregion pdf erstellen
                }
                catch (Exception ex)
                {
                    newList.Add(new String[] { "[ignore] EXC:" + ex.ToString(), "" });
                }
                // The Druckstueck row is always appended, holding an empty link if a failure
                // happened before the link was set.
                newList.Add(new string[] { "Druckstueck", link });
            }
            catch (Exception ex)
            {
                newList.Add(new string[] { "Exception", ex.Message });
                newList.Add(new String[] { ex.Message, "" });
                newList.Add(new String[] { ex.StackTrace, "" });
            }

            // This entry logs a newly generated Guid instead of a caller's session id. The round
            // trip through ToString and new Guid yields the same value, so this call cannot fail
            // on a malformed id.
            ConfigCollection.Log(DateTime.Now, System.Threading.Thread.CurrentThread.ManagedThreadId
                    , new Guid(System.Guid.NewGuid().ToString()), Guid.Empty
                    , ConfigCollection.Log_severity.info, 0, "ZahnInfoApp" + GeoWebService.ServerStadium, "ZahnInfoApp[]: print ValvaVio", false);

            return newList.ToArray();
        }
    }
}
