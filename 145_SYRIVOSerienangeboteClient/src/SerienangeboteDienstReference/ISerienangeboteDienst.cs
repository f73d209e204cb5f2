using System.ServiceModel;

namespace SYRIVO.Serienangebote.Client.Net40.SerienangeboteDienstReference
{
    /// <summary>
    /// Vertrag des Serienangebote-Dienstes: er nimmt einen Auftrag entgegen; die Angebote berechnet er
    /// danach und liefert sie per E-Mail aus.
    /// </summary>
    [ServiceContract(Name = "ISerienangeboteDienst", Namespace = SerienangeboteAnfrage.VertragsNamensraum)]
    public interface ISerienangeboteDienst
    {
        [OperationContract]
        void SendeAnfrage(SerienangeboteAnfrage anfrage);
    }
}
