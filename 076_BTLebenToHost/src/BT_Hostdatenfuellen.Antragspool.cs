/*
 * Fills fields of a request-pool record and supplies small parsing helpers. fuellenAntragspool
 * casts the shared gv to BT_Antrag, uses the shared vermittler, and numbers the VPs entries of
 * Antragspool. It then copies the origin marker, process number, agent reference numbers and a
 * shortened version string. The static helpers fill numbered business-type slots, cut text at a
 * comma, test a product against several criteria, and find a four-digit number inside a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.Global;

namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        /// <summary>
        /// The ref counter picks slot 1 to 4 and is incremented even when it is outside that range,
        /// where wert is dropped. Reusing one counter across calls fills the slots in order: anzadg
        /// 2 sets ArtDesGeschaeftes2 and leaves 3.
        /// </summary>
        private static void setArtdesGeschaeftes(ref int anzadg, string wert, BT_Grunddaten grunddaten)
        {
            switch (anzadg)
            {
                case 1:
                    grunddaten.ArtDesGeschaeftes1 = wert;
                    break;
                case 2:
                    grunddaten.ArtDesGeschaeftes2 = wert;
                    break;
                case 3:
                    grunddaten.ArtDesGeschaeftes3 = wert;
                    break;
                case 4:
                    grunddaten.ArtDesGeschaeftes4 = wert;
                    break;
            }
            anzadg++;
        }

        /// <summary>
        /// Keeps only the text before the first comma, so "12,50" becomes "12"; text without a
        /// comma is returned as is.
        /// </summary>
        private string removeKommavonDezimal(string wert)
        {
            if(wert.Contains(","))
            {
                int pos = wert.IndexOf(",");
                wert = wert.Substring(0, pos);
            }
            return wert;
        }

        /// <summary>
        /// True when any one criterion holds. Example: a name "N0815X" passes the first test
        /// because "0815" parses.
        /// </summary>
        private static bool istN(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt elementarprodukt, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt produkt)
        {
            try
            {
                int nTarif = 0;
                // A name that is null or shorter than five characters skips only the first
                // criterion. The catch turns other errors into false rather than an error.
                return (   (elementarprodukt.Bezeichnung != null && elementarprodukt.Bezeichnung.Length >= 5 && elementarprodukt.Bezeichnung.Substring(0, 1) == "N" && int.TryParse(elementarprodukt.Bezeichnung.Substring(1, 4), out nTarif))
                        || (produkt.IstNbl() && !elementarprodukt.IstFondsgebunden())
                        || (elementarprodukt.IstKapitallebensTarif() && elementarprodukt.HatGruppenvertragskonditionen())
                        || (elementarprodukt.IstVWL()));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Slides a four-character window right from startPostion until int.Parse accepts it, and
        /// returns that text or null once fewer than four characters remain. Example: "AB1234" from
        /// 0 rejects "AB12" and "B123", then returns "1234".
        /// </summary>
        private static string getTarif(string Tarifbezeichnung, int startPostion)
        {
            try
            { 
                if(Tarifbezeichnung.Length >= startPostion+4)
                {
                    // The parsed value is discarded; the call only throws to move the search into
                    // the catch.
                    int.Parse(Tarifbezeichnung.Substring(startPostion, 4));
                    return Tarifbezeichnung.Substring(startPostion, 4);
                }
                else
                    return null;
            }
            catch(Exception)
            {
                // Recurses only if the next window still fits in the string.
                if(Tarifbezeichnung.Length >= startPostion + 5)
                    return getTarif(Tarifbezeichnung, ++startPostion);
                else
                    return null;
            }
        }

        /// <summary>
        /// Same window search as getTarif, but returns the parsed number, so "0815" gives 815, and
        /// -1 when no window parses.
        /// </summary>
        private static int getTarifAlsInteger(string Tarifbezeichnung, int startPostion)
        {
            try
            {
                int tarif = -1;
                if (Tarifbezeichnung.Length >= startPostion + 4)
                {
                    tarif = int.Parse(Tarifbezeichnung.Substring(startPostion, 4));
                    return tarif;
                }
                else
                    return tarif;
            }
            catch (Exception)
            {
                if (Tarifbezeichnung.Length >= startPostion + 5)
                    return getTarifAlsInteger(Tarifbezeichnung, ++startPostion);
                else
                    return -1;
            }
        }

        public void fuellenAntragspool(BT_Antragspool antragspool)
        {
            // Throws InvalidCastException if gv is not a BT_Antrag.
            BT_Antrag antr = (BT_Antrag)gv;

            //Herkunftskennzeichen
            antragspool.Herkunftskennzeichen = GetHerkunftskennzeichen();

            // VPs nummerieren
            IEnumerable<BT_Person> vps = new BT_BasisOF(gv).GetVersichertePersonen();
            // At most five insured persons are numbered; any beyond the fifth get no Satznr.
            int nVPs = vps.Count() > 5 ? 5 : vps.Count();
            for (int cnt = 0; cnt < nVPs; cnt++)
            {
                // Produces "01" to "05" from the zero-based counter.
                Antragspool.VPs[cnt].Satznr = "0" + (cnt + 1);
            }

            // Folgepostnummer
            antragspool.Folgepostnummer = antr.Vertragsnummer != null ? antr.Vertragsnummer.VorgangsnummerVU : "";

            // Fremdnummern d Vertriebspartner im Antrag mitgeben
            antragspool.FremdNrVertriebspartnersA = antr.AktenzeichenVM;


            //Wenn MA-Nr (intern) angegeben ist
            if (vermittler.Niederlassungsdaten != null && !string.IsNullOrEmpty(vermittler.Niederlassungsdaten.MitarbeiterNrTemp))
            {
                // The internal employee number takes precedence; if neither number is set the
                // field keeps its earlier value.
                antragspool.FremdNrVertriebspartnersB = vermittler.Niederlassungsdaten.MitarbeiterNrTemp;
            }
            //Wenn VM-Nr (extern) angegeben ist
            else if (!string.IsNullOrEmpty(vermittler.VermittlernummerVM))
            {
                antragspool.FremdNrVertriebspartnersB = vermittler.VermittlernummerVM;
            }
            
            //Version für Kopf
            string btVersion = GetMainVersion();
            if (btVersion.Length > 10)
            {
                // Takes characters 0–1, 5–6 and 10 of the version string.
                antragspool.BTVersion = btVersion.Substring(0, 2) + "." + btVersion.Substring(5, 2) + "-" + btVersion.Substring(10, 1);
            }
            else
            {
                // Needs at least seven characters; a shorter version string throws
                // ArgumentOutOfRangeException.
                antragspool.BTVersion = btVersion.Substring(0, 2) + "." + btVersion.Substring(5, 2);
            }
        }
    }
}
