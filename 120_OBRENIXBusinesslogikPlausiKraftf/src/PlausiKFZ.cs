/*
 * Checks and adjusts a motor-vehicle insurance product through its access interfaces, and reports
 * each finding by adding a message ID to the message list handed to the base class. The add-on
 * checks compare the options set on each present elementary product (KH, KT, KV) against a fixed
 * allowed list per product type. The driver checks read user group and youngest and oldest user
 * ages from the vehicle access, and some findings switch the vehicle to user group 03 as a side
 * effect. The remaining steps write results back through the same access objects: tariff year,
 * contribution factors from the DAO, SF classification and tariff level.
 */
using BiPROEnumModell;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriffInterfaces.Allgemein;
using OBRENIX.Businesslogik.DAO;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBRENIX.Businesslogik.Plausi.Kraftfahrt
{
    internal abstract class PlausiKFZ : PlausiAllgemein
    {
        /// <summary>
        /// Typed view of the same access object the base class stores as ProduktZugriff; every
        /// vehicle-specific read and write goes through it.
        /// </summary>
        protected IBiPROZugriffProduktKFZ KFZProduktZugriff { get; }

        /// <summary>
        /// Resolved on each access, so it always follows the vehicle access currently exposed by
        /// the product.
        /// </summary>
        private IBiPROZugriffFahrzeug FahrzeugZugriff => KFZProduktZugriff.FahrzeugZugriff;

        /// <summary>
        /// Both the base class and this class keep the product access, so ProduktZugriff and
        /// KFZProduktZugriff refer to the same object.
        /// </summary>
        public PlausiKFZ(IBiPROZugriffProduktKFZ produktZugriff,BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
            KFZProduktZugriff = produktZugriff;
        }

        #region Beinhaltet unzulässige Leistung

        /// <summary>
        /// Uses the type's == operator, whereas HatZusatzVersicherung compares the string form of
        /// Wert.
        /// </summary>
        private bool BeinhaltetOption(BT_EnumKfzZusatzVersicherungErweitert option, List<BT_EnumKfzZusatzVersicherungErweitert> optionen)
        {
            return optionen.Any((BT_EnumKfzZusatzVersicherungErweitert x) => x == option);
        }

        /// <summary>
        /// Each present elementary product is validated before the results are combined, so
        /// messages for KH, KT and KV are all collected in one pass. The result is true if at least
        /// one of them carries an option outside its allowed list. An absent product counts as
        /// valid.
        /// </summary>
        public bool ElementarproduktBeinhaltetUnzulässigeLeistung()
        {
            var plausi1 = false;
            var plausi2 = false;
            var plausi3 = false;
            if (KFZProduktZugriff.ElementarproduktKfzKHZugriff != null)
            {
                plausi1 = ValidiereElementarproduktKHUndFügeMeldungenHinzu();
            }
            if (KFZProduktZugriff.ElementarproduktKfzKTZugriff != null)
            {
                plausi2 = ValidiereElementarproduktKTUndFügeMeldungenHinzu();
            }
            if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null)
            {
                plausi3 = ValidiereElementarproduktKVUndFügeMeldungenHinzu();
            }
            return plausi1 | plausi2 | plausi3;
        }

        /// <summary>
        /// Only FahrerSchutz and RabattSchutzKH get a dedicated message here. Any other disallowed
        /// option still makes the result true without a message of its own.
        /// </summary>
        private bool ValidiereElementarproduktKVUndFügeMeldungenHinzu()
        {
            var gesetzteOptionen = KFZProduktZugriff.ElementarproduktKfzKVZugriff.GetGesetzteOptionen();
            var zulässigeZusatzoptionen = GetZulässigeZusatzoptionenKV();
            // Set options minus allowed options. For example, set {RabattSchutzKV, FahrerSchutz}
            // leaves {FahrerSchutz}, which triggers the driver-protection message.
            var nichtZulässigeZusatzoptionen = gesetzteOptionen.Except(zulässigeZusatzoptionen).ToList();
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKVNichtZulässigOptionFahrerSchutzNichtVerfuegbarFahrerschutz);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktUnzulaessigeLeistungArt3);
            }
            return IstElementarproduktUnzulässig(zulässigeZusatzoptionen, gesetzteOptionen);
        }

        private bool ValidiereElementarproduktKTUndFügeMeldungenHinzu()
        {
            // Five disallowed options have their own message for KT. Anything else outside the
            // allowed list is caught only by the return value.
            var gesetzteOptionen = KFZProduktZugriff.ElementarproduktKfzKTZugriff.GetGesetzteOptionen();
            var zulässigeZusatzoptionen = GetZulässigeZusatzoptionenKT();
            var nichtZulässigeZusatzoptionen = gesetzteOptionen.Except(zulässigeZusatzoptionen).ToList();
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKV, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKTNichtZulässigOptionRabattSchutzKVKonflikt);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktUnzulaessigeLeistungArt3);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKTNichtZulässigOptionGAPDeckung);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKVNichtZulässigOptionFahrerSchutzNichtVerfuegbarFahrerschutz);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKTNichtZulässigOptionKaskoPlusNichtVerfuegbar);
            }
            return IstElementarproduktUnzulässig(zulässigeZusatzoptionen, gesetzteOptionen);
        }

        /// <summary>
        /// Besides the four disallowed options checked by membership, the accident-helper flag is
        /// checked directly on the KH product and produces a message whether or not it appears
        /// among the options.
        /// </summary>
        private bool ValidiereElementarproduktKHUndFügeMeldungenHinzu()
        {
            var gesetzteOptionen = KFZProduktZugriff.ElementarproduktKfzKHZugriff.GetGesetzteOptionen();
            var zulässigeZusatzoptionen = GetZulässigeZusatzoptionenKH();
            var nichtZulässigeZusatzoptionen = gesetzteOptionen.Except(zulässigeZusatzoptionen).ToList();
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKHNichtZulässigOptionSchutzBrief);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKTNichtZulässigOptionKaskoPlusNichtVerfuegbar);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKTNichtZulässigOptionGAPDeckung);
            }
            if (HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe, nichtZulässigeZusatzoptionen))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKHNichtZulässigOptionUnfallhilfe);
            }
            if (KFZProduktZugriff.ElementarproduktKfzKHZugriff?.UnfallHelferWirdAbgeschlossen == true) 
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKHNichtZulässigOptionUnfallHelferNichtVerfuegbar);
            }
            return IstElementarproduktUnzulässig(zulässigeZusatzoptionen, gesetzteOptionen);
        }

        /// <summary>
        /// Returns true as soon as any set option is missing from the allowed list; once true, the
        /// || keeps the result true. A null or empty option list yields false. Example: allowed {A,
        /// B}, set {A, C} gives false after A and true after C.
        /// </summary>
        private bool IstElementarproduktUnzulässig(BT_List<BT_EnumKfzZusatzVersicherungErweitert> zulässigeZusatzoptionen, BT_List<BT_EnumKfzZusatzVersicherungErweitert> optionen)
        {
            var unzulaessig = false;
            if (optionen != null && optionen.Any())
            {
                foreach (var option in optionen)
                {
                    unzulaessig = unzulaessig || !BeinhaltetOption(option, zulässigeZusatzoptionen);
                }
            }
            return unzulaessig;
        }

        /// <summary>
        /// Allowed add-ons for liability (KH). A new list is built on each call, so callers can
        /// change it freely.
        /// </summary>
        private static BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetZulässigeZusatzoptionenKH()
        {
            var optionen = new BT_List<BT_EnumKfzZusatzVersicherungErweitert>();
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
            return optionen;
        }

        /// <summary>
        /// Allowed add-ons for partial cover (KT).
        /// </summary>
        private static BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetZulässigeZusatzoptionenKT()
        {
            var optionen = new BT_List<BT_EnumKfzZusatzVersicherungErweitert>();
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
            return optionen;
        }

        /// <summary>
        /// Allowed add-ons for full cover (KV), the widest of the three lists.
        /// </summary>
        private static BT_List<BT_EnumKfzZusatzVersicherungErweitert> GetZulässigeZusatzoptionenKV()
        {
            var optionen = new BT_List<BT_EnumKfzZusatzVersicherungErweitert>();
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKV);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
            optionen.Add(BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
            return optionen;
        }
        #endregion


        /// <summary>
        /// Returns false at the first blocking finding: no user group, an age out of range, or an
        /// oldest user younger than the youngest. Otherwise it runs the non-blocking checks, which
        /// may add messages and switch the vehicle to user group 03, and returns true.
        /// </summary>
        public virtual bool ValidiereFahrzeugNutzer()
        {
            // Casting to the nullable type makes FirstOrDefault return null for an empty sequence
            // instead of the first enum value, so a missing user group can be told apart.
            var nutzerkreis = FahrzeugZugriff.GetNutzerkreis().Cast<BT_ST_Nutzerkreis?>().FirstOrDefault();
            if (nutzerkreis == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProzessUnvollständigKeinFahrerNutzerAngegeben);
                return false;
            }
            // For the weekday-limited user group only the youngest user's age must be in range.
            // All other groups also require the oldest user's age to be in range.
            if(nutzerkreis == BT_ST_Nutzerkreis.ST_Nutzerkreis_01_WerktäglichBegrenzterNutzerkreis)
            {
                if (JüngsterNutzerNichtZwischen17Und99())
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKindererlaubtnisNichtErteilt);
                    return false;
                }
            }
            else
            {
                if(JüngsterNutzerNichtZwischen17Und99() || ÄltesterNutzerNichtZwischen17Und99())
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktKindererlaubtnisNichtErteilt);
                    return false;
                } 
            }
            // A lifted comparison on nullable ages is false when either age is missing, so a
            // missing oldest age (allowed for group 01) does not trigger this message.
            if(FahrzeugZugriff.GetAlterÄltesterNutzer() < FahrzeugZugriff.GetAlterJüngsterNutzer())
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktFehlerFahrerGeburtsdatumÄlterJünger);
                return false;
            }
            // The range checks above treat a missing youngest age as out of range, so by this
            // point the youngest age has a value, which PrüfeObJüngsterNutzerJüngerAls25 relies
            // on.
            PrüfeObJüngsterNutzerJüngerAls25(nutzerkreis.Value);
            PrüfeObJüngsterNutzerÜber23UndBegleitetesFahrenVorhanden(nutzerkreis.Value);
            // Tests the user group read at the start, not the value SetMehrnutzer may have written
            // just before, so an earlier switch to 03 does not skip this check.
            if (nutzerkreis == BT_ST_Nutzerkreis.ST_Nutzerkreis_01_WerktäglichBegrenzterNutzerkreis || nutzerkreis == BT_ST_Nutzerkreis.ST_Nutzerkreis_02_AllgemeinerNutzerkreis)
            {
                if (KFZProduktZugriff.FindeHaftpflichtProduktZumFahrzeug().ElementarproduktKfzKHZugriff.IstSfKlasseMax1_2())
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktSfKZuNiedrigGeneralzustimmung);
                    FahrzeugZugriff.SetMehrnutzer(BT_ST_Nutzerkreis.ST_Nutzerkreis_03_EnhalterUndMehrnutzer);
                }
            }
            return true;
        }

        /// <summary>
        /// The user-group argument is not used; the check applies to every group.
        /// </summary>
        private void PrüfeObJüngsterNutzerÜber23UndBegleitetesFahrenVorhanden(BT_ST_Nutzerkreis nutzerkreis)
        {
            if (FahrzeugZugriff.GetBegleitetesFahren() == true)
            {
                if (JüngsterNutzerÜber23())
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktInkonsistenzBegleitetesFahreningRating);
                }
            }
        }

        /// <summary>
        /// A missing age compares as false, so it never counts as over 23.
        /// </summary>
        private bool JüngsterNutzerÜber23()
        {
            return FahrzeugZugriff.GetAlterJüngsterNutzer() > 23;
        }

        private void PrüfeObJüngsterNutzerJüngerAls25(BT_ST_Nutzerkreis nutzerkreis)
        {
            if (nutzerkreis == BT_ST_Nutzerkreis.ST_Nutzerkreis_01_WerktäglichBegrenzterNutzerkreis ||
                nutzerkreis == BT_ST_Nutzerkreis.ST_Nutzerkreis_02_AllgemeinerNutzerkreis )
            {
                // Reading .Value is only reached after ValidiereFahrzeugNutzer has ruled out a
                // missing youngest age.
                int alterDesJüngstenNutzers = FahrzeugZugriff.GetAlterJüngsterNutzer().Value;
                if (alterDesJüngstenNutzers < 25)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktSfKKeinUebergangNachSF0WennKeiner25);
                    FahrzeugZugriff.SetMehrnutzer(BT_ST_Nutzerkreis.ST_Nutzerkreis_03_EnhalterUndMehrnutzer);
                }
            }
        }

        /// <summary>
        /// A missing age counts as out of range: null becomes 0 for the lower bound and fails it.
        /// Example: 16 gives true, 17 and 99 give false, 100 gives true.
        /// </summary>
        private bool ÄltesterNutzerNichtZwischen17Und99()
        {
            return !((FahrzeugZugriff.GetAlterÄltesterNutzer() ?? 0) >= 17) || !((FahrzeugZugriff.GetAlterÄltesterNutzer() ?? 100) <= 99);            
        }

        /// <summary>
        /// Same rule as for the oldest user, applied to the youngest user's age.
        /// </summary>
        private bool JüngsterNutzerNichtZwischen17Und99()
        {
            return !((FahrzeugZugriff.GetAlterJüngsterNutzer() ?? 0) >= 17) || !((FahrzeugZugriff.GetAlterJüngsterNutzer() ?? 100) <= 99);            
        }

        /// <summary>
        /// A missing payment frequency is the only failure; any set value passes.
        /// </summary>
        protected virtual bool ValidiereZahlweise()
        {
            if(ProduktZugriff.GetZahlweise() == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProzessUnvollständigZahlweise);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always returns true. When home ownership is set, at most one reason removes it, checked
        /// in order: youngest user under 25, then another differing keeper, then SF class at most
        /// 1/2. Only the first matching reason produces a message. A missing youngest age fails the
        /// lifted &lt; comparison, so checking moves on to the next reason.
        /// </summary>
        internal virtual bool ValidiereWohnungseigentum()
        {
            if (KFZProduktZugriff.GetWohneigentum())
            {
                if (KFZProduktZugriff.FahrzeugZugriff.GetAlterJüngsterNutzer() < 25)
                {
                    KFZProduktZugriff.LöscheWohneigentum();
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktWohneigentumDatenZuLoeschen);
                }
                else if (KFZProduktZugriff.FahrzeugZugriff.HatSonstigenAbweichendenHalter())
                {
                    KFZProduktZugriff.LöscheWohneigentum();
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktAnweisungenZuHalterwechselUndWohneigentumNichtZulaessigDatenNichtUebernommen);
                }
                else if (KFZProduktZugriff.FindeHaftpflichtProduktZumFahrzeug().ElementarproduktKfzKHZugriff.IstSfKlasseMax1_2())
                {
                    KFZProduktZugriff.LöscheWohneigentum();
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktWohneigentumNichtZugelassenNiedrigeSFKlasse);
                }
            }
            return true;
        }

        internal virtual bool ValidiereFahrzeugverwendung()
        {
            if (FahrzeugZugriff.GetFahrzeugverwendung() == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProzessUnvollständigFahrzeugverwendung);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Without a tariff generation date the check fails with no message. Otherwise the first
        /// registration must lie no later than six months after that date and no earlier than 20
        /// years before the current time.
        /// </summary>
        internal virtual bool ValidiereErstzulassung()
        {
            var gültigAb = ProduktZugriff.GetTarifgeneration();
            if (gültigAb == null) return false;
            var erstzulassung = FahrzeugZugriff.GetErstzulassung();
            if (erstzulassung == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktFehlerErstzulassungNichtAngegeben);
                return false;
            }
            var erstZulassung = erstzulassung.Value;
            // Upper bound: a tariff generation date plus 6 months. A first registration even one
            // day past that date is rejected as too late.
            var gültigAbPlus6Monate = gültigAb.Value.AddMonths(6);
            if (erstZulassung.CompareTo(gültigAbPlus6Monate) > 0)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktFehlerErstzulassungZuSpaet);
                return false;
            }
            // The lower bound moves with the clock, so the same stored data can pass today and
            // fail later.
            var erstZulassungMinus20 = DateTime.Now.AddYears(-20);
            if(erstZulassung.CompareTo(erstZulassungMinus20) < 0)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.ProduktFehlerErstzulassungZuFrueh);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing KH product counts as success, so with only KV present the result depends on
        /// the KV lookup alone.
        /// </summary>
        internal virtual bool BestimmeBeitragssatz()
        {
            var bestimmeBeitragssatzKH = true;
            if (KFZProduktZugriff.ElementarproduktKfzKHZugriff != null)
            {
                bestimmeBeitragssatzKH = BestimmeBeitragssatzKH();
            }
            if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null)
            {
                // The full-cover lookup always runs and its result is combined with the liability
                // result, so a liability lookup failure is reported both through its message and
                // through the result.
                bestimmeBeitragssatzKH = BestimmeBeitragssatzKV() && bestimmeBeitragssatzKH;
            }
            return bestimmeBeitragssatzKH;
        }

        /// <summary>
        /// Sets the tariff year as a number built from year*100 + 4, with 14 April as the cutoff: a
        /// tariff generation date on or before 14 April of year Y gives (Y-1)*100+4, and one from
        /// 15 April gives Y*100+4. Without a date nothing is set.
        /// </summary>
        internal void SetTarifjahr()
        {
            var gültigAb = ProduktZugriff.GetTarifgeneration();
            var tarifjahr = 0;
            if(gültigAb.HasValue)
            {
                var týmestamp = gültigAb.Value;
                // The time of day is stripped before comparing, so any moment on 14 April still
                // counts as on or before the cutoff.
                if(new DateTime(týmestamp.Year, týmestamp.Month, týmestamp.Day, 0, 00, 00) <= new DateTime(týmestamp.Year, 04, 14))
                {
                    tarifjahr = (týmestamp.AddYears(-1).Year * 100) + 4;
                }
                else if(new DateTime(týmestamp.Year, týmestamp.Month, týmestamp.Day, 0, 00, 00) > new DateTime(týmestamp.Year, 04, 14))
                {
                    tarifjahr = (týmestamp.Year * 100) + 4;
                }
                ProduktZugriff.SetTarifJahr(tarifjahr);
            }            
        }

        /// <summary>
        /// Looks up the factor by the current time and the KV product's SF class string. A hit is
        /// stored on the KV product; a miss adds a message carrying that time and class and returns
        /// false.
        /// </summary>
        private bool BestimmeBeitragssatzKV()
        {
            var sfK = KFZProduktZugriff.ElementarproduktKfzKVZugriff.GetSFKlasseAsString();
            var beitragssatz = businesslogikDao.BestimmeBeitragssatz(DateTime.Now, sfK, 2, BusinesslogikSparten.KFZSparte_Haftpflicht);

            if (beitragssatz == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.DAOInternFakBeitragssatzNichtGefundenKV,
                    DateTime.Now, sfK);
                return false;
            }
            else
            {
                KFZProduktZugriff.ElementarproduktKfzKVZugriff.SetFaktorBeitragssatz(beitragssatz.Value);
                return true;
            }
        }

        /// <summary>
        /// Same lookup as for KV but with the KH product's SF class and a different numeric
        /// argument; the found factor is stored on the KH product.
        /// </summary>
        private bool BestimmeBeitragssatzKH()
        {
            var sfK = KFZProduktZugriff.ElementarproduktKfzKHZugriff.GetSFKlasseAsString();
            var beitragssatz = businesslogikDao.BestimmeBeitragssatz(DateTime.Now, sfK, 1, BusinesslogikSparten.KFZSparte_Haftpflicht);

            if (beitragssatz == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.DAOInternFakBeitragssatzNichtGefundenKV,
                    DateTime.Now, sfK);
                return false;
            }
            else
            {
                KFZProduktZugriff.ElementarproduktKfzKHZugriff.SetFaktorBeitragssatz(beitragssatz.Value);
                return true;
            }
        }

        /// <summary>
        /// KV classification needs a product that has KH: this product if it carries KH, otherwise
        /// the first other product for the same vehicle with KH, or null if none is found. When
        /// both are present, KH is classified before KV.
        /// </summary>
        protected virtual void FühreSFKEinstufungDurch()
        {
            if (KFZProduktZugriff.ElementarproduktKfzKHZugriff != null)
            {
                SFKEinstufung.StufeHaftpflichtEin(KFZProduktZugriff, this);
            }
            if (KFZProduktZugriff.ElementarproduktKfzKVZugriff != null)
            {
                IBiPROZugriffProduktKFZ prod = KFZProduktZugriff.ElementarproduktKfzKHZugriff != null ? KFZProduktZugriff :
                    KFZProduktZugriff.FindeAlleAnderenProdukteZumFahrzeug().Where(produkt => produkt.ElementarproduktKfzKHZugriff != null).FirstOrDefault();                
                SFKEinstufung.StufeVollkaskoEin(prod, KFZProduktZugriff, this);
            }
        }

        /// <summary>
        /// The reduced-SF variant is chosen if any of these holds: another differing keeper, a KH
        /// SF class of at most 1/2, or a prior contract the insurer cancelled over a reminder or a
        /// claim. Free choice of workshop then selects between the two tariff-level families, so
        /// four outcomes are possible.
        /// </summary>
        protected virtual void BestimmeTarifstufe()
        {
            var warSfKleiner = KFZProduktZugriff.FahrzeugZugriff.HatSonstigenAbweichendenHalter();
            // With no KH product the null-conditional yields null, which ?? turns into false.
            if (!warSfKleiner)
                warSfKleiner = KFZProduktZugriff.ElementarproduktKfzKHZugriff?.IstSfKlasseMax1_2() ?? false;
            if (!warSfKleiner)
            {
                var vorVers = KFZProduktZugriff.GetVorversicherung();
                if (vorVers != null)
                    warSfKleiner = vorVers.WurdeVomVersichererWegenMahnungOderSchadenGekündigt;
            }

            if (KFZProduktZugriff.HatFreieWerkstattWahl())
                KFZProduktZugriff.SetTarifstufe(warSfKleiner ? BT_ST_Tarifstufe.BT_ST14_TarifstufeFreieWerkstattwahlMitSFreabaufanges : BT_ST_Tarifstufe.BT_ST14_Tarifstufe7);
            else
                KFZProduktZugriff.SetTarifstufe(warSfKleiner ? BT_ST_Tarifstufe.BT_ST13_TarifstufeMitSFreabaufanges : BT_ST_Tarifstufe.BT_ST13_Tarifstufe6);
        }
   
        /// <summary>
        /// Matches on the string form of Wert rather than object identity. A null list or a null
        /// option yields false.
        /// </summary>
        protected bool HatZusatzVersicherung(BT_EnumKfzZusatzVersicherungErweitert zusatzVersicherung, List<BT_EnumKfzZusatzVersicherungErweitert> optionen)
        {
            if (optionen != null && zusatzVersicherung != null)
            {
                // Any match is enough, so duplicates in the list do not change the result.
                return optionen.Any((BT_EnumKfzZusatzVersicherungErweitert x) => x.Wert.ToString() == zusatzVersicherung.Wert.ToString());
            }
            return false;
        }
    }
}
