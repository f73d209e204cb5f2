using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Sach
{
  /// <summary>
  /// Residential building product.
  /// </summary>
  public interface IBiPROZugriffWohngebäude : IBiPROZugriffSach, IBiPROZugriffSUHProdukt, IBiPROZugriffProdukt, IBiPROZugriffProduktbaustein
  {
  }
}
