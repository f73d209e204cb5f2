/*
 * Defines a fixed catalogue of tax-calculation variants, each keyed by a string, and maps between
 * these keys and a person's income-tax settings. The static factory properties build the variants,
 * and Alle picks the variants that apply to a product. The Liste methods turn the variants into
 * selection entries, filtered by marital or partnership status. Set writes a chosen key into the
 * person's tax data, and Get rebuilds the key from that data by matching the flags against Alle in
 * declaration order. The order of entries in Alle therefore decides which key wins when several
 * variants share the same flags.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis
{
    //--------------------------------------------------------------------------
    // BT_SteuerberechnungInfo
    //--------------------------------------------------------------------------
    public class BT_SteuerberechnungInfo : BT_InfoBasis
    {
        #region Eigenschaften

        /// <summary>
        /// The key used by Set and Get to identify a variant; unlike Text, it is unique, since the
        /// Grund and Splitting pairs share their display text.
        /// </summary>
        public string Schluessel { get; private set; }
        /// <summary>
        /// Null and false are different values here: Get compares these flags with nullable
        /// equality, where null never equals false.
        /// </summary>
        public bool? NaeherungDurchZvE { get; private set; }
        public bool? NaeherungDurchSteuersatz { get; private set; }
        public BT_ST_Veranlagung? Veranlagung { get; private set; }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Each getter builds a new instance on every access, so variants must be compared by
        /// Schluessel, never by reference.
        /// </summary>
        public static BT_SteuerberechnungInfo Grundtabelle { get => new BT_SteuerberechnungInfo { Schluessel = "Grundtabelle", Text = "Grundtabelle", NaeherungDurchSteuersatz = null, NaeherungDurchZvE = null, Veranlagung = BT_ST_Veranlagung.Grundtabelle }; }
        public static BT_SteuerberechnungInfo GrundtabelleZvE { get => new BT_SteuerberechnungInfo { Schluessel = "GrundtabelleZvE", Text = "Grundtabelle", NaeherungDurchSteuersatz = null, NaeherungDurchZvE = true, Veranlagung = BT_ST_Veranlagung.Grundtabelle }; }
        public static BT_SteuerberechnungInfo Splittingtabelle { get => new BT_SteuerberechnungInfo { Schluessel = "Splittingtabelle", Text = "Splittingtabelle", NaeherungDurchSteuersatz = null, NaeherungDurchZvE = null, Veranlagung = BT_ST_Veranlagung.Splittingtabelle }; }
        public static BT_SteuerberechnungInfo SplittingtabelleZvE { get => new BT_SteuerberechnungInfo { Schluessel = "SplittingtabelleZvE", Text = "Splittingtabelle", NaeherungDurchSteuersatz = null, NaeherungDurchZvE = true, Veranlagung = BT_ST_Veranlagung.Splittingtabelle }; }
        public static BT_SteuerberechnungInfo Steuersatz { get => new BT_SteuerberechnungInfo { Schluessel = "Steuersatz", Text = "Steuersatz", NaeherungDurchSteuersatz = true, NaeherungDurchZvE = null, Veranlagung = null }; }
        /// <summary>
        /// Has the same flags as Steuersatz, so Get can tell the two apart only because Alle never
        /// returns both for the same product.
        /// </summary>
        public static BT_SteuerberechnungInfo SteuersatzRentenphase { get => new BT_SteuerberechnungInfo { Schluessel = "SteuersatzRentenphase", Text = "SteuersatzRentenphase", NaeherungDurchSteuersatz = true, NaeherungDurchZvE = null, Veranlagung = null }; }

        #endregion

        #region Funktionen

        #region Eigene öffentliche

        /// <summary>
        /// Builds a new selection entry on each access, with the key as value and Text as label.
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag { get => new BT_AuswahlEintrag<string>(Schluessel, Text); }

        #endregion

        #region Statische öffentliche

        /// <summary>
        /// Gibt eine Aufzählung aller Steuerberechnungen zurück
        /// </summary>
        public static IEnumerable<BT_SteuerberechnungInfo> Alle(BT_Elementarprodukt _hv)
        {
            // The two branches exclude each other. A null or non-immediate product gets the five
            // accumulation-phase variants, while an immediately starting product gets only
            // SteuersatzRentenphase.
            if (_hv == null || !_hv.IstSofortbeginnend())
            {
                yield return Grundtabelle;
                yield return GrundtabelleZvE;
                yield return Splittingtabelle;
                yield return SplittingtabelleZvE;
                yield return Steuersatz;
            }
            if (_hv != null)
            {
                if (_hv.IstSofortbeginnend())
                {
                    yield return SteuersatzRentenphase;
                }
            }
        }

        /// <summary>
        /// Gibt eine Liste zurück
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeBasisRente(BT_Person _person, BT_Elementarprodukt _hv)
        {
            // A null person gives an empty sequence. The ZvE variants are never offered here.
            if (_person != null)
            {
                if (_hv != null && _hv.IstSofortbeginnend())
                {
                    yield return SteuersatzRentenphase.AuswahlEintrag;
                }
                else
                {
                    yield return Grundtabelle.AuswahlEintrag;
                    // Splitting is offered only to married persons or persons in a registered
                    // partnership; Grundtabelle and Steuersatz are offered to everyone.
                    if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
                    {
                        yield return Splittingtabelle.AuswahlEintrag;
                    }
                    yield return Steuersatz.AuswahlEintrag;
                }
            }
        }

        /// <summary>
        /// Gibt eine Liste zurück
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeZulagenRente(BT_Person _person)
        {
            // A null person gives an empty sequence. Only the ZvE variants and Steuersatz are
            // offered, whatever the product.
            if (_person != null)
            {
                yield return GrundtabelleZvE.AuswahlEintrag;
                if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
                {
                    yield return SplittingtabelleZvE.AuswahlEintrag;
                }
                yield return Steuersatz.AuswahlEintrag;
            }
        }

        /// <summary>
        /// Gibt eine Liste zurück
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeKompass(BT_Person _person)
        {
            // Unlike the other lists, this one is built eagerly, and Grundtabelle is present even
            // when the person is null.
            List<BT_AuswahlEintrag<string>> _lst = new List<BT_AuswahlEintrag<string>>();
            _lst.Add(Grundtabelle.AuswahlEintrag);
            if (_person != null)
            {
                if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
                {
                    _lst.Add(Splittingtabelle.AuswahlEintrag);
                }
            }
            return _lst;
        }

        /// <summary>
        /// Setzt den Eintrag zurück
        /// </summary>
        public static void Zuruecksetzen(BT_Person _person)
        {
            if (_person == null)
            {
                return;
            }
            // The tax type and the tax-rate flag are cleared only when a tax type is set; the
            // taxable income is always cleared.
            if (_person.GetSteuerrechnungArt().HasValue)
            {
                _person.SetSteuerrechnungsArt(null);
                _person.SetNaeherungsrechnungDurchSteuersatz(null);
            }
            _person.SetZuVersteuerndesEinkommen(null);
        }

        /// <summary>
        /// Setzt den Eintrag
        /// </summary>
        public static void Set(string _wert, BT_Person _person, BT_Elementarprodukt _hv)
        {
            // The key is looked up in Alle for the given product, so "SteuersatzRentenphase" is
            // only found for an immediately starting product, and the other five keys only for
            // other products. An unknown key or a null person leaves the person unchanged.
            BT_SteuerberechnungInfo _info = Alle(_hv).FirstOrDefault(_item => _item.Schluessel == _wert);
            if (_info == null || _person == null)
            {
                return;
            }

            //Backup
            bool? _haveToReset = null;
            if (_person.Einkommenssteuer != null)
            {
                // Saved before the setters run, because the check below needs the ZvE flag as it
                // was before this change.
                _haveToReset = _person.Einkommenssteuer.NaeherungsrechnungDurchZVE;
            }

            //Änderungen
            _person.SetNaeherungsrechnungDurchSteuersatz(_info.NaeherungDurchSteuersatz);
            _person.SetNaeherungsrechnungDurchZve(_info.NaeherungDurchZvE);
            if (_person.Einkommenssteuer == null)
            {
                // A tax object is created only for variants with a Veranlagung, so choosing
                // Steuersatz does not create one.
                if (_info.Veranlagung != null)
                {
                    _person.Einkommenssteuer = new BT_Einkommenssteuer();
                }
            }
            if (_person.Einkommenssteuer != null)
            {
                // For the Steuersatz variants this writes null.
                _person.Einkommenssteuer.Veranlagung = _info.Veranlagung;
                if (_person.Einkommenssteuer.NaeherungsrechnungDurchZVE == true)
                {
                    // The taxable income is cleared only when the ZvE approximation has just been
                    // switched on. Going from Grundtabelle (flag null) to GrundtabelleZvE clears
                    // it, while going from GrundtabelleZvE to SplittingtabelleZvE (flag already
                    // true) keeps it.
                    if (_haveToReset != true)
                    {
                        _person.SetZuVersteuerndesEinkommen(null);
                    }
                }
            }
        }

        /// <summary>
        /// Gibt die Konstante zurück
        /// </summary>
        public static string Get(BT_Person _person, BT_Rente _hv = null)
        {
            if (_person != null)
            {
                if (_person.Einkommenssteuer != null)
                {
                    BT_SteuerberechnungInfo _info = null;
                    // For a Basisrente the ZvE flag is ignored. Because Grundtabelle comes before
                    // GrundtabelleZvE in Alle, the result is "Grundtabelle" even when the stored
                    // ZvE flag is true.
                    if (_hv != null && _hv.IstBasisRente())
                    {
                        //BasisRente
                        _info = Alle(_hv).FirstOrDefault(_item =>
                                            _item.Veranlagung == _person.Einkommenssteuer.Veranlagung &&
                                            _item.NaeherungDurchSteuersatz == _person.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz
                                        );
                    }
                    else
                    {
                        //alle Renten aus der Zulagenverwaltung
                        _info = Alle(_hv).FirstOrDefault(_item =>
                                            _item.Veranlagung == _person.Einkommenssteuer.Veranlagung &&
                                            _item.NaeherungDurchSteuersatz == _person.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz &&
                                            _item.NaeherungDurchZvE == _person.Einkommenssteuer.NaeherungsrechnungDurchZVE
                                        );
                    }
                    // Without a match, the method falls through to null. For example, a Zulagen
                    // pension with Veranlagung Grundtabelle and ZvE flag false matches nothing,
                    // because Grundtabelle carries null and GrundtabelleZvE carries true.
                    if (_info != null)
                    {
                        return _info.Schluessel;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The default for a Zulagen pension is a ZvE variant: Splitting for married or partnered
        /// persons, otherwise Grundtabelle, which also covers a null person.
        /// </summary>
        public static string GetStandardVorbelegungZulagenRente(BT_Person _person)
        {
            if (_person != null)
            {
                if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
                {
                    return SplittingtabelleZvE.Schluessel;
                }
            }
            return GrundtabelleZvE.Schluessel;
        }

        /// <summary>
        /// Same choice as for the Zulagen pension, but without ZvE approximation.
        /// </summary>
        public static string GetStandardVorbelegungBasisRente(BT_Person _person)
        {
            if (_person != null)
            {
                if (_person.IstVerheiratet() || _person.IstInEingetragenerLebenspartnerschaft())
                {
                    return Splittingtabelle.Schluessel;
                }
            }
            return Grundtabelle.Schluessel;
        }

        /// <summary>
        /// Ignores the person and always returns the Grundtabelle key, even though ListeKompass can
        /// also offer Splittingtabelle.
        /// </summary>
        public static string GetStandardwertKompass(BT_Person _person)
        {
            return Grundtabelle.Schluessel;
        }

        #endregion

        #endregion
    }
}
