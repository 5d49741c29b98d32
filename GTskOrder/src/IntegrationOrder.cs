/*
 * Extends GOrder with a typed list of IntegrationOrderItem objects, which the constructor creates
 * empty.
 */
using GBasic;
using GDta;

namespace GTskOrder
{
	public class IntegrationOrder : GOrder
	{
		//
		// Déclaration                                                             /
		//
		public GGenericCollection<IntegrationOrderItem> OrderItems;
		
		public IntegrationOrder() : base()
		{
			OrderItems = new GGenericCollection<IntegrationOrderItem>();
		}
	}
}
