/*
 * Offers a fixed set of Tagegeld waiting-period entries labelled 2, 3, 4 and 6 weeks, each tied to
 * exactly one tariff, for a selection list and for reading and writing amounts on a health
 * product. Liste decides which entries a product may show by checking the tariff's calculation
 * basis, the freelancer flag and the occupation criteria, and it reports withheld entries through
 * a ref message. The Setze and Hole methods scan Alle in its fixed order: the first entry whose
 * tariffs the product holds is the smaller value and the last is the larger one. The yield order
 * in Alle therefore decides which tariff each pair of methods works on.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// Each instance pairs a list of tariffs with a display text, and the static properties supply
    /// all six instances the class uses.
    /// </summary>
    public class BT_TagegeldSelbststInfo : BT_InfoTarifBasis<BT_TagegeldSelbststInfo>
    {
        #region Konstruktor

        public BT_TagegeldSelbststInfo()
        {
            // Object initializers run after this constructor, so every entry built by the static
            // properties keeps this BiProFeld.
            BiProFeld = "TagegeldTsAusVoreinstellungen";
        }

        #endregion

        #region HoleStatische

        /// <summary>
        /// Each access builds a new instance, so changing the returned Tarife list never affects
        /// later calls.
        /// </summary>
        public static BT_TagegeldSelbststInfo Nach2Wochen
        {
            get
            {
                return
                    new BT_TagegeldSelbststInfo
                    {
                        Tarife =
                            new List<BT_Tarif.KV_TARIFE>
                            {
                                BT_Tarif.KV_TARIFE.TS2
                            },
                        Text = "2"
                    };
            }
        }

        public static BT_TagegeldSelbststInfo Nach3Wochen
        {
            get
            {
                return
                    new BT_TagegeldSelbststInfo
                    {
                        Tarife =
                            new List<BT_Tarif.KV_TARIFE>
                            {
                                BT_Tarif.KV_TARIFE.TS3
                            },
                        Text = "3"
                    };
            }
        }

        /// <summary>
        /// Shares Text "3" with Nach3Wochen but uses TF3, so the display text alone cannot tell the
        /// two entries apart.
        /// </summary>
        public static BT_TagegeldSelbststInfo Nach3WochenFreiberufler
        {
            get
            {
                return
                    new BT_TagegeldSelbststInfo
                    {
                        Tarife =
                            new List<BT_Tarif.KV_TARIFE>
                            {
                                BT_Tarif.KV_TARIFE.TF3
                            },
                        Text = "3"
                    };
            }
        }

        public static BT_TagegeldSelbststInfo Nach4Wochen
        {
            get
            {
                return
                    new BT_TagegeldSelbststInfo
                    {
                        Tarife =
                            new List<BT_Tarif.KV_TARIFE>
                            {
                                BT_Tarif.KV_TARIFE.TS4
                            },
                        Text = "4"
                    };
            }
        }

        public static BT_TagegeldSelbststInfo Nach6Wochen
        {
            get
            {
                return
                    new BT_TagegeldSelbststInfo
                    {
                        Tarife =
                            new List<BT_Tarif.KV_TARIFE>
                            {
                                BT_Tarif.KV_TARIFE.TS6
                            },
                        Text = "6"
                    };
            }
        }

        public static BT_TagegeldSelbststInfo Nach6WochenFreiberufler
        {
            get
            {
                return
                    new BT_TagegeldSelbststInfo
                    {
                        Tarife =
                            new List<BT_Tarif.KV_TARIFE>
                            {
                                BT_Tarif.KV_TARIFE.TF6
                            },
                        Text = "6"
                    };
            }
        }

        #endregion

        #region Alle

        /// <summary>
        /// The order is significant: for a product holding TS2 and TS6, FirstOrDefault finds
        /// Nach2Wochen as the smaller value and LastOrDefault finds Nach6Wochen as the larger
        /// value.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_TagegeldSelbststInfo>> Alle()
        {
            yield return Nach2Wochen;
            yield return Nach3Wochen;
            yield return Nach3WochenFreiberufler;
            yield return Nach4Wochen;
            yield return Nach6Wochen;
            yield return Nach6WochenFreiberufler;
        }

        #endregion

        #region Liste

        public static List<BT_AuswahlEintrag<string>> Liste(BT_KrankenProdukt _produkt,
                                                             List<BT_Partner> _partnerListe,
                                                             bool? _freiberuflerTarife,
                                                             BT_Berufkriterien _berufkriterien,
                                                             ref IBT_Meldung _meldung)
        {
            var auswahlListe = new List<BT_AuswahlEintrag<string>>();

            // A null product yields an empty list and returns before _meldung is assigned, so the
            // caller's message stays as it was.
            if (_produkt == null)
            {
                return auswahlListe;
            }

            // Only the first BT_Tarif among the elementary products is inspected; if there is
            // none, tf is null and the non-freelancer branch below is used.
            var tf =
                _produkt.Elementarprodukt.FirstOrDefault(_tar => _tar is BT_Tarif) as BT_Tarif;

            var istVollVersicherung = _produkt.IstVollversicherung();

            bool meldungErzeugen = false;
            // This branch requires a tariff, a Netto basis or no further basis, and a flag that is
            // exactly true, since a null flag counts as false; only the TF3 and TF6 entries can be
            // offered here.
            if ((tf != null)
                && (tf.Berechnungsgrundlage == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Berechnungsgrundlage.Netto
                    || tf.WeitereBerechnungsgrundlage == DM.Zendelio.Kranken.BT_ST_WeitereBerechnungsgrundlage.keine)
                && (_freiberuflerTarife == true))
            {
                // Null criteria mean no restriction; otherwise the 3-week freelancer entry needs
                // both insurability and a positive maximum amount.
                if ((_berufkriterien == null) || (_berufkriterien.TFTSxVersbar(3, true) && _berufkriterien.TFTSxHoechst(3, istVollVersicherung, true) > 0))
                {
                    auswahlListe.Add(new BT_AuswahlEintrag<string>(Nach3WochenFreiberufler.Identifizierer, Nach3WochenFreiberufler.Text));
                }
                else
                {
                    // Any withheld entry sets this flag, so one refusal is enough to produce the
                    // hint later.
                    meldungErzeugen = true;
                }

                if ((_berufkriterien == null) || (_berufkriterien.TFTSxVersbar(6, true) && _berufkriterien.TFTSxHoechst(6, istVollVersicherung, true) > 0))
                {
                    auswahlListe.Add(new BT_AuswahlEintrag<string>(Nach6WochenFreiberufler.Identifizierer,Nach6WochenFreiberufler.Text));
                }
                else
                {
                    meldungErzeugen = true;
                }
            }
            else
            {
                // The 2, 3 and 4 week entries are gated together by the combined maximum unless
                // the flag is true or there are no criteria; a flag of true can still reach here
                // when tf is missing or its basis does not match.
                if ((_freiberuflerTarife == true) || (_berufkriterien == null) || (_berufkriterien.TSKombi1Bis4Hoechst(istVollVersicherung) > 0))
                {
                    // Each week count is then checked on its own, with the freelancer flag passed
                    // through, so criteria allowing only 2 and 4 weeks list just those two and set
                    // the hint.
                    if ((_berufkriterien == null) || ( _berufkriterien.TFTSxVersbar(2, _freiberuflerTarife == true) && _berufkriterien.TFTSxHoechst(2, istVollVersicherung, _freiberuflerTarife == true) > 0))
                    {
                        auswahlListe.Add(new BT_AuswahlEintrag<string>(Nach2Wochen.Identifizierer, Nach2Wochen.Text));
                    }
                    else
                    {
                        meldungErzeugen = true;
                    }

                    if ((_berufkriterien == null) || (_berufkriterien.TFTSxVersbar(3, _freiberuflerTarife == true) && _berufkriterien.TFTSxHoechst(3, istVollVersicherung, _freiberuflerTarife == true) > 0))
                    {
                        auswahlListe.Add(new BT_AuswahlEintrag<string>(Nach3Wochen.Identifizierer, Nach3Wochen.Text));
                    }
                    else
                    {
                        meldungErzeugen = true;
                    }

                    if ((_berufkriterien == null) || (_berufkriterien.TFTSxVersbar(4, _freiberuflerTarife == true) && _berufkriterien.TFTSxHoechst(4, istVollVersicherung, _freiberuflerTarife == true) > 0))
                    {
                        auswahlListe.Add(new BT_AuswahlEintrag<string>(Nach4Wochen.Identifizierer, Nach4Wochen.Text));
                    }
                    else
                    {
                        meldungErzeugen = true;
                    }
                }
                else
                {
                    // When the combined maximum is zero or less, none of the three shorter entries
                    // is listed.
                    meldungErzeugen = true;
                }

                // The 6-week entry lies outside the combined gate and is checked on its own, so it
                // can still appear when the shorter entries are all refused.
                if ((_berufkriterien == null) || (_berufkriterien.TFTSxVersbar(6, _freiberuflerTarife == true) && _berufkriterien.TFTSxHoechst(6, istVollVersicherung, _freiberuflerTarife == true) > 0))
                {
                    auswahlListe.Add(new BT_AuswahlEintrag<string>(Nach6Wochen.Identifizierer,Nach6Wochen.Text));
                }
                else
                {
                    meldungErzeugen = true;
                }
            }

            // Every path past the null check overwrites _meldung, either with the occupation hint
            // or with null to clear an earlier message.
            if (meldungErzeugen)
            {
                _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                                                BT_ST_Meldungsart.Hinweis,
                                                                                BT_ST_Meldung.AuswahllisteNurEingeschraenkt,
                                                                                Resources.HinweisAuswahllisteEingeschraenktWegenBeruf);
            }
            else
            {
                _meldung = null;
            }

            return auswahlListe;
        }

        #endregion

        #region SetzeTagegeldKleineren

        /// <summary>
        /// Works on the first entry in Alle whose tariffs the product holds; if it holds none,
        /// nothing changes.
        /// </summary>
        public static void SetzeTagegeldKleineren(int? _wert, BT_KrankenProdukt _produkt)
        {
            var result = Alle().FirstOrDefault(_info => _info.Tarife.TrueForAll(_tar => _produkt.HatTarif(_tar))) as BT_TagegeldSelbststInfo;

            if (result != null)
            {
                foreach (var tarif in result.Tarife)
                {
                    // A null value makes this lifted comparison false, so null, zero and negative
                    // values all remove the tariff and clear TagegeldTsAusVoreinstellungen.
                    if ((_wert > 0))
                    {
                        _produkt.SetzeOderLoescheTagegeld(tarif, _wert);
                    }
                    else
                    {
                        _produkt.SetzeOderLoescheTarif(tarif.ToString(), false);
                        _produkt.TagegeldTsAusVoreinstellungen = false;
                    }
                }
            }
        }

        #endregion

        #region SetzeTagegeldGroesseren

        public static void SetzeTagegeldGroesseren(int? _wert, BT_KrankenProdukt _produkt)
        {
            // Works on the last matching entry, which is the same entry the smaller setter uses
            // when the product holds only one of these tariffs.
            var result = Alle().LastOrDefault(_info => _info.Tarife.TrueForAll(_tar => _produkt.HatTarif(_tar))) as BT_TagegeldSelbststInfo;

            if (result != null)
            {

                // When this entry's identifier equals what GetKleinerenWert returns, a positive
                // value is not written here, so the larger field cannot overwrite the smaller
                // one's amount.
                if ((result.Identifizierer == GetKleinerenWert(_produkt)) && (_wert > 0))
                {
                    return;
                }

                foreach (var tarif in result.Tarife)
                {
                    if (_wert > 0)
                    {
                        _produkt.SetzeOderLoescheTagegeld(tarif, _wert);
                    }
                    else
                    {
                        // A zero for the larger field keeps the tariff when it matches the smaller
                        // value and that smaller amount is still positive, so clearing one field
                        // does not remove the tariff the other still uses.
                        if (_wert == 0 &&
                            tarif.ToString() == GetKleinerenWert(_produkt) &&
                            HoleTagegeldKleineren(_produkt) > 0)
                        {
                            continue;
                        }

                        // Negative or null values skip the check above and always remove the
                        // tariff.
                        _produkt.SetzeOderLoescheTarif(tarif.ToString(), false);
                        _produkt.TagegeldTsAusVoreinstellungen = false;
                    }
                }
            }
        }

        #endregion

        #region Hole

        /// <summary>
        /// Returns the amount of the first tariff of the first matching entry, or null when the
        /// product holds none of these tariffs.
        /// </summary>
        public static int? HoleTagegeldKleineren(BT_KrankenProdukt _produkt)
        {
            var temp = new BT_TagegeldSelbststInfo();
            BT_TagegeldSelbststInfo bt_tagegeldSbstInfo = null;

            bt_tagegeldSbstInfo = Alle().FirstOrDefault(_info => _info.Tarife.TrueForAll(_tar => _produkt.HatTarif(_tar))) as BT_TagegeldSelbststInfo;

            if (bt_tagegeldSbstInfo != null)
            {
                return _produkt.HoleTagegeld(bt_tagegeldSbstInfo.Tarife.First());
            }

            return null;
        }

        /// <summary>
        /// Returns null when the last matching entry's identifier equals what GetKleinerenWert
        /// returns, so a product with a single such tariff reports it only as the smaller value.
        /// </summary>
        public static int? HoleTagegeldGroesseren(BT_KrankenProdukt _produkt)
        {
            var temp = new BT_TagegeldSelbststInfo();
            BT_TagegeldSelbststInfo bt_tagegeldSbstInfo = null;

            bt_tagegeldSbstInfo = Alle().LastOrDefault(_info => _info.Tarife.TrueForAll(_tar => _produkt.HatTarif(_tar))) as BT_TagegeldSelbststInfo;

            if (bt_tagegeldSbstInfo != null)
            {
                if (bt_tagegeldSbstInfo.Identifizierer != GetKleinerenWert(_produkt))
                {
                    return _produkt.HoleTagegeld(bt_tagegeldSbstInfo.Tarife.First());
                }
            }

            return null;
        }

        #endregion
    }
}
