using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.Kranken
{
    /// <summary>
    ///  Das Kranken-Businesslayer stellt eine zentrale Klasse dar, die alle fachlichen Funktionalitäten der Krankenversicherung
    ///  aggregiert. Die Klasse BT_Kranken erbt dabei von der Klasse BT_KrankenBasis, die fachliche Logik ist aber in die Partial-Klassen
    ///  ausgelagert.
    ///  Folgende Fachgebiete werden in dieser Klasse bearbeitet:
    ///  BestueckeTarifBeitraegeNachAltersgruppe() Produktkonfigurator
    /// </summary>
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        ///  Bestückt die Beiträge des Tarifs mit den Beiträgen nach Altergruppen.
        /// </summary>
        /// <param name="btTarif">
        ///  Der zu bestückende Tarif. Die nachste Liste <see cref="BT_BeitragNachAltersgruppe">BT_BeitragNachAltersgruppen</see> wird geleert
        ///  und für jede Altersspanne wird die entsprechende Messzahl in den Beitrag eingefügt.
        /// </param>
        /// <param name="btPerson">
        ///  Die Person, deren Geschlecht zur Ermittlung des Beitrags verwendet wird.
        /// </param>
        /// <param name="isVollversicherung">
        ///  Gibt an, ob der Beitrag für eine Vollversicherung ermittelt werden soll.
        /// </param>
        public virtual void BestueckeTarifBeitraegeNachAltersgruppe(BT_Tarif btTarif, BT_Person btPerson, bool isVollversicherung = false)
        {
            // Only the tariffs listed here get a premium table by age group; for any other tariff
            // the existing table is left untouched.
            if (!new List<BT_Tarif.KV_TARIFE>
                       {
                               BT_Tarif.KV_TARIFE.Zahn_Plus,
                               BT_Tarif.KV_TARIFE.Service_Plus,
                               BT_Tarif.KV_TARIFE.Premium_Plus,
                               BT_Tarif.KV_TARIFE.Service_Schutz_ERGAENZUNG,
                               BT_Tarif.KV_TARIFE.Super_Flexi_ERGAENZUNG,
                               BT_Tarif.KV_TARIFE.Premium_Flexi_ERGAENZUNG,
                               BT_Tarif.KV_TARIFE.Zahn_Premium,
                               BT_Tarif.KV_TARIFE.Service_Premium,
                               BT_Tarif.KV_TARIFE.Premium_Premium,
                               BT_Tarif.KV_TARIFE.Basis_Komplettschutz,
                               BT_Tarif.KV_TARIFE.Basis_Kompletschutz_mit_Werkstaettenbindung,
                               BT_Tarif.KV_TARIFE.Dual_Schutz,
                               BT_Tarif.KV_TARIFE.Life_Selection,
                               BT_Tarif.KV_TARIFE.Basic_PLUS,
                               BT_Tarif.KV_TARIFE.Basic_PLUS_Select,
                               BT_Tarif.KV_TARIFE.Basic_Minus,
                               BT_Tarif.KV_TARIFE.Basic,
                               BT_Tarif.KV_TARIFE.Top_Select,
                               BT_Tarif.KV_TARIFE.Flexi_Mal,
                               BT_Tarif.KV_TARIFE.mammo_Almero,
                       }
                        .Contains(KV_TarifID(btTarif.TarifID)))
            {
                return;
            }

            // The table is rebuilt from scratch, so entries from an earlier call never mix with
            // the new groups.
            btTarif.BeitragNachAltersgruppe.Clear();
            var btrg = GetBeitraege();

            // Male maps to 0, every other value of Geschlecht to 1, as index for the premium
            // lookup.
            var geschlecht = btPerson.Geschlecht == BT_ST_Geschlecht.Maennlich_1 ? 0 : 1;

            // Beitragsrabatt ermitteln
            var rabatt = ErmittleRabatt(btTarif);
            bool istBeendet = false;
            var von = 0;
            // Starts one below von so the first increment probes age 0, which then opens the first
            // group with its own premium as fallbeitrag.
            var alter = von - 1;
            decimal fallbeitrag = 0.0M;
            int maxAlter = btrg.MaxKalkuliertesAlter(btTarif.TarifID, geschlecht, rabatt);

            do
            {
                alter++;

                try
                {
                    decimal beitrag = Convert.ToDecimal(btrg.Beitrag(
                                                                     btTarif.TarifID,
                                                                     geschlecht,
                                                                     alter,
                                                                     rabatt,
                                                                     isVollversicherung,
                                                                     btTarif.Beginn_DateTime));

                    if (von == alter)
                    {
                        fallbeitrag = beitrag;
                    }

                    if (alter == maxAlter)
                    {
                        // Reaching maxAlter ends the loop without closing the open group here; the
                        // final Add after the loop records it, so the oldest age is never written
                        // twice.
                        istBeendet = true;
                        continue;
                    }

                    // Ages whose premium differs from the running group premium by less than one
                    // cent extend the current group instead of starting a new one; the first
                    // probed age never closes a group.
                    if (von == alter || Math.Abs(fallbeitrag - beitrag) < 0.01M)
                    {
                        continue;
                    }

                    // For Basic_Minus a group whose premium is exactly zero is left out of the
                    // table; every other tariff keeps zero-premium groups.
                    if (btTarif.TarifID != BT_Tarif.KV_TARIFE.Basic_Minus.ToString() || fallbeitrag != 0.0M)
                    {
                        btTarif.BeitragNachAltersgruppe.Add(new BT_BeitragNachAltersgruppe
                                                                           {
                                                                                   AlterVon = von,
                                                                                   AlterBis = alter - 1,
                                                                                   Betrag = fallbeitrag
                                                                           });
                    }

                    // The age whose premium changed becomes the start of the next group and its
                    // premium the new comparison value.
                    von = alter;
                    fallbeitrag = beitrag;
                }
                catch (Exception)
                {
                    // A failing premium lookup ends the scan; alter is stepped back so the last
                    // group closes at the last age that still returned a premium.
                    alter--;
                    istBeendet = true;
                }
            }
            while (istBeendet == false);

            // Closes the group still open when the loop ends, which always exists because at least
            // age 0 has been probed.
            btTarif.BeitragNachAltersgruppe.Add(new BT_BeitragNachAltersgruppe
                                                               {
                                                                       AlterVon = von,
                                                                       AlterBis = alter,
                                                                       Betrag = fallbeitrag
                                                               });
        }

        /// <summary>
        /// Prüft, ob der Tagessatz im NPV zulässig ist.
        /// </summary>
        /// <param name="_beitrag">Der Beitrag der zu PrÜfen ist.</param>
        /// <param name="_ts">Der Tagessatz der Geprüft werden soll.</param>
        /// <returns>Der zulässige Tagessatz.</returns>
        private int? PruefeTagessatzNPV(decimal _beitrag, int? _ts)
        {
            // Wenn der Tagessatz nicht gesetzt ist, dann wird direkt eine Exception geworfen.
            if (!_ts.HasValue)
            {
                throw new ArgumentNullException("ts");
            }

            // Der Tagessatz der gesetzt ist muss zumindest der kleinste Tagessatz sein. Wenn der
            // eigegebene Tagessatz kleiner ist, dann muss der kleinste Tagessatz gesetzt werden.
            _ts = Math.Max(_ts.Value, BT_KrankenBegrenzungen.MinTagessatzNPV);

            // Wenn der Beitrag zu niedrig ist dann kann der Tagessatz nicht zulässig sein.
            if (_beitrag < BT_KrankenBegrenzungen.MinBeitragNPV)
            {
                if (_beitrag == 0)
                {
                    // Wenn kein Beitrag definiert wurde, dann hat die Benutzer vergessen den Beitrag
                    // zu bestimmen. Daher wird eine Exception geworfen.
                    throw (new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ST_02_MISSING_CONTRIBUTION, "Fehler in PruefeTagessatzNPV: _beitrag==0")));
                }

                // Nun kann der minial Tagessatz errechnet werden. Diesen errechnen wir aus dem Mindestbeitrag und dem Wunschbeitrag.
                var milestag = (int)Math.Ceiling(BT_KrankenBegrenzungen.MinBeitragNPV * 10 / _beitrag);

                // Wenn der errechnete minimale Tagessatzbeitrag größer ist als der angegebene Tagessatz, dann setzen wir die Mindestbeträge auf
                // die Mindestvorgaben.
                if (milestag > _ts && _ts > 0)
                {
                    // Die Warnungen werden nur an die Dialoge zurückgegeben (nicht an die Vertriebsschnittstelle)
                    if (TAA.Modulname != Modul.Vertriebsschnittstelle.ToString())
                    {
                        // Einen Hinweis anhängen, dass der Mindestbeitrag angepasst wurde.
                        MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.ST_01_CHANGES_BY_CHECK, "Der Mindestbeitrag für den Tarif NPV wurde  automatisch angepasst."));
                    }
                }

                // Never returns less than the allowance already lifted to MinTagessatzNPV above.
                return Math.Max(milestag, _ts.Value);
            }

            // With a premium at or above the minimum, only the lower bound MinTagessatzNPV
            // applies.
            return _ts;
        }

        /// <summary>
        /// Berechnet den entsprechenden Beitrag in Abhängigkeit des gewünschten Beitrags oder  der Beitragsentlastung.
        /// </summary>
        /// <param name="_btrg">Der Elementarbeitrag, welches angepasst werden sollte.</param>
        /// <param name="_tar">Der Tarif in welchen die Daten geändert werden sollten.</param>
        protected static void BerechneBeitragsentlastung(BT_Beitrag _btrg, BT_Tarif _tar)
        {
            var art = BT_BeitragsentlastungArtInfo.Create(_tar);
            // ent stays 0 when no relief type is found, so a zero monthly relief is then written
            // back to the tariff.
            int? ent = 0;

            if (art != null)
            {
                if (art.SchluesselWert == BT_BeitragsentlastungArtInfo.BeitragsentlastungImAlter.SchluesselWert)
                {
                    var val = _tar.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung);

                    if (val != null)
                    {
                        // The relief value is truncated to a whole number by the conversion, and
                        // the premium is scaled in units of ten, e.g. ent 30 gives a factor of 3.
                        ent = Convert.ToInt32(val.Wert);
                    }

                    // Rundung auf zwei Nachkommastellen (kaufmännisch).
                    _btrg.Betrag = Math.Round(
                            Convert.ToDecimal(
                                              _btrg.Betrag * (ent * 0.1M)), 2, MidpointRounding.AwayFromZero);
                }
                else if (art.SchluesselWert == BT_BeitragsentlastungArtInfo.GewuenschterBeitrag.SchluesselWert)
                {
                    var bt = _tar.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);

                    if (bt != null)
                    {
                        ent = Convert.ToInt32(bt.Betrag);
                    }

                    // Derives the relief from the desired premium: desired 45 and element premium
                    // 15 give 45 * 10 / 15 = 30, and 15 * 3.0 gives back 45.
                    ent = Convert.ToInt32(Math.Round(Convert.ToDecimal(ent * 10 / _btrg.Betrag), 0, MidpointRounding.AwayFromZero));

                    // Unlike the relief branch above, this rounding uses the default banker's
                    // rounding, so a midpoint may round to the even cent.
                    _btrg.Betrag = Math.Round(Convert.ToDecimal(_btrg.Betrag * (ent * 0.1M)), 2);
                }
            }

            // Stores the relief used on the tariff, adding the entry when it is absent and
            // overwriting it otherwise, so exactly one MonatlicheEntlastung entry follows from
            // this method.
            if (!_tar.VersicherungssummeOderLeistung.Any(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung))
            {
                _tar.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                                                                       {
                                                                           ArtID = BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung,
                                                                           Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                                                                           Wert = Convert.ToDecimal((int)ent)
                                                                       });
            }
            else
            {
                _tar.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung).Wert = Convert.ToDecimal((int)ent);
            }
        }
    }
}
