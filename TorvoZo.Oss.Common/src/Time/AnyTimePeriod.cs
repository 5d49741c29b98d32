using System;

namespace TorvoZo.Oss.Common.Time
{
  /// <summary>
  /// A "match all" time period implementation
  /// </summary>
  [Serializable]
  public sealed class AnyTimePeriod : TimePeriod
  {
    /// <summary>
    /// The private constructor keeps Instance the only object of this type.
    /// </summary>
    AnyTimePeriod() : base("Any time", "Any time period")
    {
    }

    public static AnyTimePeriod Instance
    {
      get { return instance; }
    }

    static readonly AnyTimePeriod instance = new AnyTimePeriod();

    public override bool IsIncluding(DateTime dateTime)
    {
      return true;
    }

    /// <summary>
    /// maybe very ugly, but for maintenance purposes this is more convenient: 
    /// should match any datetime submitted, but must accept a parameter!
    /// </summary>
    /// <param name="dateTime"></param>
    /// <param name="dayOffset"></param>
    /// <returns></returns>
    public override bool IsIncluding(DateTime dateTime, TimeSpan dayOffset)
    {
      return true;
    }

    public override String ToString()
    {
      return "any time period";
    }

    /// <summary>
    /// obviously this type is immutable
    /// </summary>
    /// <returns></returns>
    public override object Clone()
    {
      return this;
    }   
  }
}
