namespace SYRIVO.Meltenex.Global.Caching.BasisCache
{
  /// <summary>
  /// Standard comes first and so is the default value of any unset strategy field.
  /// </summary>
  public enum CachingStrategies
  {
    /// <summary>
    /// In case no value is given for a strategy property this value is applied.
    /// </summary>
    Standard,

    /// <summary>
    /// Input cache should be implemented in a way that the amount of data given as an input can be
    /// bigger than the biggest block.
    /// </summary>
    BigInput,

    /// <summary>
    /// Output cache should be implemented in a way that the amount of data returned as an output can be
    /// bigger than the biggest block.
    /// </summary>
    BigOutput,

    /// <summary>
    /// A short duration after being stored. The cached data needs not to be persistent over
    /// several calls.
    /// </summary>
    Volatile,

    /// <summary>
    /// With this strategy, the cached data has to be persistent over several calls.
    /// </summary>
    LongLasting,

    /// <summary>
    /// Least frequently used: requested by the DOPE client for its local cache.
    /// </summary>
    LFU
  }
}
