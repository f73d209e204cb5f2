/*
 * Copies the value of one entry field into a BT_Antrag, choosing the target by the field's
 * Schluessel key. SetWertAntrag returns without any change when either argument is null or when
 * the field says its setter must not be called. Text values are read with WertText and flags with
 * WertBool. Some keys pass the value on to the BT_FormDerAushaendigung helpers, others write a
 * property directly or update an entry of the VorNebenVersicherung list. A key not listed leaves
 * the application unchanged.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Linq;

namespace SYRIVO.Net.BL.BasisOF
{
	public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
	{
        /// <summary>
        /// Static and works only through its two arguments, writing at most one target per call.
        /// The null checks below turn a missing argument into a silent no-op instead of an
        /// exception.
        /// </summary>
        public static void SetWertAntrag(BT_ErfassungsfeldInfo _erfassungsfeldInfo, BT_Antrag _antrag)
        {
            if (_erfassungsfeldInfo == null)
            {
                return;
            }
            if (_antrag == null)
            {
                return;
            }
            // A field flagged this way is skipped before its key is looked at, so none of the
            // cases below run for it.
            if (_erfassungsfeldInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_erfassungsfeldInfo.Schluessel)
            {
                // The two FormDerAushaendigung keys set no property here; the text goes to
                // separate static setters that receive the application, and a null text skips that
                // call.
                case "FormDerAushaendigungZusatzformulare":
                    string efiWertFormDerAushaendigungZusatzformulare = _erfassungsfeldInfo.WertText();
                    if (efiWertFormDerAushaendigungZusatzformulare != null)
                    {
                        BT_FormDerAushaendigungZusatzformulare.SetFormDerAushaendigung(efiWertFormDerAushaendigungZusatzformulare, _antrag);
                    }
                    break;
                case "FormDerAushaendigung":
                    string efiWertFormDerAushaendigung = _erfassungsfeldInfo.WertText();
                    if (efiWertFormDerAushaendigung != null)
                    {
                        BT_FormDerAushaendigung.SetFormDerAushaendigung(efiWertFormDerAushaendigung, _antrag);
                    }
                    break;
                case "ZusatzformulareVerschluesseln":
                    bool? efiWertZusatzformulareVerschluesseln = _erfassungsfeldInfo.WertBool();
                    // A null flag keeps the stored value, so an unanswered field does not clear an
                    // earlier choice.
                    if (efiWertZusatzformulareVerschluesseln != null)
                    {
                        _antrag.ZusatzFormulareVerschluesseln = efiWertZusatzformulareVerschluesseln;
                    }
                    break;
                case "ZusatzformulareKennwort":
                    string efiWertZusatzformulareKennwort = _erfassungsfeldInfo.WertText();
                    // An empty string is treated like null, so the existing PdfSchluessel2 stays
                    // and cannot be cleared through this field.
                    if (!string.IsNullOrEmpty(efiWertZusatzformulareKennwort))
                    {
                        _antrag.PdfSchluessel2 = efiWertZusatzformulareKennwort;
                    }
                    break;
                // Unlike ZusatzformulareVerschluesseln, this flag and the two below are copied
                // even when null, so an empty field resets the stored value.
                case "AntragsdatenSendenJN":
                    bool? efiWertAntragsdatenSendenJn = _erfassungsfeldInfo.WertBool();
                    _antrag.AntragsdatenSendenJN = efiWertAntragsdatenSendenJn;
                    break;
                case "AngebotVerschluesseln":
                    bool? efiWertAngebotVerschluesseln = _erfassungsfeldInfo.WertBool();
                    _antrag.AngebotVerschluesseln = efiWertAngebotVerschluesseln;
                    // Turning encryption off or leaving it unset also resets StandardtextVerwenden
                    // to null, so that choice only survives while AngebotVerschluesseln is true:
                    // false clears it, true keeps it.
                    if (_antrag.AngebotVerschluesseln == false || _antrag.AngebotVerschluesseln == null)
                    {
                        _antrag.StandardtextVerwenden = null;
                    }
                    break;
                case "PasswortEmailVersandVollstaendigeUnterlagenVVG":
                    string efiWertPasswortEmailVersandVollstaendigeUnterlagenVVG =
                        _erfassungsfeldInfo.WertText();
                    // Whitespace-only text counts as empty. Such text, or null, clears
                    // PdfSchluessel1 instead of keeping the old value, e.g. "  " sets it to null.
                    if (!string.IsNullOrWhiteSpace(efiWertPasswortEmailVersandVollstaendigeUnterlagenVVG))
                    {
                        _antrag.PdfSchluessel1 = efiWertPasswortEmailVersandVollstaendigeUnterlagenVVG;
                    }
                    else
                    {
                        _antrag.PdfSchluessel1 = null;
                    }
                    break;
                case "VersandMitStandardtext":
                    bool? efiWertVersandMitStandardtext = _erfassungsfeldInfo.WertBool();
                    _antrag.StandardtextVerwenden = efiWertVersandMitStandardtext;
                    break;
                case "SonstigeFormDerAushaendigung":
                    string efiWertSonstigeFormDerAushaendigung = _erfassungsfeldInfo.WertText();
                    // This key and the two below copy any non-null text, including an empty
                    // string; only null leaves the old value in place.
                    if (efiWertSonstigeFormDerAushaendigung != null)
                    {
                        _antrag.SonstigeUebergabeform = efiWertSonstigeFormDerAushaendigung;
                    }
                    break;
                case "MittelherkuftZweckDesVertragsabschlusses":
                    string efiWertMittelherkuftZweckDesVertragsabschlusses = _erfassungsfeldInfo.WertText();
                    if (efiWertMittelherkuftZweckDesVertragsabschlusses != null)
                    {
                        _antrag.ZweckDerVersicherung = efiWertMittelherkuftZweckDesVertragsabschlusses;
                    }
                    break;
                case "MittelherkuftGrundDerVertragskonstellation":
                    string efiWertMittelherkuftGrundDerVertragskonstellation = _erfassungsfeldInfo.WertText();
                    if (efiWertMittelherkuftGrundDerVertragskonstellation != null)
                    {
                        _antrag.AbschlussGrund = efiWertMittelherkuftGrundDerVertragskonstellation;
                    }
                    break;
                case "MittelherkuftWeitereVersicherungen":
                    string efiWertMittelherkuftWeitereVersicherungen = _erfassungsfeldInfo.WertText();
                    if (efiWertMittelherkuftWeitereVersicherungen != null)
                    {
                        // The first list entry that already has a BeschreibungZweck is reused;
                        // entries without one are ignored here.
                        BT_VorNebenVersicherung mittelherkunft = _antrag.VorNebenVersicherung.FirstOrDefault(
                            (vnv) => vnv.BeschreibungZweck != null);
                        // When no such entry exists a new one is appended and then given the
                        // non-null text, so later calls find and update that same entry instead of
                        // adding more.
                        if (mittelherkunft == null)
                        {
                            mittelherkunft = new BT_VorNebenVersicherung();
                            _antrag.VorNebenVersicherung.Add(mittelherkunft);
                        }
                        mittelherkunft.BeschreibungZweck = efiWertMittelherkuftWeitereVersicherungen;
                    }
                    break;
            }
        }	
    }
}
