/*
 * Defines two enumerations, one of abort reasons and one of request types.
 */
namespace SYRIVO.Net.BL.AntragLeben
{
    public enum AbbruchGruende { OK, EinstiegsScreenNichtGefunden, FehlerhafteEingabe, EingabeNichtGesendet, NeueEingabefelder, AbbruchScreenErreicht, EingabeZuLange }

    public enum PosAnfrageTyp { Antrag, AntragNES, AntragEQuot, VorabAnfrage, VorabAnfrageEQuot }
}
