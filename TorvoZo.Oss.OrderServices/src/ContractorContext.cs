/*
 * Keeps a contractor fixed at construction, plus a catalog and a conversion report that can be set
 * later. The public constructor rejects a null contractor, so contexts built through it always
 * carry one.
 */
using System;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.InventoryServices;

namespace TorvoZo.Oss.OrderServices.Proxy
{
	public class ContractorContext
	{
		private Contractor _contractor;
		public Contractor Contractor
		{
			get { return _contractor; }
		}

		private Catalog _catalog;
		public Catalog Catalog	
		{
			get { return _catalog; }
			set{ _catalog = value; }
		}

		private ConversionReport _conversionReport;
		public ConversionReport ConversionReport
		{
			get{return _conversionReport;}
			set {_conversionReport = value;}
		}

		public ContractorContext(Contractor contractor)
		{
			if (contractor == null)
			{
				// A null contractor raises ArgumentOutOfRangeException rather than
				// ArgumentNullException.
				throw new ArgumentOutOfRangeException("contractor");
			}
			_contractor = contractor;
		}

		private ContractorContext()
		{
		}
	}
}
