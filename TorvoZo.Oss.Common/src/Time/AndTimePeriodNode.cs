/*
 * Combines two time periods into one that includes a moment only when both include it. Nodes can
 * be nested to form larger AND expressions.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Common.Time
{
  /// <summary>
  /// for boolean two node expressions
  /// </summary>
  [Serializable]
  public class AndTimePeriodNode : TimePeriod
  {
    /// <summary>
    /// Both children are set only by the constructors and exposed read-only.
    /// </summary>
    TimePeriod timePeriodNode1;
    TimePeriod timePeriodNode2;


    #region public properties
    public TimePeriod TimePeriodNode1
    {
      get { return timePeriodNode1; }
    }

    public TimePeriod TimePeriodNode2
    {
      get { return timePeriodNode2; }
    }
    #endregion

    #region ctors

    /// <summary>
    /// create a new instance of <see cref="AndTimePeriodNode"/> with two specified time periods.
    /// </summary>
    /// <param name="timePeriodNode1"></param>
    /// <param name="timePeriodNode2"></param>
    public AndTimePeriodNode(TimePeriod timePeriodNode1, TimePeriod timePeriodNode2)
    {
      this.timePeriodNode1 = timePeriodNode1;
      this.timePeriodNode2 = timePeriodNode2;
    }

    /// <summary>
    /// copy ctor
    /// </summary>
    /// <param name="obj"></param>
    public AndTimePeriodNode(AndTimePeriodNode obj) : base ((TimePeriod)obj)
    {
      // Makes a deep copy: each child is cloned through its own Clone, so a child whose Clone
      // returns itself, such as AnyTimePeriod, stays shared.
      this.timePeriodNode1 = (TimePeriod)obj.timePeriodNode1.Clone();
      this.timePeriodNode2 = (TimePeriod)obj.timePeriodNode2.Clone();
    } 
    #endregion

    public override bool IsIncluding(DateTime dateTime)
    {
      // && short-circuits: the second node is checked only when the first includes the moment.
      return timePeriodNode1.IsIncluding(dateTime) && timePeriodNode2.IsIncluding(dateTime);
    }

    public override bool IsIncluding(DateTime dateTime, TimeSpan dayOffset)
    {
      return timePeriodNode1.IsIncluding(dateTime, dayOffset) && timePeriodNode2.IsIncluding(dateTime, dayOffset);
    }
    
    public override object Clone()
    {
      return new AndTimePeriodNode(this);
    }

    public override String ToString()
    {
      // Any exception from a child's ToString is swallowed and the base text is used instead. A
      // node built by the two-period constructor has no name or description, so that text is the
      // type name.
      try
      {
        StringBuilder s = new StringBuilder();
        s.Append("(");
        s.Append(timePeriodNode1.ToString());
        s.Append(" AND ");
        s.Append(timePeriodNode2.ToString());
        s.Append(")");

        return s.ToString();
      }
      catch
      {
        
      }

      return base.ToString();
    }
  }
}
