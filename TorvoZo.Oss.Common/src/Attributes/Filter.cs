// Written from its callers (the first commit names it but does not hold it): a set of attribute
// values (e.g. consumer and price category) that prices and print settings apply to.
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Attributes
{
	/// <summary>
	/// Matches the attribute sets that hold, for each of its parts, an attribute of the same
	/// (base) attribute type with the same value.
	/// </summary>
	[Serializable]
	public class Filter
	{
		private readonly List<AttributeInstance> _parts;

		private Filter(List<AttributeInstance> parts)
		{
			_parts = parts;
		}

		/// <summary>
		/// A filter of the given attributes; unassigned ones are left out. No parts match every
		/// attribute set.
		/// </summary>
		public static Filter CreateFilter(IEnumerable<AttributeInstance> parts)
		{
			List<AttributeInstance> list = new List<AttributeInstance>();
			if (parts != null)
			{
				foreach (AttributeInstance part in parts)
				{
					if (part != null && !part.IsUnassigned)
						list.Add(part);
				}
			}
			return new Filter(list);
		}

		/// <summary>
		/// Number of parts: a filter of more parts is the more specific one.
		/// </summary>
		public int Parts
		{
			get { return _parts.Count; }
		}

		public bool Matches(IEnumerable<AttributeInstance> attributes)
		{
			foreach (AttributeInstance part in _parts)
			{
				bool found = false;
				if (attributes != null)
				{
					foreach (AttributeInstance attribute in attributes)
					{
						if (attribute != null && !attribute.IsUnassigned &&
							part.AttributeType.HasSameBaseType(attribute.AttributeType) &&
							part.Value.CompareTo(attribute.Value) == 0)
						{
							found = true;
							break;
						}
					}
				}
				if (!found)
					return false;
			}
			return true;
		}

		public override string ToString()
		{
			List<string> texts = new List<string>();
			foreach (AttributeInstance part in _parts)
				texts.Add(part.ToString());
			return "Filter [" + string.Join(";", texts.ToArray()) + "]";
		}
	}
}
