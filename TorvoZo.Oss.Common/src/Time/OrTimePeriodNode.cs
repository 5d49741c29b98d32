// Written from its callers (the first commit names it but does not hold it), after
// AndTimePeriodNode: a time period that holds when either of two periods does.
using System;
using System.Text;

namespace TorvoZo.Oss.Common.Time
{
  [Serializable]
  public class OrTimePeriodNode : TimePeriod
  {
    /// <summary>
    /// The two operands. They are never checked for null, and IsIncluding and Clone dereference
    /// them.
    /// </summary>
    TimePeriod timePeriodNode1;
    TimePeriod timePeriodNode2;

    public TimePeriod TimePeriodNode1
    {
      get { return timePeriodNode1; }
    }

    public TimePeriod TimePeriodNode2
    {
      get { return timePeriodNode2; }
    }

    public OrTimePeriodNode(TimePeriod timePeriodNode1, TimePeriod timePeriodNode2)
    {
      this.timePeriodNode1 = timePeriodNode1;
      this.timePeriodNode2 = timePeriodNode2;
    }

    public OrTimePeriodNode(OrTimePeriodNode obj) : base((TimePeriod)obj)
    {
      // Deep copy: each operand is cloned, so the new node shares no subtree with obj.
      this.timePeriodNode1 = (TimePeriod)obj.timePeriodNode1.Clone();
      this.timePeriodNode2 = (TimePeriod)obj.timePeriodNode2.Clone();
    }

    public override bool IsIncluding(DateTime dateTime)
    {
      // `||` short-circuits, so the second operand is asked only when the first returns false.
      return timePeriodNode1.IsIncluding(dateTime) || timePeriodNode2.IsIncluding(dateTime);
    }

    public override bool IsIncluding(DateTime dateTime, TimeSpan dayOffset)
    {
      // Both operands get the same dayOffset.
      return timePeriodNode1.IsIncluding(dateTime, dayOffset) || timePeriodNode2.IsIncluding(dateTime, dayOffset);
    }

    public override object Clone()
    {
      return new OrTimePeriodNode(this);
    }

    public override String ToString()
    {
      StringBuilder s = new StringBuilder();
      // Parentheses keep nested nodes readable, for example "((A OR B) OR C)".
      s.Append("(");
      s.Append(timePeriodNode1);
      s.Append(" OR ");
      s.Append(timePeriodNode2);
      s.Append(")");
      return s.ToString();
    }
  }
}
