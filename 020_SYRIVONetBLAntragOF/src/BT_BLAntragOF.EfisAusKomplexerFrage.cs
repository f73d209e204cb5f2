/*
 * Turns a complex question into a flat list of capture-field infos by handing each of its basis
 * questions, in the order SucheBasisFragen returns them, to GetEfisAusEinfacherFrage. The
 * conditions list, the selection, name and title fields and the postcode mandatory flag are passed
 * by reference down that chain, so whatever the simple-question handler sets reaches this method's
 * caller.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AntragOF
{
  #region Klasse - BT_BLAntragOF

  public partial class BT_BLAntragOF : BT_BLAntrag, IBT_Oberflaechensteuerung
  {
    #region Methoden

    /// <summary>
    /// alle Efis aus der komplexen Frage erzeugen
    /// </summary>
    /// <param name="_komplexeFrage"></param>
    /// <param name="_rechneMich"></param>
    /// <param name="_bisherigerSchluessel"></param>
    /// <param name="_bedingungen"></param>
    /// <param name="_efiAuswahlDiagnose"></param>
    /// <param name="_efiAuswahlVersicherung"></param>
    /// <param name="_efiAuswahlArzt"></param>
    /// <param name="_efiNameArzt"></param>
    /// <param name="_efiTitel"></param>
    /// <param name="_pflichtfeldPLZ"></param>
    /// <param name="_nieUpdate"></param>
    /// <param name="_immerUpdate"></param>
    /// <param name="_felderNieSperren"></param>
    /// <param name="_seitenTeilung2zu1"></param>
    /// <returns></returns>
    private List<BT_ErfassungsfeldInfo> GetEfisAusKomplexerFrage(BT_KomplexeFrage _komplexeFrage, bool _rechneMich,
                                                                string _bisherigerSchluessel,
                                                                ref List<BT_BedingungGenerator> _bedingungen,
                                                                ref BT_ErfassungsfeldInfo<string> _efiAuswahlDiagnose,
                                                                ref BT_ErfassungsfeldInfo<string>
                                                                  _efiAuswahlVersicherung,
                                                                ref BT_ErfassungsfeldInfo<string> _efiAuswahlArzt,
                                                                ref BT_ErfassungsfeldInfo<string> _efiNameArzt,
                                                                ref BT_ErfassungsfeldInfo<string> _efiTitel,
                                                                ref bool _pflichtfeldPLZ, bool _nieUpdate,
                                                                bool _immerUpdate, bool _felderNieSperren,
                                                                bool _seitenTeilung2zu1)
    {
      // Stays empty and is returned as such when the complex question yields no basis questions.
      var _efiList = new List<BT_ErfassungsfeldInfo>();

      // Each basis question adds its own fields in turn, and the shared ref arguments carry any
      // change from one iteration into the next.
      foreach (BT_EinfacheFrage _basisFrage in SucheBasisFragen(_komplexeFrage))
      {
        // Appends this complex question's FachlicheID to the inherited key, so fields nested below
        // it carry their full path, e.g. a prefix of "X" and ID 7 give "XCCCKomplexeFrage=7". The
        // value is the same on every pass.
        string _schluessel = _bisherigerSchluessel + "CCCKomplexeFrage=" + _komplexeFrage.FachlicheID;

        // The boolean flags are passed through unchanged, so every basis question is handled with
        // the same settings.
        _efiList.AddRange(GetEfisAusEinfacherFrage(_basisFrage, _rechneMich, _schluessel,
                                                   ref _bedingungen, ref _efiAuswahlDiagnose, ref _efiAuswahlVersicherung
                                                 , ref _efiAuswahlArzt, ref _efiNameArzt, ref _efiTitel
                                                 , ref _pflichtfeldPLZ, _nieUpdate, _immerUpdate
                                                 , _felderNieSperren, _seitenTeilung2zu1));
      }

      // Fields appear grouped by basis question, each group in the order its handler returned it.
      return _efiList;
    }
    #endregion
  }
  #endregion
}
