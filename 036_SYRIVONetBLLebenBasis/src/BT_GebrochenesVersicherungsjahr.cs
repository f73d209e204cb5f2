/*
 * Reports an input error when a life product carries a broken insurance year although the tariff
 * limits forbid it; the permission is looked up once in the constructor and read by
 * PruefeGebrochenesVersicherungsjahr.
 */
using System;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_GebrochenesVersicherungsjahr : BT_LebenPruefung
    {
        /// <summary>
        /// Null means the tariff limits gave no answer, and the check then lets the product pass.
        /// </summary>
        public Nullable<bool> Erlaubt { get; set; }

        public BT_GebrochenesVersicherungsjahr(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // Looked up once at construction from the passed product; callers can still override
            // it through the public setter.
            this.Erlaubt = TarifBegrenzungen.SucheRumpfbeginn(_lebenProdukt);
        }

        public IBT_Meldung PruefeGebrochenesVersicherungsjahr()
        {
            BT_Produkt produkt = Lebenprodukt;

            string feldText = "Gebrochenes Versicherungsjahr";
            if (produkt != null)
            {
                //Nullable-Problem
                if (Erlaubt == false && produkt.HatGebrochenesVersJahr())
                {
                    // Reached only when Erlaubt is exactly false and the product has a broken
                    // year; a null Erlaubt compares unequal to false, so it never reaches this
                    // point.
                    string message = string.Format(Properties.Resources.FehlerDatenklasseBestuecktAberNichtErlaubt, feldText);
                    return BT_MeldungsFactory.Instance.GetMeldungsfehlerFuerPruefeErfassung(message);
                }
            }
            // Null means no error, including when there is no product.
            return null;
        }
    }
}
