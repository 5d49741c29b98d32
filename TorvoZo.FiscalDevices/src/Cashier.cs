/*
 * Immutable cashier record of name, id and shift id, compared by value across all three and
 * dumpable as labeled multi-line text.
 */
using System;
using System.Text;

namespace TorvoZo.FiscalDevices
{
	[Serializable]
	public class Cashier
	{
		private string _name;
		private string _id;
		private string _shiftId;

		/// <summary>
		/// Null reads as empty, so null and empty names compare equal; ShiftId keeps null.
		/// </summary>
		public string Name => _name ?? string.Empty;

		public string Id => _id ?? string.Empty;

		public string ShiftId => _shiftId;

		public Cashier(string name, string id, string shiftId)
		{
			_name = name;
			_id = id;
			_shiftId = shiftId;
		}

		public string ToExtendedString()
		{
			var builder = new StringBuilder(GetType().ToString());
			builder.AppendLine(":");
			builder.AppendFormat("Id='{0}'", Id);
			builder.AppendLine();
			builder.AppendFormat("Name='{0}'", Name);
			builder.AppendLine();
			builder.AppendFormat("ShiftId='{0}'", ShiftId);
			builder.AppendLine();
			return builder.ToString();
		}

		public static bool operator ==(Cashier cashier1, Cashier cashier2)
		{
			// Object casts keep these checks from recursing into this operator.
			if ((object)cashier1 == null && (object)cashier2 == null)
			{
				return true;
			}
			if ((object)cashier1 == null || (object)cashier2 == null)
			{
				return false;
			}
			return cashier1.Id == cashier2.Id && cashier1.Name == cashier2.Name && cashier1.ShiftId == cashier2.ShiftId;
		}

		public static bool operator !=(Cashier cashier1, Cashier cashier2)
		{
			return !(cashier1 == cashier2);
		}

		public override bool Equals(object obj)
		{
			var cash = obj as Cashier;
			// Here cash != null runs the overloaded operator, which is false only when cash is
			// null.
			return cash != null && this == cash;
		}

		public override int GetHashCode()
		{
            // Null ShiftId concatenates as empty, so objects equal under == share a hash.
            return (Id + Name + ShiftId).GetHashCode();
		}
	}
}
