namespace OBRENIX.Businesslogik.BiPROZugriffInterfaces.Allgemein
{
  /// <summary>
  /// Diese Schnittstelle bedient das Datenobjekt Vorversicherung.
  /// </summary>
  public interface IBiPROZugriffVorversicherung
  {
    /// <summary>
    /// Diese Eigenschaft liefert das Vorhandensein/Nicht Vorhandensein vom Vorversicherer gekündigten Umstand.
    /// </summary>
    bool WurdeVomVersichererWegenMahnungOderSchadenGekündigt { get; }
  }
}
