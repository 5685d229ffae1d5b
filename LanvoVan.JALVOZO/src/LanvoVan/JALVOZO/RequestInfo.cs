namespace LanvoVan.JALVOZO
{
  /// <summary>
  /// The instrument attributes specified when creating a new instrument.
  /// </summary>
  public struct RequestInfo
  {
    /// <summary>
    /// Whether to search by instrument name.
    /// </summary>
    public bool IsByName { get; internal set; }

    /// <summary>
    /// The instrument name or series key that was requested.
    /// </summary>
    public string InstrumentNameOrSeriesKey { get; internal set; }

    /// <summary>
    /// The instrument key that was requested.
    /// </summary>
    public InstrumentKey InstrumentKey
    {
      get { return _InstrumentKey; }
      // Setting the instrument key also resets ProductKey to match it; assigning ProductKey
      // afterwards can make the two disagree.
      internal set
      {
        _InstrumentKey = value;
        ProductKey = _InstrumentKey.ProductKey;
      }
    }

    /// <summary>
    /// The product key that was requested.
    /// </summary>
    public ProductKey ProductKey { get; internal set; }

    private InstrumentKey _InstrumentKey;
  }
}
