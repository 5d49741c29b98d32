// Written from its callers (the first commit names it but does not hold it): a coding mask, the
// layout of the variables on a data carrier, split into the fixed part (written after the mask
// number) and the variable part. Bits are packed most significant first.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Ticketing
{
	[Serializable]
	public class CodingMask
	{
		/// <summary>
		/// Part of the data an item is written to: Chip and FixedData the fixed part, Binary and
		/// VariableData the variable part.
		/// </summary>
		public enum DataTargetOption
		{
			Chip,
			Binary,
			FixedData,
			VariableData,
		}

		private readonly List<CodingMaskItem> _codingMaskItems = new List<CodingMaskItem>();
		private readonly List<DataTargetOption> _targets = new List<DataTargetOption>();

		public CodingMask(string name, string description, int maskNumber, int maskNoBitLength)
		{
			Name = name;
			Description = description;
			MaskNumber = maskNumber;
			MaskNoBitLength = maskNoBitLength;
		}

		public string Name { get; private set; }

		public string Description { get; private set; }

		public int MaskNumber { get; private set; }

		/// <summary>
		/// Number of bits of the mask number in front of the fixed part.
		/// </summary>
		public int MaskNoBitLength { get; private set; }

		/// <summary>
		/// All items in the order they lie on the data carrier.
		/// </summary>
		public List<CodingMaskItem> CodingMaskItems
		{
			get { return _codingMaskItems; }
		}

		public void Add(CodingMaskItem codingMaskItem)
		{
			Add(codingMaskItem, DataTargetOption.Chip);
		}

		public void Add(CodingMaskItem codingMaskItem, DataTargetOption targetOption)
		{
			if (codingMaskItem == null)
				throw new ArgumentNullException("codingMaskItem");

			_codingMaskItems.Add(codingMaskItem);
			_targets.Add(targetOption);
		}

		/// <summary>
		/// The mask number followed by the items of the fixed part.
		/// </summary>
		public void EncodeFixData(out byte[] data, out int bitCount)
		{
			List<BitArray> parts = new List<BitArray>();
			parts.Add(CodingMaskEncoder.EncodeInteger(MaskNumber, MaskNoBitLength));
			parts.AddRange(EncodeItems(false));
			Pack(parts, out data, out bitCount);
		}

		/// <summary>
		/// The items of the variable part.
		/// </summary>
		public void EncodeVarData(out byte[] data, out int bitCount)
		{
			Pack(EncodeItems(true), out data, out bitCount);
		}

		private List<BitArray> EncodeItems(bool variablePart)
		{
			List<BitArray> parts = new List<BitArray>();
			for (int i = 0; i < _codingMaskItems.Count; i++)
			{
				bool variable = _targets[i] == DataTargetOption.Binary || _targets[i] == DataTargetOption.VariableData;
				if (variable == variablePart)
					parts.Add(_codingMaskItems[i].Encode());
			}
			return parts;
		}

		private static void Pack(List<BitArray> parts, out byte[] data, out int bitCount)
		{
			bitCount = 0;
			foreach (BitArray part in parts)
				bitCount += part.Length;

			data = new byte[(bitCount + 7) / 8];
			int position = 0;
			foreach (BitArray part in parts)
			{
				for (int i = 0; i < part.Length; i++, position++)
				{
					if (part[i])
						data[position >> 3] |= (byte)(0x80 >> (position & 7));
				}
			}
		}
	}
}
