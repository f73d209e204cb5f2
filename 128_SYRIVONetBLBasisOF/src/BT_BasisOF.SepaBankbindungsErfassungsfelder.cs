/*
 * Builds the SEPA direct-debit entry fields for a bank connection and attaches them to an expander
 * node. The fields are a mandate flag, the account number, a bank-code row holding code and
 * institute, IBAN entry, BIC and, outside the customer-data module, an account-holder choice.
 * Which fields appear, which are mandatory or display-only, and which warnings are attached depend
 * on the mode checks TAA.IstKundenrechner, TAA.IstBrilleVersicherung and istbav, and on the
 * mandate value read back from the first field. The bank fields are bound to the bank connection
 * through GetWertBankverbindungObj and SetWertBankverbindungObj, while the account holder is bound
 * to TAA. The remaining code holds constructors, each leaving IsAnalyseVermittler false, and a
 * static helper that marks an info node and all its ancestors to be expanded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Siehe Ticket 11807 für Fragen zu BT_BasisOF und BT_BasisOB
    /// </summary>
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Bank für SEPA-SDD-Lastschrifteinzug (und auch mögliche Datenfelder ohne Bankverbindungsobjekt).<br />
        /// _istKundenDatenModul - wenn true, ist kein Mandat zu geben statt Pflicht bzw. Umwandlung in Angebot.<br />
        /// </summary>
        /// <param name="_expander"></param>
        /// <param name="_bankverbindung"></param>
        /// <param name="_pruefen"></param>
        /// <param name="_istKundendatenModul"></param>
        public void getSepaBankbindungsErfassungsfelder(BT_ErfassungsfeldInfo _expander
                                                      , BT_Bankverbindung      _bankverbindung
                                                      , bool                   _pruefen
                                                      , bool                   _istKundendatenModul = false)
        {
            // Fügt dieses Kennzeichen bereits an der Quelle (hier) ein. Muss aber über diesen Aufruf gesetzt werden! 
            int  max = 99999999; // 8 Stellen
            // Marks the stored mandate as given before any field is built, so the later SEPAMandat
            // checks on ext see true in this case. It is skipped when there is no bank connection
            // or extension, or when Antrag is a customer calculator.
            if (_bankverbindung != null &&
                _bankverbindung.Erweiterung != null &&
                !Antrag.IstKundenrechner())
            { ((BT_BankverbindungErweiterung) _bankverbindung.Erweiterung).SEPAMandat = true; }

            // Passed as the visibility argument when the mandate field is attached. The
            // customer-calculator case hides the plain variant and shows an introductory text
            // instead.
            bool sepaVarianteIstAnzeigen = true;
            // The customer calculator adds a display-only intro line to the expander before the
            // mandate field.
            if (TAA.IstKundenrechner())
            {
                sepaVarianteIstAnzeigen = false;
                BT_ErfassungsfeldInfo label2 =
                BT_ErfassungsfeldFabrik.InfoOberpunkt("Sepatext1", "Für einen Online-Abschluss benötigen wir ein SEPA-Lastschriftmandat von Ihnen:");
                label2.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                label2.AddTo(_expander);
                
            }

            // The mandate field. Its value, read through WertBool(), later decides whether the
            // account, bank-code and institute fields are mandatory.
            BT_ErfassungsfeldInfo<bool?>
            WertKtoPflicht = new BT_ErfassungsfeldInfo<bool?>
                             {
                                 Schluessel = "SEPAistGewuenscht",
                                 AnzeigeText = "SEPA-Bankdaten",
                                 PflichtFeld = true,
                                 
                                 UpdateNoetig = true
                             };

            // NUB-15099(NUB-15811)
            if (!_istKundendatenModul || !(TAA.GetBeitragszahler() is BT_JuristischePerson))
            {
                // Attached only outside the customer-data module, or when the payer is not a legal
                // person. It is bound both ways to the bank connection, with visibility taken from
                // sepaVarianteIstAnzeigen.
                WertKtoPflicht.AddTo(_expander,
                                     _bankverbindung,
                                     GetWertBankverbindungObj,
                                     sepaVarianteIstAnzeigen,
                                     SetWertBankverbindungObj,
                                     false);
            } // NUB-15099(NUB-15811)-Ende

            // Once the mandate is true, the field is locked to display-only.
            if (WertKtoPflicht.WertBool() == true)
            {
                WertKtoPflicht.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            if (TAA.IstKundenrechner())
            {
                // In the customer calculator the mandate becomes a display-only direct-debit
                // consent element carrying the full authorization text as its label.
                WertKtoPflicht.Typ =
                BT_Typ.Lastschrift;
                WertKtoPflicht.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                WertKtoPflicht.AnzeigeText = @"Hiermit ermächtige ich die Beispiel Krankenversicherung AG mit der Gläubiger ID DE00ZZZ00000000000,"+
                                              " Zahlungen von meinem Konto mittels Lastschrift einzuziehen. Zugleich weise ich mein Kreditinstitut an,"+
                                              " die von der vertragsführenden Konzerngesellschaft auf mein Konto gezogenen Lastschriften einzulösen. ";

                // A separate note on pre-notification and refund follows the consent element in
                // the expander.
                BT_ErfassungsfeldFabrik.InfoOberpunkt("Sepatext2","Ich bin damit einverstanden, dass mir der SEPA-Lastschrifteinzug spätestens 5 Kalendertage vorab angekündigt wird. "+
                                                                  "Hinweis: Ich kann innerhalb von 8 Wochen, beginnend mit dem Belastungsdatum, "+
                                                                  "die Erstattung des belasteten Betrags verlangen. Es gelten dabei die mit meinem Kreditinstitut vereinbarten Bedingungen. ")
                                                                  .AddTo(_expander);

                // Warns only on an explicit false; an unset (null) value gets no warning here.
                if (WertKtoPflicht.WertBool() == false)
                {
                    WertKtoPflicht.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung,BT_ST_Meldung.UnbekanntesODERFehler, "Bitte erteilen Sie uns das SEPA-Mandat."));
                }

            }

            if ( !istbav &&
                !TAA.IstBrilleVersicherung() &&
                !TAA.IstKundenrechner())
            {
                // Uses assignment instead of AddKennzeichen, so this sets Kennzeichen to
                // NurKopierbar rather than adding to the flags set above.
                WertKtoPflicht.Kennzeichen = BT_Kennzeichen.NurKopierbar; // evtl. ergänzen mit .AddKennzeichen()
            }

            // 10^10 - 1 = 9999999999, the largest ten-digit number, matching the error text below.
            double MaxKtoWert = Math.Pow(10, 10) - 1;

            BT_ErfassungsfeldInfo<decimal?>
            WertKtoNbr = new BT_ErfassungsfeldInfo<decimal?>
                         {
                             Schluessel = "Kontonummer",
                             AnzeigeText = "Kontonummer",
                             AnzeigeFormat = "###0",
                             Max = Convert.ToDecimal(MaxKtoWert),
                             MaxFehlerText = "Das Feld Kontonummer darf nicht mehr als 10 Stellen sein."
                         };

            // Mandatory only while the mandate is not true (false or unset) and outside the
            // customer calculator. For example, a null mandate in the normal case makes it
            // mandatory.
            WertKtoNbr.PflichtFeld = (WertKtoPflicht.WertBool() != true) && !TAA.IstKundenrechner();

            DatenpaareFuerFeldlaenge3Hinzufuegen(WertKtoNbr);

            if (TAA.IstBrilleVersicherung() && _bankverbindung != null)
            {
                // In the glasses-insurance case an update is needed only when both account number
                // and bank code are already filled.
                WertKtoNbr.UpdateNoetig = (_bankverbindung.Kontonummer != null) &&
                                          (_bankverbindung.Bankleitzahl != null);
            }

            if (_bankverbindung != null)
            {
                // A result of 0 from the validity check only adds a warning; the field is still
                // attached.
                if (BT_Bankverbindungsmethoden.CheckKontonummerGueltigkeit(_bankverbindung.Kontonummer,_bankverbindung.Bankleitzahl) == 0)
                    WertKtoNbr.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                            BT_ST_Meldungsart.Warnung, BT_ST_Meldung.UnbekanntesODERFehler,
                            @"Die eingegebene Kontonummer ist möglicherweise falsch!"));
                // The account-number field is attached only when a bank connection exists.
                WertKtoNbr.AddTo(_expander, _bankverbindung, GetWertBankverbindungObj);
            }

            // Row container for bank code and institute. It is always added to the expander, even
            // without a bank connection, and the code and institute fields are added into it.
            BT_ErfassungsfeldInfo <string>
            WertZeileBLZ = new BT_ErfassungsfeldInfo <string>
                           {
                               Schluessel = "ZeileBLZInstitut",
                               Typ = BT_Typ.BankleitzahlInstitut
                               , Wert = "ZeileBLZInstitut"
                           };
            
            // Same mandatory rule as the account number: the mandate is not true and this is not
            // the customer calculator.
            WertZeileBLZ.PflichtFeld = (WertKtoPflicht.WertBool() != true) && !TAA.IstKundenrechner();

            WertZeileBLZ.AddTo(_expander);


            // Max is the eight-digit limit held in max (99999999), Min is 0. The format 00000 pads
            // shorter codes to at least five digits.
            BT_ErfassungsfeldInfo<decimal?> WertBLZ = new BT_ErfassungsfeldInfo<decimal?>
                                                      {
                                                          Schluessel = "BLZ",
                                                          AnzeigeText = "Bankleitzahl",
                                                          AnzeigeFormat = "00000",
                                                          //maximal 8 stellen, da Königstein (Monko-Bank) 61089000 als BLZ hat.
                                                          Max = max,
                                                          Min = 0
                                                      };

            // Mandatory under the same rule as the account number and the row.
            WertBLZ.PflichtFeld = (WertKtoPflicht.WertBool() != true) && !TAA.IstKundenrechner();

            DatenpaareFuerFeldlaenge3Hinzufuegen(WertBLZ);
            // Same update rule as for the account number, here also applied in the customer
            // calculator.
            if (TAA.IstBrilleVersicherung() || TAA.IstKundenrechner())
            {
                if (_bankverbindung != null)
                {
                    WertBLZ.UpdateNoetig = (_bankverbindung.Kontonummer != null) &&
                                           (_bankverbindung.Bankleitzahl != null);
                }
            }

            // Placed inside the bank-code row, not directly under the expander.
            WertBLZ.AddTo (WertZeileBLZ, _bankverbindung, GetWertBankverbindungObj);

            if (TAA.IstBrilleVersicherung() || TAA.IstKundenrechner())
            {
                // Keys of fields inside the row are qualified with the row key and a dot, giving
                // for example "ZeileBLZInstitut.BLZ".
                string expKennung = WertZeileBLZ.Schluessel + ".";
                 // Two conditions on the account-number value and the qualified bank-code value,
                 // each compared with Ungleich.
                 List<BT_EfiBedingung> bedingung = new List<BT_EfiBedingung> {
                                                   new BT_EfiBedingung(WertKtoNbr.Schluessel,
                                                                       BT_Zugriff.Wert,
                                                                       BT_Vergleich.Ungleich),
                                                   new BT_EfiBedingung(expKennung + WertBLZ.Schluessel,
                                                                       BT_Zugriff.Wert,
                                                                       BT_Vergleich.Ungleich)
                                               };
                 List<string> schluessel = new List<string>
                                             {
                                                 WertKtoNbr.Schluessel,
                                                 expKennung + WertBLZ.Schluessel
                                             };
                // Joins both conditions with And into an update-needed condition over the same two
                // keys and registers it on the expander.
                _expander.AddBedingung(BT_BedingungFabrik.AddUpdateNoetig(BT_Verknuepfung.Und, bedingung, schluessel));
            }

            // When account number and bank code are both filled, in these modes or in the
            // customer-data module, IBAN and BIC are generated. The institute name is then derived
            // from the resulting IBAN. This happens before the Institut field below is built and
            // bound, so the field is created after the new value is written.
            if (((TAA.IstBrilleVersicherung() || TAA.IstKundenrechner()) || _istKundendatenModul) && _bankverbindung != null && !string.IsNullOrEmpty(_bankverbindung.Kontonummer) && !string.IsNullOrEmpty(_bankverbindung.Bankleitzahl))
            {
                ErzeugeIbanBic();
                //Neuen Wert in Bankverbindung.Institut schreiben
                _bankverbindung.Institut = BT_Bankverbindungsmethoden.getGeldinstitutvonIBAN(_bankverbindung.IBAN);
            }

            // Length limits come from the field metadata of BT_Bankverbindung for Institut.
            BT_ErfassungsfeldInfo<string>
            WertInstitut = new BT_ErfassungsfeldInfo<string>
                           {
                               Schluessel = "Institut",
                               AnzeigeText = "Institut, Ort",
                               Max = BT_Basis.GetMaxFeldlaenge("Institut", typeof (BT_Bankverbindung)),
                               Min = BT_Basis.GetMinFeldlaenge("Institut", typeof (BT_Bankverbindung))
                           };

            // Mandatory under the same rule as the other domestic account fields.
            WertInstitut.PflichtFeld = (WertKtoPflicht.WertBool() != true) && !TAA.IstKundenrechner();

            DatenpaareFuerFeldlaenge5Hinzufuegen(WertInstitut);

            // Placed in the bank-code row beside the code.
            WertInstitut.AddTo(WertZeileBLZ, _bankverbindung, GetWertBankverbindungObj);

            // bankverbindungserweiterung
            BT_BankverbindungErweiterung ext = _bankverbindung != null ? _bankverbindung.Erweiterung as BT_BankverbindungErweiterung : null;

            // Standard case: the IBAN is entered as a row with a country selection and a number.
            // Glasses insurance, the customer calculator and bav use the single IBAN text box in
            // the else branch instead.
            if (!istbav &&
                !TAA.IstBrilleVersicherung() &&
                !TAA.IstKundenrechner())
            {
                BT_ErfassungsfeldInfo WertZeileIban = BT_ErfassungsfeldFabrik.InfoOberpunkt("ZeileIBAN","IBAN");
                WertZeileIban.Typ = BT_Typ.Iban;
                _expander.Add(WertZeileIban);
                // Country combo box preset to DE, bound both ways to the bank connection and
                // flagged for update.
                BT_ErfassungsfeldInfo<string>
                WertIBANLand = BT_ErfassungsfeldFabrik.InfoComboBoxMitVorbelegung("IBANLand",
                                                                                  "Land",
                                                                                  BT_Auswahllisten.IBANLaenderListe,
                                                                                  "DE",
                                                                                  true, false);
                WertIBANLand.UpdateNoetig = true;

                WertIBANLand.AddTo(WertZeileIban, _bankverbindung, GetWertBankverbindungObj, SetWertBankverbindungObj, false);
                BT_ErfassungsfeldInfo<string>
                WertIBANNbr = BT_ErfassungsfeldFabrik.InfoStringPflicht("IBANNummer","IBAN");
                // Without an international IBAN in the extension, including when there is no
                // extension, the number is fixed to exactly 20 characters. Otherwise no length
                // limit is set here.
                if (ext == null || string.IsNullOrEmpty(ext.InternationaleIBAN))
                {
                    WertIBANNbr.Min = "20";
                    WertIBANNbr.Max = "20";
                }
                WertIBANNbr.UpdateNoetig = true;
                WertIBANNbr.Typ = BT_Typ.IbanNummer;
                WertIBANNbr.AddTo(WertZeileIban, _bankverbindung, GetWertBankverbindungObj);
                // wenn Erkennung der eingegebenen IBAN noch nicht erfolgt ist, dann erfolgt sie hier
                if (_bankverbindung != null && !BT_Bankverbindungsmethoden.PrueftIBAN(_bankverbindung, WertZeileIban, _pruefen))
                {
                    // If the IBAN check fails, the expander and its ancestors are flagged to
                    // expand so the problem is visible.
                    setAufklappenKennzeichenFuerElternInfo(_expander);
                }

                // An IBANErzeugen entry in the technical data adds a hint to verify the generated
                // IBAN on the row.
                if (base.TechnischeDaten.HatEintragMitSchluessel("IBANErzeugen"))
                {
                    WertZeileIban.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.DatensatzGeaendert,
                        @"Bitte prüfen Sie die erzeugte IBAN und korrigieren sie gegebenenfalls."));
                }
            }
            else
            {
                // NUB-13430
                  
                BT_ErfassungsfeldInfo<string>
                WertIBAN = new BT_ErfassungsfeldInfo<string>
                           {
                               Schluessel = "IBAN",
                               AnzeigeText = "IBAN",
                               Max = BT_Basis.GetMaxFeldlaenge("IBAN", typeof (BT_Bankverbindung)),
                               Min = BT_Basis.GetMinFeldlaenge("IBAN", typeof (BT_Bankverbindung)),
                               Typ = BT_Typ.TextBox,
                               PflichtFeld = true,
                               UpdateNoetig = true
                           };

                // Single text-box IBAN with length limits from the BT_Bankverbindung metadata,
                // mandatory and flagged for update.
                DatenpaareFuerFeldlaenge4Hinzufuegen(WertIBAN);

                if (!istbav &&
                    !TAA.IstBrilleVersicherung() &&
                    !TAA.IstKundenrechner())
                {
                    WertIBAN.Kennzeichen = BT_Kennzeichen.NurKopierbar; // evtl. ergänzen mit .AddKennzeichen()
                }

                // Checked and attached only when a bank connection exists; otherwise this IBAN
                // field is not added.
                if (_bankverbindung != null)
                {
                    // wenn Erkennung der eingegebenen IBAN noch nicht erfolgt ist, dann erfolgt sie hier
                    if (!BT_Bankverbindungsmethoden.PrueftIBAN(_bankverbindung, WertIBAN, _pruefen))
                    {
                        setAufklappenKennzeichenFuerElternInfo(_expander);
                    }

                    WertIBAN.AddTo(_expander, _bankverbindung, GetWertBankverbindungObj, SetWertBankverbindungObj, false);

                    if (ext != null && ext.SEPAMandat != true)
                    {
                        // Mandatory status is dropped when an extension exists whose mandate is
                        // not true. This happens after the field has been attached.
                        WertIBAN.PflichtFeld = false;
                    }
                }
                // Unlike the standard branch, this hint also requires a value in the IBAN field.
                if (WertIBAN.Wert != null && base.TechnischeDaten.HatEintragMitSchluessel("IBANErzeugen"))
                {
                    WertIBAN.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.DatensatzGeaendert,
                                    @"Bitte prüfen Sie die erzeugte IBAN und korrigieren sie gegebenenfalls."));
                }
            }

            BT_ErfassungsfeldInfo<string>
            WertBIC = new BT_ErfassungsfeldInfo<string>
                      {
                          Schluessel = "BIC",
                          AnzeigeText = "BIC",
                          Max = BT_Basis.GetMaxFeldlaenge("BIC", typeof(BT_Bankverbindung))
                      };

            // BIC length limit comes from the BT_Bankverbindung metadata.
            DatenpaareFuerFeldlaenge3Hinzufuegen(WertBIC);

            // _bankverbindung.BIC is checked only when a bank connection is present.
            string msg = _bankverbindung != null ? BT_Bankverbindungsmethoden.pruefeBIC(_bankverbindung.BIC) : null;
            // pruefeBIC yields a message when it finds a problem. A null or empty result,
            // including when there is no bank connection, means nothing to report.
            if (!string.IsNullOrEmpty(msg))
            {
                WertBIC.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                      BT_ST_Meldung.UnbekanntesODERFehler,
                                                                                      msg));

                // A BIC message also expands the expander chain.
                setAufklappenKennzeichenFuerElternInfo(_expander);
            }
            
            // The BIC field is always attached, with or without a bank connection.
            WertBIC.AddTo(_expander, _bankverbindung, GetWertBankverbindungObj);

            if (ext != null)
            {
                // Hints to check a BIC that is present while the mandate is not true.
                if (ext.SEPAMandat != true && WertBIC.Wert != null)
                {
                    WertBIC.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                    BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.DatensatzGeaendert,
                                    @"Bitte prüfen Sie die erzeugte BIC und korrigieren sie gegebenenfalls."));
                }
                // This extension is the same object as ext, so the bank connection is non-null
                // here. An international IBAN makes the BIC mandatory.
                if (!string.IsNullOrEmpty(((BT_BankverbindungErweiterung)(_bankverbindung.Erweiterung)).InternationaleIBAN))
                {
                    WertBIC.PflichtFeld = true;
                }
            }

            //Bedingung s. BT_BasisOMs.SetzeInstitut() und BT_16645
            BT_BedingungGenerator bedingung1 = BT_BedingungFabrik.Min("BIC", BT_Vergleich.Gleich,"", "BIC", new[] { new Tuple<string, Object>(null, "0") });
            // The BIC condition joins the minimum check with an Or on the BIC value.
            bedingung1.AddBedingungen(BT_Verknuepfung.Oder, new BT_EfiBedingung("BIC", BT_Zugriff.Wert, BT_Vergleich.Gleich));
            // If the combined condition is false, the minimum for BIC is set to 8.
            bedingung1.AnweisungenFalse.Add(new BT_Anweisung("BIC", BT_Zugriff.Min, BT_Methode.Zuweisen, "8"));//wird ein Wert vorhanden sein, ist dieser Teil irrelevant. Dient im Sinne der pflichtigen Angaben.
            // Registered on the expander so it is evaluated with the other field conditions.
            _expander.AddBedingung(bedingung1);
            // Outside bav and the customer calculator, the Institut field is also attached
            // directly to the expander, in addition to its place in the bank-code row.
            if (!istbav &&
                !TAA.IstKundenrechner())
            {
                WertInstitut.AddTo(_expander, _bankverbindung, GetWertBankverbindungObj);
            }
            // NUB-16388

            if (!_istKundendatenModul)
            {
                // The account-holder choice defaults to the key of the first list entry, or stays
                // empty when the list has no entries.
                string kontoinhaberVorbelegung = "";
                var kontoitems =
                    BT_Bankverbindungsmethoden.GetAuswahllisteKontoinhaber(Antrag);
                if (kontoitems.Count > 0)
                {
                    kontoinhaberVorbelegung = kontoitems.First().Schluessel;
                }
                BT_ErfassungsfeldInfo<string>
                WertKontoinhaber = new BT_ErfassungsfeldInfo<string>
                                   {
                                       Schluessel = "VnIstKontoinhaber",
                                       AnzeigeText = "Kontoinhaber ist",
                                       UpdateNoetig = true,
                                       AuswahlListe = BT_Bankverbindungsmethoden.GetAuswahllisteKontoinhaber(Antrag),
                                       PflichtFeld = true
                                   };

                // Display-only for Riester or Basis products, or when any life product is a
                // support fund or a direct insurance.
                if (TAA.HatRiesterOderBasis() || TAA.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse() || lp.IstDirektversicherung()))
                {
                    WertKontoinhaber.AddKennzeichen(BT_Kennzeichen.NurAnzeige); // evtl. ergänzen mit .AddKennzeichen()
                }

                // Unlike the bank fields, this one is bound to TAA, with the default value passed
                // in.
                WertKontoinhaber.AddTo(_expander, TAA, GetWertTAAObj, kontoinhaberVorbelegung, SetWertTAAObj, false);
            }
        }
        

        /// <summary>
        /// Set to false by every constructor shown; nothing here sets it to true.
        /// </summary>
        public Boolean IsAnalyseVermittler { get; set; }

        public BT_BasisOF()
        {
            IsAnalyseVermittler = false;
        }

        public BT_BasisOF(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            IsAnalyseVermittler = false;
        }

        /// <summary>
        /// Also stores the two document request lists exactly as passed.
        /// </summary>
        public BT_BasisOF(BT_Geschaeftsvorgang _daten,List<BT_Dokumentanforderung> _sortierteDokumente, List<BT_Dokumentanforderung> _unsortierteDokumente)
            : base(_daten)
        {
            IsAnalyseVermittler = false;
            SortierteDokumente = _sortierteDokumente;
            UnsortierteDokumente = _unsortierteDokumente;
        }
        
        public BT_BasisOF(BT_Geschaeftsvorgang _daten, IBT_Benutzer _benutzer)
            : base(_daten)
        {
            // Stores the given user as the current user.
            AktuellerBenutzer = _benutzer;
            IsAnalyseVermittler = false;
        }

        #region Funktionen

        #region GUI

        /// <summary>
        /// Marks the node for expansion, then recurses through ElternInfo until it reaches a node
        /// with no parent, so every enclosing expander opens as well.
        /// </summary>
        public static void ExpanderAufklappen(BT_ErfassungsfeldInfo _info)
        {
            _info.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
            if(_info.ElternInfo!=null)ExpanderAufklappen(_info.ElternInfo);
        }
        #endregion

        #endregion
    }
}
