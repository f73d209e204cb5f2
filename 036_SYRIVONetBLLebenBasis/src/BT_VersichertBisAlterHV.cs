/*
 * Computes the allowed minimum and maximum end age, or pension start age, for the insured and
 * co-insured person of a life product's main insurance, and formats the messages shown when an
 * entered value breaks these bounds. The base constructor first resolves persons, ages and person
 * kinds, then InitMVP and InitVP read the tariff limits. InitVP also shifts by call-phase years,
 * raises the maximum for a close age gap and caps it for the flexible call phase and NES.
 * InitVPBav then narrows both bounds for BAV products. The message properties switch to the MVP
 * bounds when the child is the MVP. Static GetWert and SetWert read and write the end age on the
 * main insurance.
 */
using System;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_VersichertBisAlterHV : BT_LebenPruefung
    {
        /// <summary>
        /// Null means no lower bound was found; the same holds for the other bound properties.
        /// </summary>
        public int? MinVP { get; set; }

        public int? MaxVP { get; set; }

        public int? MinMVP { get; set; }

        public int? MaxMVP { get; set; }

        public string HinweisFuerMaxVP { get; set; }

        /// <summary>
        /// Appended to the maximum message through GrundTextHuelle; it is set when InitVP caps the
        /// maximum and cleared when the BAV step lowers it further.
        /// </summary>
        public string GrundMaxVP { get; set; }

        /// <summary>
        /// Used as the higher cap returned by MaxHoechstalterBeiEndeAbrufphase.
        /// </summary>
        public const int MaxWertAbsolut = 100;
        public const int Standardvorbelegung = 67;
        /// <summary>
        /// Serves both as the 20-year birth-date gap in ErhoehungEndalterWegenAltersdifferenz and
        /// as a BAV minimum in InitVPBav.
        /// </summary>
        private const int AltersdifferenzVPundMVP = 20;
        private const int EndalterErhoehungVP5Jahre = 5;
        private const int EndalterErhoehungVP15Jahre = 15;

        //Im Fehlertext muss für den Benutzer der gewünschte Text angezeigt werden.
        public string Feldtext
        {
            get
            {
                // Used as the first format argument of all messages; it is null without a main
                // insurance.
                if (LebenHv != null)
                {
                    if (LebenHv is BT_Rente)
                    {
                        return "Rentenbeginnalter";
                    }
                    return "Endalter";
                }
                return null;
            }
        }

        public string MaxFehlertext
        {
            get
            {
                string maxFehlertext = MaxFehlertextVP;
                // With a provider, the MVP is the child, so its bounds and phrase are the ones
                // reported.
                if (LebenHv.IstJuniorSchutzBriefEinVersorger())
                {
                    maxFehlertext = MaxFehlertextMVP;
                }
                return maxFehlertext;
            }
        }

        public string MinFehlertext
        {
            get
            {
                string minFehlertext = MinFehlertextVP;
                if (LebenHv.IstJuniorSchutzBriefEinVersorger())
                {
                    minFehlertext = MinFehlertextMVP;
                }
                return minFehlertext;
            }
        }

        public string MaxFehlertextVP
        {
            get
            {
                string maxFehlertext = null;
                // Only this message appends a reason, because GrundMaxVP is set only when InitVP
                // cuts the maximum; the BAV step clears it when it lowers the maximum further.
                if (MaxVP.HasValue)
                {
                    maxFehlertext =
                        string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextVP, MaxVP) +
                        GrundTextHuelle(GrundMaxVP);
                }
                return maxFehlertext;
            }
        }

        public string MinFehlertextVP
        {
            get
            {
                string minFehlertext = null;
                if (MinVP.HasValue)
                {
                    minFehlertext = string.Format(Properties.Resources.FehlerMinAllgemein, Feldtext, AnspracheTextVP, MinVP);
                }
                return minFehlertext;
            }
        }

        public string MaxFehlertextMVP
        {
            get
            {
                string maxFehlertext = null;
                if (MaxMVP.HasValue)
                {
                    maxFehlertext =
                        string.Format(Properties.Resources.FehlerMaxAllgemein, Feldtext, AnspracheTextMVP, MaxMVP);
                }
                return maxFehlertext;
            }
        }

        public string MinFehlertextMVP
        {
            get
            {
                string minFehlertext = null;
                if (MinMVP.HasValue)
                {
                    minFehlertext = string.Format(Properties.Resources.FehlerMinAllgemein, Feldtext, AnspracheTextMVP, MinMVP);
                }
                return minFehlertext;
            }
        }

        public BT_VersichertBisAlterHV(
                BT_Produkt _lebenProdukt,
                BT_TarifBegrenzungen _tarifBegrenzungen,
                IBT_Benutzer _aktuellerBenutzer,
                BT_List<BT_Partner> _partnerListe,
                Modul _modul) 
        : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // Both steps rely on EnumVP, EnumMVP and the ages already set by the base constructor,
            // which runs before this body.
            InitMVP();
            InitVP();
        }

        /// <summary>
        /// Immediate-start products, and a missing product or main insurance, do not offer this
        /// field.
        /// </summary>
        public Boolean IstErlaubt()
        {
            if (Lebenprodukt == null)
            {
                return false;
            }

            if (LebenHv == null)
            {
                return false;
            }


            if (LebenHv.IstSofortbeginnend())
            {
                return false;
            }

            return true;

        }
        
        private void InitVP()
        {
            if (VP == null)
            {
                return;
            }
            // Without tariff limits the method returns before InitVPBav, so BAV bounds are not
            // applied either.
            if (TarifBegrenzungen == null)
            {
                return;
            }
            var lebenProdukt = Lebenprodukt;
            if (LebenHv != null)
            {
                int? endalterMin = null;
                int? endalterMax = null;
                // Without a person kind the lookup is skipped, and both bounds stay null.
                if (EnumVP != null)
                    TarifBegrenzungen.SucheEndalter(lebenProdukt, out endalterMin, out endalterMax, (BT_TarifBegrenzungen.BT_PersonEnum) EnumVP);
                // Both bounds move by the call-phase years; for example, a tariff range of 60 to
                // 85 with a 5-year phase becomes 65 to 90.
                int abrufphasenDifferenz = LebenHv.GetAbrufphaseJahre() ?? 0;
                MinVP = endalterMin != null ? endalterMin + abrufphasenDifferenz : null;
                MaxVP = endalterMax != null ? endalterMax + abrufphasenDifferenz : null;
                // The raise only applies to a plain insured person; a null MaxVP stays null,
                // because lifted nullable addition yields null.
                if (EnumVP == BT_TarifBegrenzungen.BT_PersonEnum.VersichertePerson)
                {
                    int? altersDifferenzErhoehung = ErhoehungEndalterWegenAltersdifferenz();

                    if (altersDifferenzErhoehung != null)
                    {
                        MaxVP = MaxVP + altersDifferenzErhoehung;
                    }

                }
                if(BT_FlexibleAbrufphase.FlexAbrufphaseErlaubt(Lebenprodukt, VP, AktuellerBenutzer))
                {
                    int maxVPBeiKurzerAbrufphase = MaxHoechstalterBeiEndeAbrufphase(LebenHv);

                    // A null MaxVP compares false here, so no cap is set when there was no
                    // maximum. For example, MaxVP 90 against a cap of 85 becomes 85 with a reason
                    // naming 85.
                    if(MaxVP >= maxVPBeiKurzerAbrufphase)
                    {
                        MaxVP = maxVPBeiKurzerAbrufphase;
                        if(abrufphasenDifferenz > 0)
                            GrundMaxVP = string.Format("Das Höchstalter bei Rentenbeginn zum Ende der flexiblen Abrufphase beträgt {0} Jahr(e).", maxVPBeiKurzerAbrufphase);
                        else
                            GrundMaxVP = string.Format("Das Höchstalter bei Rentenbeginn beträgt {0} Jahr(e).", maxVPBeiKurzerAbrufphase);
                            
                    }    
                }
                if (LebenHv.IstNES())
                {
                    // Below a death-benefit level of 50, the maximum is set to 70 even if it was
                    // lower before.
                    if (LebenHv.Tarifstufe < 50)
                    {
                        MaxVP = 70;
                        GrundMaxVP = string.Format("Das Höchstendalter beträgt {0} Jahre bei einem Todesfallschutz kleiner 50%.", MaxVP);
                    }
                }
            }
            InitVPBav();
        }

        /// <summary>
        /// The cap is 85, and 100 only for a unit-linked endowment tariff with health questions, a
        /// fixed term, not a G tariff and Tarifstufe 60.
        /// </summary>
        public static int MaxHoechstalterBeiEndeAbrufphase(BT_Elementarprodukt _hv)
        {
            int endalter = 85;
            if (_hv != null && _hv.IstFondsgebunden() && _hv.IstKapitallebensTarif() && !_hv.IstOhneGesundheitsfragen()
                        && !_hv.IstLebenslangerTarif() && !_hv.IstGTarif() && _hv.Tarifstufe == 60)
            {
                endalter = MaxWertAbsolut;
            }

            return endalter;
        }

        

        private void InitMVP()
        {
            if (MVP == null)
            {
                return;
            }
            if (TarifBegrenzungen == null)
            {
                return;
            }

            var lebenProdukt = Lebenprodukt;
            if (LebenHv != null)
            {
                int? endalterMin = null;
                int? endalterMax = null;
                if (EnumMVP != null)
                    TarifBegrenzungen.SucheEndalter(lebenProdukt, out endalterMin, out endalterMax, (BT_TarifBegrenzungen.BT_PersonEnum)EnumMVP);
                // Same shift as for the VP, but the MVP gets no raise, cap or BAV narrowing.
                int abrufphasenDifferenz = LebenHv.GetAbrufphaseJahre() ?? 0;
                MinMVP = endalterMin != null ? endalterMin + abrufphasenDifferenz : null;
                MaxMVP = endalterMax != null ? endalterMax + abrufphasenDifferenz : null;
            }
        }

        // Einschränkungen für die BAV-Sparte
        private void InitVPBav()
        {
            if (VP == null)
            {
                return;
            }

            if (LebenHv != null && Lebenprodukt.IstBav())
            {
                // This right lowers the minimum from 62 to 60 in several branches below.
                bool hatErweiterteGrenzen = AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen);

                int? minVPBav = null;
                int? maxVPBav = null;

                // Immediate-start products only get a minimum, so the existing maximum is kept.
                if (LebenHv.IstSofortbeginnend())
                {
                    if ((Lebenprodukt.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.Pensionskasse)
                            && !(hatErweiterteGrenzen))
                    {
                        minVPBav = AltersdifferenzVPundMVP;
                    }
                    else
                    {
                        minVPBav = 14; // Bei BEA ist es egal, wann VP geboren ist!
                    }
                }
                else
                {
                    // Nicht BEA, Alter wird relevant 
                    if (Lebenprodukt.GetDurchfuehrungsweg() != null)
                    {
                        // Durchfuehrungsweg values without a case leave both BAV bounds null, so
                        // the tariff bounds remain.
                        switch ((BT_ST_Durchfuehrungsweg)Lebenprodukt.GetDurchfuehrungsweg())
                        {
                            case BT_ST_Durchfuehrungsweg.Pensionskasse:
                                // Einschränkung auf es: mind. 62 Jahre!
                                if (hatErweiterteGrenzen || Lebenprodukt.HatLeistungszusage()) // Leistungszusagen sind inkludiert!
                                {
                                    minVPBav = 60;
                                }
                                else
                                {
                                    minVPBav = 62;
                                }
                                maxVPBav = 74; // Max. 74 Jahre, falls Abrufalter überschritten wird.
                                break;
                            case BT_ST_Durchfuehrungsweg.Versorgungswerk:
                                // Einschränkung auf es: mind. 60 Jahre!
                                minVPBav = 60;
                                maxVPBav = 70; // Max. 70 Jahre, falls Abrufalter überschritten wird.
                                break;
                            case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
                            case BT_ST_Durchfuehrungsweg.Pensionszusage:
                                if (Lebenprodukt.IstPensionskasseMitarbeiter())
                                {
                                    minVPBav = 65; //Einschränkung auf es: mind. 65 Jahre!
                                    maxVPBav = Standardvorbelegung; // Max. 67 Jahre, falls Abrufalter überschritten wird.
                                }
                                else
                                {
                                    // Nicht Pensionskasse Mitarbeiter, normale min-Prüfung
                                    if (hatErweiterteGrenzen || Lebenprodukt.IstVervielfaeltigung40b())
                                    {
                                        minVPBav = 60;   
                                    }
                                    else
                                    {
                                        minVPBav = 62;
                                    }

                                    maxVPBav = 70; // Max. 70 Jahre, falls Abrufalter überschritten wird.
                                }
                                break;
                            case BT_ST_Durchfuehrungsweg.Auslagerungszusage:
                                //Einschränkung auf es: mind. 60 Jahre!
                                if (Lebenprodukt.IstAuslagerungPensionszusage() || hatErweiterteGrenzen)
                                {
                                    minVPBav = 60;
                                }
                                else
                                {
                                    minVPBav = 62;
                                }
                                maxVPBav = 70; // Max. 70 Jahre, falls Abrufalter überschritten wird.
                                break;
                        }
                    }
                }

                // The bounds are only tightened: the minimum rises and the maximum falls. For
                // example, MaxVP 85 with a BAV maximum of 70 becomes 70, and GrundMaxVP is cleared
                // because its reason no longer explains the value.
                if (minVPBav != null)
                {
                    if (MinVP == null || minVPBav > MinVP)
                    {
                        MinVP = minVPBav;
                    }
                }
                if (maxVPBav != null)
                {
                    if (MaxVP == null || maxVPBav < MaxVP)
                    {
                        MaxVP = maxVPBav;
                        GrundMaxVP = null;
                    }

                }
            }
        }

        
        /// <summary>
        /// Returns 15 years for BAV products and 5 otherwise. This applies to a conventional basic
        /// or private pension with a survivor's pension whose begin date and both birth dates are
        /// known, when the birth dates are at most 20 years apart, endpoint included. For example,
        /// births on 1960-03-01 and 1979-06-01 qualify, while 1960-03-01 and 1985-01-01 give null.
        /// </summary>
        public int? ErhoehungEndalterWegenAltersdifferenz()
        {
            var lebensXBav = LebenHv;
            if (lebensXBav == null)
            {
                return null;
            }

            if (lebensXBav.IstBasisRente() || lebensXBav.IstPrivateRente())
            {
                if (lebensXBav.IstKonventionell())
                {
                    if (lebensXBav.HatHinterbliebenenrente())
                    {
                        var vp = VP;
                        var mvp = MVP;
                        if(vp != null && mvp != null)
                        {
                            if (lebensXBav.Beginn_DateTime != null)
                            {
                                if (vp.Geburtsdatum_DateTime != null)
                                {
                                    if (mvp.Geburtsdatum_DateTime != null)
                                    {

                                        DateTime dt1 = vp.Geburtsdatum_DateTime.Value;
                                        DateTime dt2 = mvp.Geburtsdatum_DateTime.Value;

                                        // Sorgt dafür, dass dt1 das frühere ist
                                        if (DateTime.Compare(dt1, dt2) > 0)
                                        {
                                            var tempDt = dt1;
                                            dt1 = dt2;
                                            dt2 = tempDt;
                                        }

                                        // After the swap, dt1 is the earlier birth date, so only
                                        // one direction of the gap needs testing.
                                        if (DateTime.Compare(dt2, dt1.AddYears(AltersdifferenzVPundMVP)) <= 0 ) // Bedingung, bis VP älter als MVP um 20 Jahre ist
                                        {

                                            // Prüfung Bav
                                            if (Lebenprodukt.IstBav())
                                            {
                                                return EndalterErhoehungVP15Jahre;
                                            }

                                            return EndalterErhoehungVP5Jahre;
                                        }

                                    }
                                }

                            }
                        }
                    }

                }

            }

            return null;    // Keine Erhöhung zulässig!


        }


        /// <summary>
        /// Writes the value to the main insurance's Endalter when there is one; the return value is
        /// always null.
        /// </summary>
        public static int? SetWert(BT_Produkt _lebenProdukt, int? _wert)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null)
            {
                hv.Endalter = _wert;
            }

            return null;
        }

        /// <summary>
        /// Returns null without a product or main insurance.
        /// </summary>
        public static int? GetWert(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return null;
            }
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null)
            {
                return hv.Endalter;
            }

            return null;
        }

        public string GetGuiText(Boolean _istRentenkompass = false)
        {
            // The Rentenkompass label wins over the product-dependent label.
            if (_istRentenkompass == true)
            {
                return "Im Alter";
            }

            if (LebenHv != null)
            {
                if (LebenHv is BT_Rente)
                {
                    return "Rentenbeginn im Alter";
                }

                return "Versichert bis Alter";
            }

            return null;
        }

    }
}
