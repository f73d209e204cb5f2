/*
 * Validates life applications before campaign action generation. It checks whether the campaign
 * data belongs to a given action number and whether a business transaction is an application with
 * partners. It runs product-specific checks on the insured person's birth date, the start date,
 * the entry age and the child occupation, and checks whether a preset value has decimal places.
 * Each check returns a bool and writes a message into an out parameter, leaving it empty on plain
 * success. NachkommastellenValidierung takes no lock itself, but its inner
 * KeineNachkommastellenVorhanden call does; the other four checks run under the shared instance
 * lock.
 */
using System;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    public class BT_BestandsaktionLebenValidierung
    {
        #region Fields

        private BT_BestandsaktionLebenMeldungsGenerator meldungsGenerator;

        /// <summary>
        /// Shared by the locking methods so that their calls on one instance run one after another.
        /// </summary>
        private object synchronisationLock = new object();

        #endregion
        #region Properties
        public BT_BestandsaktionLebenMeldungsGenerator MeldungsGenerator
        {
            get
            {
                if (meldungsGenerator == null)
                {
                    meldungsGenerator = new BT_BestandsaktionLebenMeldungsGenerator();
                }
                return meldungsGenerator;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Validiert ob aufgrund des Geschäftsvorgangs und der KBMAV Nummer die
        /// aktionsgenerierung durchgeführt werden DARF.
        /// </summary>
        /// <param name="geschaeftsvorgang">Geschäftsvorgangsobjekt</param>
        /// <param name="kbmavNummer">Die KMBAV in Textform</param>
        /// <param name="meldung"></param>
        /// <returns></returns>
        public bool BestandsaktionsDatenValideFuerAktionsgenerierung(BT_Geschaeftsvorgang geschaeftsvorgang,
            string kbmavNummer,
            out string meldung)
        {
            // Without the Evrador flag, or with it false, the data counts as valid without
            // checking the action number.
            lock (synchronisationLock)
            {
                meldung = string.Empty;
                var result = true;

                BT_BestandsaktionDaten bestandsaktionsDaten = null;
                bestandsaktionsDaten = geschaeftsvorgang.BestandsaktionDaten();

                if (bestandsaktionsDaten == null)
                {
                    meldung = MeldungsGenerator.GeneriereMeldungsText("BestandsaktionDaten == null");
                    // Missing campaign data is the only case that fails regardless of the Evrador
                    // flag.
                    return false;
                }

                if (bestandsaktionsDaten.EvradorBestandsaktion.HasValue)
                {
                    if (bestandsaktionsDaten.EvradorBestandsaktion.Value)
                    {
                        if (String.IsNullOrEmpty(bestandsaktionsDaten.Aktionsnummer))
                        {
                            meldung = MeldungsGenerator.GeneriereMeldungsText("Aktionsnummer nicht gesetzt");
                            return false;
                        }
                        else
                        {
                            // Contains is a case-sensitive substring test. Example: Aktionsnummer
                            // "A12345" with kbmavNummer "123" passes, and an empty kbmavNummer
                            // matches any action number.
                            if (!bestandsaktionsDaten.Aktionsnummer.Contains(kbmavNummer))
                            {
                                // This text is set directly rather than through the message
                                // generator.
                                meldung = "Dieser Potentialsatz ist nicht für diese Aktion bestimmt.";
                                return false;
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Validiert ob es sich um einen Antrag handelt der von der Aktionsgenerierung berücksichtigt werden muss
        /// </summary>
        /// <param name="geschaeftsvorgang"></param>
        /// <returns></returns>
        public bool GeschaeftsvorgangValideFuerAktionsgenerierung(BT_Geschaeftsvorgang geschaeftsvorgang,
            out string meldung)
        {
            lock (synchronisationLock)
            {
                meldung = string.Empty;
                var result = true;

                // Anything that is not an application passes with an empty message.
                if (geschaeftsvorgang as BT_Antrag != null)
                {
                    BT_Antrag antrag = geschaeftsvorgang as BT_Antrag;

                    if (antrag.Partner != null)
                    {
                        if (antrag.Partner.Count <= 0)
                        {
                            meldung = MeldungsGenerator.GeneriereMeldungsText("Kein Partner gesetzt");
                            // Returns true here too; only the non-empty message distinguishes this
                            // case from success.
                            return result;
                        }
                    }
                    else
                    {
                        meldung = MeldungsGenerator.GeneriereMeldungsText("Partnerliste ist null");
                        // Same as above: a null partner list still yields true, with a message.
                        return result;
                    }
                }

                return result;
            }
        }

        public bool BieneMajaSpezifischeValidierung(BT_Antrag zielAntrag, out string meldung)
        {
            meldung = string.Empty;
            var result = true;

            try
            {
                lock (synchronisationLock)
                {

                    // Only the first product carrying BieneMajaDaten is checked; products without
                    // such data make the whole check pass.
                    List<BT_Produkt> lebenProdukte = zielAntrag.GetLebenProdukte();

                    if (lebenProdukte.Where(_p => _p.BieneMajaDaten != null).Any())
                    {
                        // Any() above guarantees a match, so produkt is non-null at this point.
                        BT_Produkt produkt = lebenProdukte.Where(_p => _p.BieneMajaDaten != null).FirstOrDefault();
                        if (produkt != null)
                        {
                            BT_Person vp = null;
                            BT_Leben lebenLogik = new BT_Leben(zielAntrag);
                            // The unbraced if covers the whole if/else below; when
                            // VersorgerMitversichern is null, vp stays null and every check is
                            // skipped, so the result is true.
                            if (produkt.BieneMajaDaten.VersorgerMitversichern.HasValue)
                                if (produkt.BieneMajaDaten.VersorgerMitversichern.Value == true)
                                {
                                    // When the provider is co-insured, the co-insured person is
                                    // checked instead of the insured person.
                                    vp = lebenLogik.MitVersichertePerson;
                                }
                                else
                                {
                                    vp = lebenLogik.VersichertePerson;
                                }

                            if (vp != null)
                            {
                                // Geburtsdatum gesetzt?
                                if (!vp.Geburtsdatum_DateTime.HasValue)
                                {
                                    meldung = MeldungsGenerator.GeneriereMeldungsText("Das Geburtsdatum der versicherten Person konnte nicht korrekt bestimmt werden!");
                                    return false;
                                }

                                // Ist der Versicherungsbeginn korrekt gesetzt?

                                if (!lebenLogik.LebenProdukt.Beginn_DateTime.HasValue)
                                {
                                    meldung = MeldungsGenerator.GeneriereMeldungsText("Der Versicherungsbeginn konnte nicht korrekt bestimmt werden!");
                                    return false;
                                }

                                // Ist das max Eintrittsalter korrekt?

                                if (new BT_EintrittsalterHV(
                                        lebenLogik.LebenProdukt,
                                        lebenLogik.TarifBegrenzungen,
                                        lebenLogik.AktuellerBenutzer,
                                        lebenLogik.PartnerListe,
                                        lebenLogik.GetModul(lebenLogik.TAA)).PruefeEintrittsalterVP() != null)
                                {
                                    meldung = "Das maximale Eintrittsalter ist überschritten!";
                                    return false;
                                }

                                //Ist der Beruf von der Flagsetzung her nicht möglich?
                                if (vp.Berufstaetigkeit != null)
                                {
                                    // A null Beruf would throw here; the catch then logs it and
                                    // returns true with a generic message, so callers must also
                                    // read meldung.
                                    if (vp.Berufstaetigkeit.Beruf.Equals("kind", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Age 7 still passes; age 8 is rejected.
                                        if (vp.Geburtsdatum_DateTime.Value.Lebensalter() > 7)
                                        {
                                            meldung = "Der Beruf Kind ist nur bei Kindern bis Alter 7 erlaubt!";
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Es ist ein Fehler aufgetreten.");
                // result is still true here, so an exception does not fail the validation; only
                // the message signals it.
                return result;
            }
        }

        public bool KeineNachkommastellenVorhanden(decimal vorgabeWert, out string meldung)
        {
            bool result = true;
            meldung = string.Empty;
            try
            {
                lock (synchronisationLock)
                {

                    // ToInt32 truncates toward zero. For example, 12.5 becomes 12, which differs
                    // from 12.5, so the value is rejected, while 12.0 passes. Values outside the
                    // Int32 range throw OverflowException, which the catch below turns into false.
                    if (Decimal.ToInt32(vorgabeWert) != vorgabeWert)
                    {
                        meldung = "Es sind keine Vorgabewerte mit Nachkommastellen zugelassen";
                        result = false;
                    }


                    return result;
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Es ist ein Fehler aufgetreten.");
                return false;
            }
        }

        public bool NachkommastellenValidierung(BT_Antrag zielAntrag, decimal vorgabeWert, out string meldung)
        {
            meldung = string.Empty;
            bool result = true;
            try
            {
                BT_ArgumentGuard.RequireNotNull(zielAntrag, "zielAntrag");
                BT_ArgumentGuard.RequireNotNull(vorgabeWert, "vorgabeWert");
                bool istBUSAV = false;
                var lebenLogik = new BT_Leben(zielAntrag);
                // The integer rule applies only when this product has work-capacity protection, a
                // matching preset key and the self-employed flag.
                BT_Produkt produkt = lebenLogik.LebenProdukt;
                if (produkt != null)
                {
                    if (produkt.GetArbeitskraftAbsicherungHV() != null)
                    {
                        var info = BT_VorgabeArtInfo.Create(produkt);
                        if (info != null)
                        {
                            // The first key comparison ignores case; the second uses the default
                            // case-sensitive comparison.
                            if (info.Schluessel.Equals(BT_VorgabeArtInfo.MonatlicheBURenteGarantiert.Schluessel, StringComparison.OrdinalIgnoreCase) ||
                                info.Schluessel.Equals(BT_VorgabeArtInfo.JahresrenteGarantiertArbeitskraftAbsicherung.Schluessel))
                            {
                                if (produkt.IstBUSelbstaendig() == true)
                                {
                                    istBUSAV = true;
                                }
                            }
                        }
                    }
                }

                // For every other product, any decimal value is accepted and meldung stays empty.
                if (istBUSAV == true)
                {
                    // meldung is filled by the inner call, which supplies the decimal-places text
                    // on failure.
                    if (!KeineNachkommastellenVorhanden(vorgabeWert, out meldung))
                    {
                        result = false;
                    }
                }

                return result;

            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                meldung = this.MeldungsGenerator.GeneriereMeldungsText("Es ist ein Fehler aufgetreten.");
                return false;
            }
        }
        #endregion
    }
}
