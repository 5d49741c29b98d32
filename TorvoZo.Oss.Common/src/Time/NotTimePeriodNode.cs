// Written from its callers (the first commit names it but does not hold it), after
// AndTimePeriodNode: a time period that holds when another one does not.
using System;

namespace TorvoZo.Oss.Common.Time
{
  [Serializable]
  public class NotTimePeriodNode : TimePeriod
  {
    TimePeriod timePeriodNode;

    public TimePeriod TimePeriodNode
    {
      get { return timePeriodNode; }
    }

    public NotTimePeriodNode(TimePeriod timePeriodNode)
    {
      this.timePeriodNode = timePeriodNode;
    }

    public NotTimePeriodNode(NotTimePeriodNode obj) : base((TimePeriod)obj)
    {
      this.timePeriodNode = (TimePeriod)obj.timePeriodNode.Clone();
    }

    public override bool IsIncluding(DateTime dateTime)
    {
      return !timePeriodNode.IsIncluding(dateTime);
    }

    public override bool IsIncluding(DateTime dateTime, TimeSpan dayOffset)
    {
      return !timePeriodNode.IsIncluding(dateTime, dayOffset);
    }

    public override object Clone()
    {
      return new NotTimePeriodNode(this);
    }

    public override String ToString()
    {
      return "(NOT " + timePeriodNode + ")";
    }
  }
}
