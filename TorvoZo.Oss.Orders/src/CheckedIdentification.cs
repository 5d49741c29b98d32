/*
 * Pairs an identification, which must not be null, with an optional check id.
 */
using System;

using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class CheckedIdentification
	{
		public Guid? CheckId
		{
			get;
			private set;
		}
		public Identification Identification
		{
			get;
			private set;
		}

		public CheckedIdentification(Guid ? checkId, Identification identification)
		{
			if (identification == null)
			{
				throw new ArgumentNullException("identification");
			}

			CheckId = checkId;
			Identification = identification;
		}

		/// <summary>
		/// Private, so outside code must use the public constructor, which rejects a null
		/// identification.
		/// </summary>
		private CheckedIdentification()
		{ }
	}
}
