/*
 * Plausibility checks for motorcycles, trikes and quads. ValidiereFahrzeug runs a fixed sequence
 * of field checks; each adds a message to the shared list on failure, and the returned flags are
 * ignored, so all checks run. The vehicle-specific access comes from the three-argument
 * constructors. With the two-argument ones it stays null, and the null-conditional calls then make
 * most checks report their field as missing. SetVersicherungsbeginn has to run before
 * ValidiereVersicherungsBeginn, because it records the start it fills in, which the latter then
 * accepts. The Wechsel and Neu subclasses run exactly the base sequence.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.Global.Meldung;
using BusinesslogikDAO;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.Plausi.Kraftfahrt;
using OBRENIX.Businesslogik.Plausi.Kraftfahrt.FahrerPlus;
using OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania;
using System;
using System.Text.RegularExpressions;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt.Torrania
{
    class PlausiTorraniaKradTrikeQuad : PlausiKFZ, IPlausiFahrzeug
    {
        /// <summary>
        /// Null when built through the two-argument constructor; every read goes through ?. apart
        /// from SetWagniskennziffer, which is reached only after a non-null Fahrzeugart proved the
        /// access exists.
        /// </summary>
        private IBiPROZugriffKradTrikeQuad fahrzeugZugriff;
        /// <summary>
        /// Holds the time SetVersicherungsbeginn wrote as tariff generation; null until then.
        /// ValidiereVersicherungsBeginn accepts a start equal to it without a range check.
        /// </summary>
        private DateTime? gefuellterVersicherungsbeginn;

        public PlausiTorraniaKradTrikeQuad(IBiPROZugriffProduktKFZ produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
            // With a null data-access object, the first manufacturer or district lookup creates
            // one through BusinesslogikDaoFabrik.
            businesslogikDao = null;
        }

        public PlausiTorraniaKradTrikeQuad(IBiPROZugriffProduktKFZ produktZugriff, IBiPROZugriffKradTrikeQuad fahrzeugZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        /// <summary>
        /// SetVersicherungsbeginn must come before ValidiereVersicherungsBeginn; swapping them
        /// would let a start that was only just filled in fail the range check.
        /// </summary>
        public virtual void ValidiereFahrzeug()
        {
            SetTarifjahr();
            ValidiereErstzulassung();
            ValidiereHubraum();
            ValidiereFahrzeugart();
            ValidiereNeuwert();
            SetVersicherungsbeginn();
            ValidiereVersicherungsBeginn();

            ValidiereTarifgeneration();
            ValidiereAlterDesFahrers();
            ValidiereMotorradKlasse();
            ValidiereMotorradHersteller();
            ValidiereVersicherungsumfang();
            ValidiereAmtlichesKennzeichen();
            ValidiereSaisonkennzeichen();
            ValidiereFIN();
        }

        internal void ValidiereVersicherungsumfang()
        {
        }

        internal void ValidiereSaisonkennzeichen()
        {
            if (fahrzeugZugriff?.GetKennzeichenart() != null)
            {
            }
        }

        internal void ValidiereMotorradKlasse()
        {
            if (fahrzeugZugriff?.GetMotorLeistungKlasse() != null)
            {
            }
        }

        internal void ValidiereAlterDesFahrers()
        {
            if (fahrzeugZugriff?.GetAltersgruppeJuengsterFahrer() != null)
            {
            }
        }

        internal bool ValidiereMotorradHersteller()
        {
            // A missing manufacturer name is reported without a database lookup; otherwise the
            // name must be known to the data-access object.
            string herstellername = fahrzeugZugriff?.GetHerstellername();
            if (herstellername == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.HerstellernameIstNichtGesetzt);
                return false;
            }
            else
            {
                // Created lazily and stored in the field, so IstVerwaltungsbezirkGültig reuses the
                // same instance.
                if (businesslogikDao == null)
                {
                    bool nurFMEnthalten = false;
                    businesslogikDao = BusinesslogikDaoFabrik.ErzeugeZugriff(nurFMEnthalten);
                }
                if (!businesslogikDao.IstHerstellernameGültig(herstellername))
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.HerstellernameIstUngueltig);
                    return false;
                }
            }

            return true;
        }

        internal override bool ValidiereErstzulassung()
        {
            // First registration is required only when first ownership isn't confirmed: Erstbesitz
            // true with no date passes, while Erstbesitz null or false with no date fails.
            if ((fahrzeugZugriff?.GetErstbesitz() == null || fahrzeugZugriff?.GetErstbesitz() == false) &&
                fahrzeugZugriff?.GetErstzulassung() == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ErstzulassungIstNichtGesetzt);
                return false;
            }

            return true;
        }

        internal bool ValidiereHubraum()
        {
            BT_ST_HubraumKlasse? hubraumKlasse = fahrzeugZugriff?.GetHubraumKlasse();
            if (hubraumKlasse == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.HubraumIstNichtGesetzt);
                return false;
            }
            return true;
        }

        internal bool ValidiereFahrzeugart()
        {
            BT_ST_WeitereFahrzeugart? weitereFahrzeugart = fahrzeugZugriff?.GetWeitereFahrzeugart();
            if (weitereFahrzeugart == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.WeitereFahrzeugartIstNichtGesetzt);
                return false;
            }
            else
            {
                // Each of the three listed kinds writes its fixed risk code to the vehicle; any
                // other kind leaves the code unchanged and still passes.
                switch (weitereFahrzeugart)
                {
                    case BT_ST_WeitereFahrzeugart.KraftRollerMotorradTrikmitOhneBeiwagen:
                        fahrzeugZugriff.SetWagniskennziffer("3"); break;
                    case BT_ST_WeitereFahrzeugart.KraftRollerMotorradQuadMCVierradschweraubisMotogeradeNumReifenCitystromer:
                        fahrzeugZugriff.SetWagniskennziffer("14"); break;
                    case BT_ST_WeitereFahrzeugart.KraftRollerMotorradQuadMCLeichtAnzahlReifenCitystromer:
                        fahrzeugZugriff.SetWagniskennziffer("24"); break;
                }

                // Only for power class Bis11KW together with displacement up to 50 ccm must the
                // kind be one of the two quad kinds; every other combination passes here.
                if (fahrzeugZugriff?.GetMotorLeistungKlasse() == BT_ST_MotorLeistungKlasse.Bis11KW &&
                    fahrzeugZugriff?.GetHubraumKlasse() == BT_ST_HubraumKlasse.BisZu50ccm)
                {
                    if (weitereFahrzeugart == BT_ST_WeitereFahrzeugart.KraftRollerMotorradQuadMCVierradschweraubisMotogeradeNumReifenCitystromer ||
                        weitereFahrzeugart == BT_ST_WeitereFahrzeugart.KraftRollerMotorradQuadMCLeichtAnzahlReifenCitystromer)
                    {
                        return true;
                    }
                    else
                    {
                        FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.WeitereFahrzeugartNichtPassendZuLeistungsklasseUndHubraumklasse);
                        return false;
                    }
                }
                return true;
            }
        }

        internal bool ValidiereNeuwert()
        {
            int? gesamtNeuwert = fahrzeugZugriff?.GetFahrzeugGesamtNeuwert();
            BT_ST_MotorLeistungKlasse? leistungKLW = fahrzeugZugriff?.GetMotorLeistungKlasse();

            // Computed before the null check; an unmapped or missing power class gives null, which
            // means no upper limit.
            int? maxNeuwert = GetMaximalerNeuwert(leistungKLW);

            if (gesamtNeuwert == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NeuwertIstNichtGesetzt);
                return false;
            }
            // Example: class BisSiebzig allows 20000, so a new value of 20000 passes and 20001 is
            // reported.
            if (gesamtNeuwert != null && maxNeuwert != null && gesamtNeuwert > maxNeuwert)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.NeuwertÜberschreitetMaximalenNeuwert);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps the power class to a ceiling: over 140 kW gives 35000; up to 100, 140 or 160 gives
        /// 25000; up to 70 gives 20000; up to 50 gives 15000; up to 11 kW or none gives 12000;
        /// anything else gives null.
        /// </summary>
        public int? GetMaximalerNeuwert(BT_ST_MotorLeistungKlasse? leistungKW)
        {
            if (leistungKW == BT_ST_MotorLeistungKlasse.Ueber140KW)
            {
                return 35000;
            }
            else if (leistungKW == BT_ST_MotorLeistungKlasse.BisHundertsechzigKW ||
                     leistungKW == BT_ST_MotorLeistungKlasse.Bis140KW ||
                     leistungKW == BT_ST_MotorLeistungKlasse.BisHundert)
            {
                return 25000;
            }

            else if (leistungKW == BT_ST_MotorLeistungKlasse.BisSiebzig)
            {
                return 20000;
            }
            else if (leistungKW == BT_ST_MotorLeistungKlasse.BisFünfzig)
            {
                return 15000;
            }
            else if (leistungKW == BT_ST_MotorLeistungKlasse.Bis11KW ||
                     leistungKW == BT_ST_MotorLeistungKlasse.Keine)
            {
                return 12000;
            }

            return null;
        }

        public void SetVersicherungsbeginn()
        {
            // Acts only when no tariff generation exists and the start is flagged unknown: it
            // stores the current time as tariff generation and remembers it for the later range
            // check.
            if (ProduktZugriff?.GetTarifgeneration() == null && ProduktZugriff?.GetVersicherungsBeginnNichtBekannt() == true)
            {
                DateTime jetzt = DateTime.Now;
                ProduktZugriff?.SetTarifgeneration(jetzt);
                gefuellterVersicherungsbeginn = jetzt;
            }
        }

        /// <summary>
        /// The start must lie between now and now plus 56 days, inclusive, unless SetVersicherungsbeginn
        /// filled it. Since "now" includes the time of day, an earlier time today fails.
        /// </summary>
        public override DateTime? ValidiereVersicherungsBeginn()
        {
            DateTime? beginn = ProduktZugriff?.GetTarifgeneration();
            if (beginn == null)
            {
                // With no tariff generation but the unknown flag set, the current time is returned
                // and no message is added.
                if (ProduktZugriff.GetVersicherungsBeginnNichtBekannt() == true)
                {
                    return DateTime.Now;
                }

                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VersicherungsbeginnLiegtNichtInZulässigemBereich);
                return null;
            }
            else if (beginn == gefuellterVersicherungsbeginn || (beginn >= DateTime.Now && beginn <= DateTime.Now.AddDays(56)))
            {
                // The equality branch matters because a filled-in start already lies slightly
                // behind DateTime.Now by the time this runs and would fail the range test.
                return beginn;
            }
            else
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.TarifgenerationIstFalsch);
                return null;
            }
        }

        internal virtual bool ValidiereAmtlichesKennzeichen()
        {
            // A plate flagged unknown skips format and district checks altogether.
            if (fahrzeugZugriff?.GetAmtlichesKennzeichenNichtBekannt() == true)
            {
                return true;
            }
            else
            {
                string kennzeichen = fahrzeugZugriff?.GetKennzeichen().AmtlichesKennzeichen;
                if (kennzeichen == null)
                {
                    if (fahrzeugZugriff?.GetAmtlichesKennzeichenNichtBekannt() == true)
                    {
                        return true;
                    }
                    else
                    {
                        FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.AmtlichesKennzeichenNichtUnbekannt);
                        return false;
                    }
                }
                else
                {
                    // Accepts one to three letters including umlauts, a space, one or two ASCII
                    // letters, a space and one to four digits: "M AB 1234" passes, "M-AB 1234"
                    // fails.
                    Regex regex = new Regex("^[a-zA-ZÄäÖöÜü]{1,3} [a-zA-Z]{1,2} [0-9]{1,4}$");
                    if (!regex.IsMatch(kennzeichen))
                    {
                        FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.AmtlichesKennzeichenNichtKorrektGeschrieben);
                        return false;
                    }
                    else
                    {
                        // The regex guarantees two spaces, so the first part is always present and
                        // is the district code checked against the database.
                        string[] splitKennzeichen = kennzeichen.Split(' ');
                        string verwaltungsbezirk = splitKennzeichen[0];
                        if (!IstVerwaltungsbezirkGültig(verwaltungsbezirk))
                        {
                            FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.VerwaltungsbezirkIstFalsch);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        private bool IstVerwaltungsbezirkGültig(string verwaltungsbezirk)
        {
            // The same lazy creation as in the manufacturer check, sharing the field, so at most
            // one instance is made per check object.
            if (businesslogikDao == null)
            {
                bool nurFMEnthalten = false;
                businesslogikDao = BusinesslogikDaoFabrik.ErzeugeZugriff(nurFMEnthalten);
            }
            return businesslogikDao.IstVerwaltungsbezirkGültig(verwaltungsbezirk);
        }

        internal virtual bool ValidiereFIN()
        {
            string fin = fahrzeugZugriff?.GetFahrzeugidentifizierungsnummer();

            if (fin == null)
            {
                // A missing FIN passes only when it is flagged unknown.
                if (fahrzeugZugriff?.GetFahrzeugidentifikationsnummerNichtBekannt() == true)
                {
                    return true;
                }
                else
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FinIstNichtGesetzt);
                    return false;
                }
            }
            else
            {
                Regex regex = new Regex("^[^IiOo]{8,18}$");
                Regex regex2 = new Regex("^[a-zA-Z0-9]*$");
                if (!regex.IsMatch(fin) || !regex2.IsMatch(fin))
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FinFormatIstFalsch);
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Variant for a change of insurer. It runs the base sequence unchanged and keeps its own
    /// private copy of the vehicle access next to the base's.
    /// </summary>
    class PlausiTorraniaWechselKradTrikeQuad : PlausiTorraniaKradTrikeQuad
    {
        private IBiPROZugriffKradTrikeQuad fahrzeugZugriff;

        public PlausiTorraniaWechselKradTrikeQuad(IBiPROZugriffProduktKFZ produktZugriff, IBiPROZugriffKradTrikeQuad fahrzeugZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, fahrzeugZugriff, meldungsListe)
        {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public override void ValidiereFahrzeug()
        {
            base.ValidiereFahrzeug();
        }
    }

    /// <summary>
    /// Variant for a new registration. It runs the base sequence unchanged; the two-argument
    /// constructor leaves both the vehicle access and the data-access object null.
    /// </summary>
    class PlausiTorraniaNeuKradTrikeQuad : PlausiTorraniaKradTrikeQuad
    {
        private IBiPROZugriffKradTrikeQuad fahrzeugZugriff;

        public PlausiTorraniaNeuKradTrikeQuad(IBiPROZugriffProduktKFZ produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
            businesslogikDao = null;
        }

        public PlausiTorraniaNeuKradTrikeQuad(IBiPROZugriffProduktKFZ produktZugriff, IBiPROZugriffKradTrikeQuad fahrzeugZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, fahrzeugZugriff, meldungsListe)
        {
            this.fahrzeugZugriff = fahrzeugZugriff;
        }

        public override void ValidiereFahrzeug()
        {
            base.ValidiereFahrzeug();
        }
    }
}
