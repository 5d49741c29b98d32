namespace TorvoZo.OposCashDesk
{
  /// <summary>
  /// Class holding constants to retrieve entity attributes in the POS bit settup.
  /// </summary>
  /// <remarks>
  /// In this file there are only OPOS specific entity attributes.
  /// </remarks>
  internal class AttributeKeys
  {
    /// <summary>
    /// The sort order attribute.
    /// </summary>
    public static string ATTRIBUTE_SORTORDER
    {
      // Returned literals are the attribute names looked up in the settings; their spelling and
      // case must match.
      get { return "SORTORDER"; }
    }

    /// <summary>
    /// The valid pool name attribute.
    /// </summary>
    public static string ATTRIBUTE_POOLNAME
    {
      // Mixed case here, unlike SORTORDER, so lookups must not normalise case.
      get { return "ValidPoolName"; }
    }
  }
}
