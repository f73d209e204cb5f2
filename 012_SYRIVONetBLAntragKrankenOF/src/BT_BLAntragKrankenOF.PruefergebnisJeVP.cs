/*
 * Derives the outcome to show for one insured person's check result and builds that person's
 * heading text. ErgebnisdeckelungPruefergebnisVP keeps the stored outcome, except that an accepted
 * supplementary tariff carrying too many conditions is shown as a check case.
 * GetUeberschriftPerson calls it to choose the wording at the end of the heading. ErgebnisBild
 * maps an outcome to a small icon path.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
  public partial class BT_BLAntragKrankenOF : AntragKranken.BT_BLAntragKranken, IBT_Oberflaechensteuerung
  {
    /// <summary>
    /// Returns Pruefung for an accepted-tariff result with more than two conditions on one tariff,
    /// otherwise the stored outcome.
    /// </summary>
    private DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis ErgebnisdeckelungPruefergebnisVP(DM.Zendelio.Kranken.BT_PruefergebnisJeVP _pruefergebnis)
    {
      switch (_pruefergebnis.ArtID)
      {
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Zusatztarif_angenommen:
          // Only tariffs that were themselves accepted are tested for too many conditions.
          IEnumerable<DM.Zendelio.Kranken.BT_PruefergebnisJeTarif> _tarife = _pruefergebnis.PruefergebnisJeTarif.Where(_t => _t.ArtID == DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Zusatztarif_angenommen);
          if (_tarife.Any())
          {
            foreach (DM.Zendelio.Kranken.BT_PruefergebnisJeTarif _tarif in _tarife)
            {
              // The count restarts for each tariff, so conditions are never summed across tariffs.
              var _anzahl = 0;
              if (_tarif.Kondition.Count > 2)
              {
                return DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Pruefung;
              }
              else if (_tarif.PruefergebnisJeKostenart != null)
              {
                foreach (DM.Zendelio.Kranken.BT_PruefergebnisJeKostenart _pruefKosten in _tarif.PruefergebnisJeKostenart)
                {
                  if (_pruefKosten.Kondition != null)
                  {
                    _anzahl += _pruefKosten.Kondition.Count;
                  }
                }

                if (_anzahl > 2)
                {
                  return DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Pruefung;
                }
              }
            }
          }

          // Reached when no accepted tariff went over the limit, so the outcome stays "accepted".
          return _pruefergebnis.ArtID.Value;
        // These outcomes are never changed by the cap.
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko:
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.NichtVersicherbar:
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.InfoAnforderung:
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Pruefung:
          return _pruefergebnis.ArtID.Value;
      }

      // Outcomes not listed in the switch are also returned unchanged.
      return _pruefergebnis.ArtID.Value;
    }

    /// <summary>
    /// Returns an empty string for null or for any outcome not listed here.
    /// </summary>
    private string ErgebnisBild(DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis? _art)
    {
      string _image = string.Empty;
      switch (_art)
      {
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko:
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Zusatztarif_angenommen:
          _image = "/Res/OK_20xp.png";
          break;
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.InfoAnforderung:
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Pruefung:
        case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.NichtVersicherbar:
          _image = "/Res/AusfuehrenRot_20xp.png";
          break;
      }

      return _image;
    }

    /// <summary>
    /// Builds a heading such as "Kunde VP1 geb. &lt;date&gt;: Angebot". _index is zero-based, and
    /// _mitArt controls whether the outcome label is appended.
    /// </summary>
    private string GetUeberschriftPerson(DM.Zendelio.Kranken.BT_PruefergebnisJeVP _vpErgebnis, int _index, bool _mitArt)
    {
      var _ueberschrift = string.Empty;
      DM.Bipro.Partner.BT_Partner _kunde = this.GetKunde(false);
      // The partner is the first entry in PartnerListe with a spouse or life-partner relationship,
      // whichever person that is.
      DM.Bipro.Partner.BT_Partner _partner = this.PartnerListe.FirstOrDefault(_pers => _pers.Partnerbeziehung != null && _pers.Partnerbeziehung.Any(_bez => _bez.Art == DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Lebenspartner_02 || _bez.Art == DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Ehepartner_01));
      // The customer check comes first, so a customer who also matches a later rule is labelled
      // "Kunde". If no rule matches, there is no prefix.
      if ((_kunde != null) && (_kunde.PartnerID == _vpErgebnis.BetroffenePerson.PartnerID))
      {
        _ueberschrift = "Kunde ";
      }
      else if ((_partner != null) && (_partner.PartnerID == _vpErgebnis.BetroffenePerson.PartnerID))
      {
        _ueberschrift = "Partner ";
      }
      else if (this.PartnerListe.FirstOrDefault(_pers => _pers.PartnerID == _vpErgebnis.BetroffenePerson.PartnerID && _pers.Partnerbeziehung != null && _pers.Partnerbeziehung.Any(_bez => _bez.Art == DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Kind_03 || _bez.Art == DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Pflegekind_05)) != null)
      {
        _ueberschrift = "Kind ";
      }

      // Example: index 0 becomes "VP1".
      _ueberschrift += "VP" + (_index + 1);
      DM.Bipro.Partner.BT_Person _person = this.GetVersichertePersonen() != null ? this.GetVersichertePersonen().FirstOrDefault(_pers => _pers.PartnerID == _vpErgebnis.BetroffenePerson.PartnerID) : null;
      if (_person != null)
      {
        if (_person.Geburtsdatum_DateTime.HasValue)
        {
          // The date and colon appear only for a known insured person with a stored birth date.
          _ueberschrift += " geb. " + _person.Geburtsdatum_Datum + ": ";
        }
      }

      var _art = string.Empty;
      // The label comes from the capped outcome, so an accepted tariff with too many conditions
      // shows "Prüfung" rather than "Angebot".
      DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis _artErgebnis = this.ErgebnisdeckelungPruefergebnisVP(_vpErgebnis);
      if (_mitArt)
      {
        switch (_artErgebnis)
        {
          case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Zusatztarif_angenommen:
            _art = "Angebot";
            break;
          case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.InfoAnforderung:
            _art = "Info-Anforderung";
            break;
          case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko:
            _art = "Ohne Einschränkung";
            break;
          case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.Pruefung:
            _art = "Prüfung";
            break;
          case DM.Zendelio.Kranken.BT_ST_ArtPruefergebnis.NichtVersicherbar:
            _art = "nicht versicherbar";
            break;
        }
      }

      // With _mitArt false, or an unlisted outcome, no label is appended.
      return _ueberschrift + _art;
    }
  }
}
