/*
 * Builds the print data for one child on a form and appends three group descriptors, for report
 * variants 2, 3 and 5, to m_variantenListe in that order. Variant 2 carries only layout settings.
 * Variant 3 carries the child's data: each field either receives the child's value or an empty
 * placeholder that stays a fillable form field. Every placeholder's field name ends with _i, so
 * several calls for several children yield distinct names. Variant 5 carries the application date
 * and, depending on _partnerId, _zuordnungsId and the customer's gender, either removes the
 * element "GN056EP" or sets a consent checkbox.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;
#endregion Using Directives

namespace SYRIVO.Net.BL.LebenDruck
{
  #region class

  /// <summary>
  /// Liefert Daten für den Report
  /// </summary>
  public partial class BT_LebenDruck : BT_LebenBasis
  {
    /// <summary>
    /// Each call adds exactly three groups to m_variantenListe, so calling it once per child stacks
    /// the children's blocks in call order. _i only suffixes field names, e.g. _i = 2 turns
    /// "GN056_Name" into "GN056_Name2". A null _kind still produces a full, empty block.
    /// </summary>
    public void AusgabeKinderBeratungsbogen(SYRIVO.Net.DM.Bipro.Partner.BT_Person _kind, int _i, string _partnerId, string _zuordnungsId)
    {
      // The helper is built over TAA and answers two lookups, the responsible family office and
      // the person entitled to child benefit. It is asked again each time a value is read rather
      // than once.
      SYRIVO.Net.BL.LebenBasis.BT_ZulagenantragHelper Zap = new BT_ZulagenantragHelper(TAA);
      // This group gets no variable list; it is added at once and only sets variant number 2, a
      // new page and its extra info.
      BT_DruckInfoGruppen diG = new BT_DruckInfoGruppen("GN056/1-2") { VariantenNrInReport = 2, BausteinAufNeuerSeite = true, ZusatzInfo = BT_BausteinZusatzInfo.Kurzbeschreiber };
      m_variantenListe.Add(diG);
      // ---------------------------------------------------------------------------
      diG = new BT_DruckInfoGruppen("GN056/1-3") { VariantenNrInReport = 3, Abstand = BT_BausteinAbstand.Halb };
      List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> vl1 = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

      // A null child skips every lookup and takes the else branch, which emits the same field keys
      // as empty placeholders so the layout does not change.
      if (_kind != null)
      {
        // Placeholder pattern used throughout: an empty value, FormularfeldBleiben set and a
        // FeldName suffixed with _i. The ID field is 420 wide, while most other placeholders are
        // 850.
        if (String.IsNullOrWhiteSpace(_kind.Steueridentifikationsnummer))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("IdentNr", "")
          {
            FormularfeldBleiben = true,
            FeldBreite = 420,
            FeldName = "GN056_IdentNr" + _i
          });
        }
        else
        {
          // With an ID present, an extra element "TIdentNr" is added to the group, with column 1
          // set to width 440 and AddDeleteSpalte(2, 10) applied, before the plain value is added.
          BT_DruckInfoErweitert di = new BT_DruckInfoErweitert("TIdentNr")
          {
            ZusatzInfo = BT_BausteinZusatzInfo.Testekennung
          };
          di.AddDeleteSpalte(2, 10);
          di.SpaltenBreiteSetzen(1, 440);
          diG.AddGruppeelemente(di);
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("IdentNr", _kind.Steueridentifikationsnummer));
        }
        // Male gives KMann 1 and KFrau 0, and female gives the reverse. Any other value, or no
        // value at all, leaves both at 0 as fillable checkboxes named per child.
        if (_kind.Geschlecht != null)
        {
          if (_kind.Geschlecht != null)
          {
            if (_kind.Geschlecht == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht.Maennlich_1)
            {
              vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 1)
              {
                Checkbox = true
              });
              vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0)
              {
                Checkbox = true
              });
            }
            else if (_kind.Geschlecht == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht.Weiblich_2)
            {
              vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 1)
              {
                Checkbox = true
              });
              vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0)
              {
                Checkbox = true
              });
            }
            else
            {
              vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0)
              {
                Checkbox = true,
                FormularfeldBleiben = true,
                FeldName = "GN056_KFrau" + _i
              });
              vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0)
              {
                Checkbox = true,
                FormularfeldBleiben = true,
                FeldName = "GN056_KMann" + _i
              });
            }
          }
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0)
          {
            Checkbox = true,
            FormularfeldBleiben = true,
            FeldName = "GN056_KFrau" + _i
          });
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0)
          {
            Checkbox = true,
            FormularfeldBleiben = true,
            FeldName = "GN056_KMann" + _i
          });
        }

        if (String.IsNullOrWhiteSpace(_kind.Name))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Name", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_Name" + _i
          });
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Name", (_kind.Name)));
        }
        if (String.IsNullOrWhiteSpace(_kind.Vorname))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VName", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_VName" + _i
          });
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VName", _kind.Vorname));
        }

        if (String.IsNullOrWhiteSpace(_kind.Namenszusatz1))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zusatz", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_Zusatz" + _i
          });
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zusatz", _kind.Namenszusatz1));
        }

        if (String.IsNullOrWhiteSpace(_kind.Namenszusatz2))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VorSatz", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_VorSatz" + _i
          });
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VorSatz", _kind.Namenszusatz2));
        }
        // The object initializer belongs only to the null branch. A date such as 7 March 2015
        // prints as "07.03.2015", while a missing date becomes a null-valued placeholder.
        vl1.Add(_kind.Geburtsdatum_DateTime.HasValue
        ? new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", _kind.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy"))
        : new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", null)
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_GebDat" + _i
        }
        );

        // The family office is fetched once for this test and again to fill the value.
        if (String.IsNullOrWhiteSpace(Zap.GetZustaendigeFamilienkasse(_kind)))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("FamKas", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_FamKas" + _i
          });
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("FamKas", Zap.GetZustaendigeFamilienkasse(_kind)));
        }

        // Takes the first BT_SteuerlichesKind among the child's additional partner data, or null
        // if there is none. Both the benefit number and the period read from it.
        var sk = _kind.ZusaetzlichePartnerdaten.OfType<SYRIVO.Net.DM.Bipro.Analyse.BT_SteuerlichesKind>().FirstOrDefault();

        if (sk != null && !String.IsNullOrWhiteSpace(sk.Kindergeldnummer))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGNr", sk.Kindergeldnummer));
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGNr", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_KGNr" + _i
          });
        }

        // The period needs both dates, e.g. "01.01.2020 - 31.12.2020". If either date is missing,
        // the field falls back to a placeholder.
        if (sk != null && (sk.KindergeldVon_DateTime != null && sk.KindergeldBis_DateTime != null))
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ZeitRaum", sk.KindergeldVon_DateTime.Value.ToString("dd.MM.yyyy") + " - " + sk.KindergeldBis_DateTime.Value.ToString("dd.MM.yyyy")));
        }
        else
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ZeitRaum", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_ZeitRaum" + _i
          });
        }
        // PID stays empty when no entitled person is found. The null test in the next condition
        // covers that case.
        string PID = "";
        if (Zap.GetKindergeldBerechtigte(_kind) != null)
        {
          PID = Zap.GetKindergeldBerechtigte(_kind).PartnerID;
        }

        // The entitled person's name fields are left blank when that person is the partner given
        // as _partnerId, e.g. both "P1", or when there is none. Otherwise the name and first name
        // are each filled or left as a placeholder on their own.
        if (PID == _partnerId || Zap.GetKindergeldBerechtigte(_kind) == null)
        {
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBName", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_KGBName" + _i
          });
          vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBVName", "")
          {
            FeldBreite = 850,
            FormularfeldBleiben = true,
            FeldName = "GN056_KGBVName" + _i
          });
        }
        else
        {
          if (String.IsNullOrWhiteSpace(Zap.GetKindergeldBerechtigte(_kind).Name))
          {
            vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBName", "")
            {
              FeldBreite = 850,
              FormularfeldBleiben = true,
              FeldName = "GN056_KGBName" + _i
            });
          }
          else
          {
            vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBName", (Zap.GetKindergeldBerechtigte(_kind).Name)));
          }
          if (String.IsNullOrWhiteSpace(Zap.GetKindergeldBerechtigte(_kind).Vorname))
          {
            vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBVName", "")
            {
              FeldBreite = 850,
              FormularfeldBleiben = true,
              FeldName = "GN056_KGBVName" + _i
            });
          }
          else
          {
            vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBVName", (Zap.GetKindergeldBerechtigte(_kind).Vorname)));
          }
        }
      }
      else
      {
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("IdentNr", "")
        {
          FormularfeldBleiben = true,
          FeldBreite = 420,
          FeldName = "GN056_IdentNr" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0)
        {
          Checkbox = true,
          FormularfeldBleiben = true,
          FeldName = "GN056_KMann" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0)
        {
          Checkbox = true,
          FormularfeldBleiben = true,
          FeldName = "GN056_KFrau" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Name", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_Name" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VName", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_VName" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zusatz", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_Zusatz" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("VorSatz", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_VorSatz" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", null)
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_GebDat" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("FamKas", null)
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_FamKas" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGNr", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_KGNr" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ZeitRaum", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_ZeitRaum" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBName", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_KGBName" + _i
        });
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KGBVName", "")
        {
          FeldBreite = 850,
          FormularfeldBleiben = true,
          FeldName = "GN056_KGBVName" + _i
        });
      }

      // The list now belongs to the variant 3 group, which is added only at this point, so variant
      // 3 follows variant 2 in the list.
      diG.VariablenListe = vl1;
      m_variantenListe.Add(diG);

      // ---------------------------------------------------------------------------
      diG = new BT_DruckInfoGruppen("GN056/1-5") { VariantenNrInReport = 5, ZusatzInfo = BT_BausteinZusatzInfo.Kurzbeschreiber, Abstand = BT_BausteinAbstand.EineZeile };
      // A fresh list is needed because the previous one is held by the variant 3 group. Adding to
      // it would change that group's variables.
      vl1 = new List<BT_DruckVarWert>();
      // 1.1.FILL GN056 _ CURDATE
      if (TAA is BT_Antrag && (TAA as BT_Antrag).Antragsdatum_DateTime.HasValue)
      {
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Datum",
          (TAA as BT_Antrag).Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
      }
      else
      {
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Datum", "") { FormularfeldBleiben = true, FeldBreite = 340 });
      }
      // 1.1.FILL GN056 _ Einwilligung
      if (_zuordnungsId == _partnerId && (Kunde as SYRIVO.Net.DM.Bipro.Partner.BT_Person).Geschlecht == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht.Weiblich_2)
      {
        BT_DruckInfoErweitert diErw = new BT_DruckInfoErweitert("GN056EP") { ZusatzInfo = BT_BausteinZusatzInfo.Seite_wechseln, DeleteObj = true };
        diG.AddGruppeelemente(diErw);
      }
      else
      {
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KZustimmung", 1) { Checkbox = true });
        // The null value with a FeldName keeps GN056EP as a named form field, with the quick info
        // text "Ehefrau".
        vl1.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GN056EP", null)
        {
          FeldName = "GN056_GN056EP" + _i,
          FeldQuickInfo = "Ehefrau"
        });
      }

      // Attaching and adding last places variant 5 after variant 3, completing this child's three
      // groups.
      diG.VariablenListe = vl1;
      m_variantenListe.Add(diG);
    }
  }
  #endregion class
}
