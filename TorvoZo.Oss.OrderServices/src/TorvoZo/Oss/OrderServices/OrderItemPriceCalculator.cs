/*
 * Computes order-item unit prices against a set of catalog contexts keyed by catalog ID.
 * GetUnitPrice resolves the currency from the catalog's contractor and hands off to
 * GetUnitPriceForCurrency. That method checks the product, parent and package, merges the consumer
 * and price categories into the attributes, then prices from the local catalog, the inventory
 * service, or both, as the Usage mode decides. Local pricing of ticket products with a multi-day
 * validity category prices each day and combines the day prices with a calculation rule. Catalog
 * contexts must be registered with AddCatalogContext first, because every lookup searches only
 * that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using TorvoZo.Common.Financial;
using TorvoZo.Oss;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices.Proxy;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Common.Trace;
using Trace = TorvoZo.Common.Trace.Trace;
using Product = TorvoZo.Oss.Inventory.Product;
using Category = TorvoZo.Oss.Inventory.Category;
using Contractor = TorvoZo.Oss.Inventory.Contractor;
using Currency = TorvoZo.Common.Financial.Currency;
using Money = TorvoZo.Common.Financial.Money;
using AttributeType = TorvoZo.Oss.Common.Attributes.AttributeType;
using Price = TorvoZo.Oss.Common.Price;
using TicketProduct = TorvoZo.Oss.Inventory.TicketProduct;
using ValidityCategory = TorvoZo.Oss.Inventory.ValidityCategory;

namespace TorvoZo.Oss.OrderServices
{
	public class OrderItemPriceCalculator : IOrderItemPriceCalculator
	{
		/// <summary>
		/// Chooses the price source (default ServerPriceCalculationOnly). LocalFirst falls back to
		/// the server when local pricing yields Price.Zero. ServerFirst falls back to the catalog
		/// when the service throws. ServerOnly falls back only on a WebException with
		/// SupportOffline set. LocalOnly never calls the service.
		/// </summary>
		public enum Usage
		{
			LocalPriceCalculationFirst,
			LocalPriceCalculationOnly,
			ServerPriceCalculationFirst,
			ServerPriceCalculationOnly,
		}

		#region Member Variables

		/// <summary>
		/// Lookups without an explicit catalog ID take the first context in enumeration order whose
		/// catalog holds the product.
		/// </summary>
		private IDictionary<Guid, CatalogContext> _catalogDictionary;
		private Usage _usage = Usage.ServerPriceCalculationOnly;
		private TorvozoInventoryServiceInterfaceClient _inventoryService;
		private string _languageCode;
		/// <summary>
		/// When true, a WebException from the inventory service marks the price as manual and lets
		/// pricing fall back to the local catalog, whatever the server mode.
		/// </summary>
		public bool SupportOffline { get; set; }

		#endregion

		public OrderItemPriceCalculator(string languageCode, TorvozoInventoryServiceInterfaceClient inventoryService, bool supportOffline)
		{
			_catalogDictionary = new Dictionary<Guid, CatalogContext>();
			_inventoryService = inventoryService;
			_languageCode = languageCode;
			SupportOffline = supportOffline;
		}

		/// <summary>
		/// Copies language, service client and offline flag and builds a new dictionary over the
		/// same CatalogContext references. Adding or removing entries on one calculator leaves the
		/// other alone, but the context objects themselves are shared. Only the usage mode differs.
		/// </summary>
		public OrderItemPriceCalculator(OrderItemPriceCalculator orderItemPriceCalculator, Usage usage)
		{
			_languageCode = orderItemPriceCalculator._languageCode;
			_inventoryService = orderItemPriceCalculator._inventoryService;
			_usage = usage;
			SupportOffline = orderItemPriceCalculator.SupportOffline;
			_catalogDictionary = new Dictionary<Guid, CatalogContext>();
			foreach (Guid catalogId in orderItemPriceCalculator._catalogDictionary.Keys)
			{
				this._catalogDictionary.Add(catalogId, orderItemPriceCalculator._catalogDictionary[catalogId]);
			}
		}

		/// <summary>
		/// Adding an ID that already exists replaces its context instead of throwing; a null
		/// context is rejected.
		/// </summary>
		public void AddCatalogContext(Guid catalogId, CatalogContext catalog)
		{
			if (catalog == null)
			{
				throw new ArgumentNullException("catalog");
			}

			if (_catalogDictionary.ContainsKey(catalogId))
			{
				_catalogDictionary[catalogId] = catalog;
			}
			else
			{
				_catalogDictionary.Add(catalogId, catalog);
			}
		}

		public void RemoveCatalogContext(Guid catalogId)
		{
			if (_catalogDictionary.ContainsKey(catalogId))
				_catalogDictionary.Remove(catalogId);
		}

		/// <summary>
		/// With a catalog ID this returns that ID's context, or null if it isn't registered,
		/// without checking that the catalog holds the product. Without an ID it returns the first
		/// context whose catalog has the product, or null.
		/// </summary>
		protected CatalogContext GetCatalogContextForProduct(Guid productId, Guid? catalogId)
		{
			CatalogContext catalog = null;
			if (catalogId.HasValue)
			{
				_catalogDictionary.TryGetValue(catalogId.Value, out catalog);
			}
			else
			{
				foreach (CatalogContext p in _catalogDictionary.Values)
				{
					if (p.Catalog.GetProduct(productId) != null)
					{
						catalog = p;
						break;
					}
				}
			}
			return catalog;
		}

		/// <summary>
		/// Returns the product from the first catalog that has it, or null. Used as the fallback
		/// when a parent or package product isn't in the item's own catalog.
		/// </summary>
		protected Product GetProduct(Guid productId)
		{
			Product product = null;
			foreach (CatalogContext context in _catalogDictionary.Values)
			{
				product = context.Catalog.GetProduct(productId);
				if(product != null)
				break;
			}
			return product;
		}

		#region IOrderItemPriceCalculator Members

		/// <summary>
		/// Returns the unit price, discount, rule details and source flags for one item in the
		/// given currency. Missing catalogs throw InvalidOperationException; an unknown product,
		/// parent or package throws ArgumentOutOfRangeException. A failed server calculation
		/// surfaces as NoValidPriceFoundException unless a catalog fallback is allowed and
		/// succeeds.
		/// </summary>
		public virtual UnitPriceCalculation GetUnitPriceForCurrency(
			Guid productId,
			DateTime dateTime,
			DateTime validityStart,
			Quantity quantity,
			Quantity valueQuantity,
			Guid parentProductId,
			Guid packageProductId,
			Category consumerCategory,
			Category priceCategory,
			ObjectAttributesCollection attributes,
			bool depotTicket,
			Guid contactId,
			bool netPrices,
			Currency currency,
			CountryCode? countryCode,
			Guid? catalogId = null)
		{
			bool isCalculatedOffline = false;
			bool priceIsManual = false;

			AttributeInstance defaultGraduationAttribute = null;

			CatalogContext catalogcontext = GetCatalogContextForProduct(productId, catalogId);
			if (catalogcontext == null)
			{
				throw new InvalidOperationException("No catalog context found for product ID: {" + productId.ToString() + "}");
			}
			else if (catalogcontext.Catalog == null)
			{
				throw new InvalidOperationException("No catalog found for product ID: {" + productId.ToString() + "}");
			}

			Product product = catalogcontext.Catalog.GetProduct(productId);

			if (product == null)
			{
				throw new ArgumentOutOfRangeException("productId");
			}

			Product parentProduct = null;
			// Guid.Empty means no parent. A non-empty ID must resolve, either in this catalog or
			// in any registered one.
			if (parentProductId != Guid.Empty)
			{
				parentProduct = catalogcontext.Catalog.GetProduct(parentProductId);
				if (parentProduct == null)
				{
					parentProduct = GetProduct(parentProductId);
				}
				if (parentProduct == null)
					throw new ArgumentOutOfRangeException("parentProductId");
			}

			Product package = null;
			if (packageProductId != Guid.Empty)
			{
				package = catalogcontext.Catalog.GetProduct(packageProductId);
				if (package == null)
				{
					package = GetProduct(packageProductId);
				}
				if (package == null)
					throw new ArgumentOutOfRangeException("packageProductId");
			}

			// A separate collection is built so that adding the category attributes leaves the
			// caller's attributes untouched. The server call below still receives the original
			// attributes and gets the categories as separate arguments.
			ObjectAttributesCollection attributesAndCategories = new ObjectAttributesCollection();
			foreach (AttributeInstance instance in attributes)
			{
				attributesAndCategories.Add(instance);
			}
			if (consumerCategory != null)
			{
				attributesAndCategories.Add(consumerCategory.AttributeInstance);
			}
			if (priceCategory != null)
			{
				attributesAndCategories.Add(priceCategory.AttributeInstance);
			}

			Price price = Price.Zero;
			decimal discount = 0;
			Price? basePrice = null;
			Guid? priceRuleId = null;
			string priceRuleDescription = null;
			string priceRuleName = null;

			// A null currency returns a zero price flagged as calculated offline, before any
			// pricing is attempted.
			if (currency == null)
			{
				return new UnitPriceCalculation(price, discount, true, false, netPrices);
			}

			// Zero quantity returns an explicit zero price in the requested currency rather than
			// Price.Zero, so the server step is never reached.
			if (quantity.Number == 0) // No Price in Package Count
			{
				return new UnitPriceCalculation(new Price(new Money(0, currency), new Money(0, currency), null, false), discount, true, false, netPrices);
			}

			// Calculation local
			bool calculateLocal = false;
			if (_usage == Usage.LocalPriceCalculationFirst || _usage == Usage.LocalPriceCalculationOnly)
			{
				calculateLocal = true;
			}
			if (calculateLocal)
			{
				try
				{
					// A product with a dynamic price for these categories is sent to the server
					// unless the mode is LocalOnly. If HasDynamicPrice throws, the local attempt
					// still runs.
					if (product.HasDynamicPrice(consumerCategory, priceCategory) && _usage != Usage.LocalPriceCalculationOnly)
					{
						calculateLocal = false;
					}
				}
				catch { }
			}
			
			if (calculateLocal)
			{
				try
				{
					// Normal calculation from catalog
					int? timeGraduationNumber = null;
					// The timeGraduationNumber out value feeds the ZEITSTAFFELNR attribute built
					// next. Any failure in this block is swallowed and leaves price at Price.Zero,
					// which lets the server step take over.
					Money unitPrice = this.CalculatePriceFromCatalog(product, catalogcontext.Contractor, currency, validityStart, quantity, valueQuantity, attributesAndCategories, parentProduct, package, consumerCategory, priceCategory, catalogId, out timeGraduationNumber);
					defaultGraduationAttribute = CreateAttributeForTimeGraduationNumber(attributesAndCategories,
									GetAttributeTypeForTimeGraduationNumber(catalogcontext.Catalog.AttributeTypes), timeGraduationNumber);
					if (netPrices)
						price = TaxCalculator.GetPriceFromNetAmountForNetPrices(unitPrice, product.TaxModel, dateTime, countryCode);
					else
						price = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(unitPrice, product.TaxModel, dateTime, countryCode);
					isCalculatedOffline = true;
				}
				catch
				{
				}
			}

			// The server is asked only while price still equals Price.Zero, that is, when local
			// pricing was skipped, failed or came out zero. It is not asked in LocalOnly mode or
			// for Package products; those keep the zero price.
			if (price == Price.Zero && _usage != Usage.LocalPriceCalculationOnly
			&& !(product is Package))
			{
				// Remote calculation
				try
				{
					List<AttributeType> attributeTypeList = new List<AttributeType>();
					foreach (AttributeType attrType in catalogcontext.Catalog.AttributeTypes)
					{
						attributeTypeList.Add(attrType);
					}
					// Passes null when the caller supplied no attributes. It also passes the
					// contractor's supported currencies and the catalog's attribute types, copied
					// into a list.
					PriceCalculation priceCalculation =
						TorvoZo.Oss.InventoryServices.Inventory.CalculatePrice(
						product,
						currency,
						attributes.Count > 0? attributes: null,
						quantity,
						valueQuantity,
						consumerCategory,
						priceCategory,
						parentProduct,
						package,
						depotTicket,
						dateTime,
						validityStart,
						_languageCode,
						catalogcontext.Contractor.SupportedCurrencies,
						contactId,
						_inventoryService,
						attributeTypeList,
						countryCode);

					price = priceCalculation.UnitPrice;
					discount = priceCalculation.Discount;
					priceRuleId = priceCalculation.RuleId;
					priceRuleName = priceCalculation.RuleName;
					priceRuleDescription = priceCalculation.RuleDescription;
					// A zero base price from the service leaves BaseUnitPrice unset on the result.
					if (priceCalculation.BaseUnitPrice != Price.Zero)
					{
						basePrice = priceCalculation.BaseUnitPrice;
					}
					defaultGraduationAttribute = priceCalculation.GraduationAttribute;
					isCalculatedOffline = false;
				}
				catch (Exception ex)
				{
					// Only a WebException with SupportOffline set counts as a manual price. Any
					// other exception keeps priceIsManual false.
					if (ex is System.Net.WebException)
					{
						if (SupportOffline)
						{
							priceIsManual = true;
						}
					}

					// The catalog fallback runs for ServerFirst or a manual (offline) price; if it
					// fails too, the second exception is wrapped. In every other case, including
					// LocalFirst after a zero local price, the service error is traced and
					// rethrown as NoValidPriceFoundException.
					if (_usage == Usage.ServerPriceCalculationFirst || priceIsManual)
					{
						try
						{
							int? timeGraduationNumber = null;
							Money unitPrice = this.CalculatePriceFromCatalog(product, catalogcontext.Contractor, currency, validityStart, quantity, valueQuantity, attributesAndCategories, parentProduct, package, consumerCategory, priceCategory, catalogId, out timeGraduationNumber);
							defaultGraduationAttribute = CreateAttributeForTimeGraduationNumber(attributesAndCategories,
											GetAttributeTypeForTimeGraduationNumber(catalogcontext.Catalog.AttributeTypes), timeGraduationNumber);
							if (netPrices)
								price = TaxCalculator.GetPriceFromNetAmountForNetPrices(unitPrice, product.TaxModel, dateTime, countryCode);
							else
								price = TaxCalculator.GetPriceFromGrossAmountForGrossPrices(unitPrice, product.TaxModel, dateTime, countryCode);
							isCalculatedOffline = true;
						}
						catch (Exception ex2)
						{
							throw new NoValidPriceFoundException(product.Name, ex2);
						}
					}
					else
					{
						Trace.WriteException("OrderItemPriceCalculator.GetUnitPriceForCurrency(): Error while calculating price for product '" + product.Name + "'", ex, TraceArea.Order, TraceArea.OSS);
						throw new NoValidPriceFoundException(product.Name, ex);
					}
				}
			}

			// isCalculatedOffline is true only when the price that ended up in use came from the
			// local catalog.
			UnitPriceCalculation result = new UnitPriceCalculation(
							price,
							discount,
							isCalculatedOffline,
							priceIsManual,
							netPrices,
							defaultGraduationAttribute);

			if (basePrice != null) { result.BaseUnitPrice = basePrice.Value; }
			result.RuleId = priceRuleId;
			result.RuleName = priceRuleName;
			result.RuleDescription = priceRuleDescription;

			// Traces only when the service applied a price rule; local pricing never sets a rule
			// ID.
			if (priceRuleId != null) { Trace.Write("OrderItemPriceCalculator: Dynamic Price calculated: " + priceRuleId + " - " + priceRuleName + " - " + priceRuleDescription, TraceLevel.Info, TraceArea.Order, TraceArea.OSS); }

			return result;
		}

		/// <summary>
		/// Finds the first attribute type whose tag is "PosInt". With none,
		/// CreateAttributeForTimeGraduationNumber returns null, so no graduation attribute is
		/// reported.
		/// </summary>
		private AttributeType GetAttributeTypeForTimeGraduationNumber(IList<AttributeType> attributeTypes)
		{
			if (attributeTypes == null) { throw new ArgumentNullException("attributeTypes"); }

			return attributeTypes.FirstOrDefault(a => a.Tag != null && a.Tag.Equals("PosInt"));
		}

		/// <summary>
		/// Builds an attribute named and keyed "ZEITSTAFFELNR" carrying the time graduation number.
		/// It does so only when a suitable type exists, a number was produced, and the input
		/// attributes contain one keyed "ZEITSTAFFEL"; otherwise it returns null.
		/// </summary>
		private AttributeInstance CreateAttributeForTimeGraduationNumber(ObjectAttributesCollection attributes,
			AttributeType attributeTypeForTimeGraduationNumber, int? timeGraduationNumber)
		{
			if (attributes == null) { throw new ArgumentNullException("attributes"); }
			if (attributeTypeForTimeGraduationNumber == null) { return null; }
			if (!timeGraduationNumber.HasValue) { return null; }
			if (attributes.FirstOrDefault(a => a.Key != null && a.Key.Equals("ZEITSTAFFEL")) == null)
			{ return null; }

			AttributeInstance attributeGraduationNumber = attributeTypeForTimeGraduationNumber.CreateAttribute(timeGraduationNumber.Value);
			attributeGraduationNumber.Name = "ZEITSTAFFELNR";
			attributeGraduationNumber.Key = attributeGraduationNumber.Name;

			return attributeGraduationNumber;
		}

		/// <summary>
		/// Uses the contractor's default currency unless a foreign currency index is given, then
		/// delegates. The context lookup here is repeated inside GetUnitPriceForCurrency with the
		/// same IDs.
		/// </summary>
		public virtual UnitPriceCalculation GetUnitPrice(
			Guid productId,
			DateTime dateTime,
			DateTime validityStart,
			Quantity quantity,
			Quantity valueQuantity,
			Guid parentProductId,
			Guid packageProductId,
			Category consumerCategory,
			Category priceCategory,
			ObjectAttributesCollection attributes,
			bool depotTicket,
			Guid contactId,
			bool netPrices,
			ulong? foreignCurrencyIndex,
			CountryCode? countryCode,
			Guid? catalogId = null)
		{
			CatalogContext catalogcontext = GetCatalogContextForProduct(productId, catalogId);
			if (catalogcontext == null)
			{
				throw new InvalidOperationException("No catalog context found for product ID: {" + productId.ToString() + "}");
			}
			else if (catalogcontext.Catalog == null)
			{
				throw new InvalidOperationException("No catalog found for product ID: {" + productId.ToString() + "}");
			}

			Currency currency = catalogcontext.Contractor.DefaultCurrency;
			if (foreignCurrencyIndex.HasValue)
			{ currency = catalogcontext.Contractor.GetCurrency(foreignCurrencyIndex.Value); }

			return GetUnitPriceForCurrency(productId,
				dateTime,
				validityStart,
				quantity,
				valueQuantity,
				parentProductId,
				packageProductId,
				consumerCategory,
				priceCategory,
				attributes,
				depotTicket,
				contactId,
				netPrices,
				currency,
				countryCode,
				catalogId);
		}

		public bool DynamicPricing
		{
			get { return false; }
		}

		#endregion

		/// <summary>
		/// Gets the catalog price at validityStart. For a TicketProduct whose ValidityCategory
		/// spans more than one day, it prices every covered day and, if the day prices differ,
		/// combines them with the product's or contractor's calculation rule. Any exception returns
		/// Money.Zero with a null graduation number, which the callers treat as no local price.
		/// </summary>
		private Money CalculatePriceFromCatalog(Product product, Contractor contractor, Currency currency, DateTime validityStart, Quantity quantity, Quantity valueQuantity,
			ObjectAttributesCollection attributesAndCategories, Product parentProduct, Product parentPackage, Category consumerCategory, Category priceCategory, Guid? catalogId, out int? timeGraduatioNumber)
		{
			Money unitPrice;
			int countOfDays = 0;
			try
			{
				bool unitPricesChanged = false;
				#region Normal calculation from catalog

				unitPrice = product.GetUnitPrice(validityStart, currency, attributesAndCategories, quantity, valueQuantity, parentProduct, parentPackage, out timeGraduatioNumber);

				TicketProduct ticketProduct = product as TicketProduct;
				if (ticketProduct != null)
				{
					ValidityCategory validityCategory = ticketProduct.ValidityCategory as ValidityCategory;
					if (validityCategory != null)
					{
						#region Calculate price for ticket product with ValidityCategory

						/* logical behaviors of a ticket price: 
						 * 1) ValueQuantity: variable/multi-days-ticket (1 day), variable/multi-days-ticket (1 week), variable/multi-days-ticket (1 month)
						 * 2) ValueQuantity: point ticket, AdditionalTemporalValidity (1 Day), AdditionalTemporalValidity (1 week), AdditionalTemporalValidity (1 Month)
						 * 3) ValueQuantity: point ticket, AdditionalTemporalValidity (null), the amount gets the discount of the skiing day with the most skiing days
						 */
						if (validityCategory.ValueQuantity.QuantityUnit == QuantityUnit.DayQuantityUnit)
						{
							// A one-day quantity leaves countOfDays at 0, so single-day tickets
							// keep the start-day price.
							if (validityCategory.ValueQuantity.Number > 1)
							{
								countOfDays = (int)validityCategory.ValueQuantity.Number;
							}
						}
						if (validityCategory.ValueQuantity.QuantityUnit == QuantityUnit.WeekQuantityUnit)
						{
							if (validityCategory.ValueQuantity.Number > 0)
							{
								// Weeks become days, e.g. 2 weeks gives 14 days.
								countOfDays = (int)validityCategory.ValueQuantity.Number * 7;

							}
						}
						if (validityCategory.ValueQuantity.QuantityUnit == QuantityUnit.MonthQuantityUnit)
						{
							if (validityCategory.ValueQuantity.Number > 0)
							{
								// Counts calendar days in the month span. One month from the first
								// day of a 31-day month moves to the first of the next month, then
								// back one day, giving 30 + 1 = 31 days. AddMonths clamps to month
								// ends, so a start on the 31st before a 28-day month gives 27 + 1
								// = 28.
								countOfDays = (int)validityStart.AddMonths((int)validityCategory.ValueQuantity.Number).AddDays(-1).Subtract(validityStart).TotalDays + 1;
							}
						}
						// Point tickets take their span from AdditionalTemporalValidity when it's
						// non-zero, otherwise from the product's ZEITWERT attribute value. Errors
						// here are swallowed and leave countOfDays at 0.
						if (validityCategory.ValueQuantity.QuantityUnit == QuantityUnit.PointQuantityUnit)
						{
							try
							{
								#region AdditionalTemporalValidity

								if (validityCategory.AdditionalTemporalValidity != Quantity.Zero)
								{
									if (validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.DayQuantityUnit)
									{
										if (validityCategory.AdditionalTemporalValidity.Number > 1)
										{
											countOfDays = (int)validityCategory.AdditionalTemporalValidity.Number;
										}
									}
									if (validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.WeekQuantityUnit)
									{
										if (validityCategory.AdditionalTemporalValidity.Number > 0)
										{
											countOfDays = (int)validityCategory.AdditionalTemporalValidity.Number * 7;

										}
									}
									if (validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.MonthQuantityUnit)
									{
										if (validityCategory.AdditionalTemporalValidity.Number > 0)
										{
											countOfDays = (int)validityStart.AddMonths((int)validityCategory.AdditionalTemporalValidity.Number).AddDays(-1).Subtract(validityStart).TotalDays + 1;
										}
									}
								}

								#endregion

								#region Get no of days from product attribute "Zeitwert"
								else
								{
									AttributeInstance zeitwert = ((Product)ticketProduct).GetFirstAttribute("ZEITWERT", null, null);

									if (zeitwert != null)
									{
										countOfDays = (int)zeitwert.Value;
									}
								}
								#endregion
							}
							catch
							{
							}
						}

						Dictionary<DateTime, Money> unitPrices = new Dictionary<DateTime, Money>();
						// Keyed by date: a 3-day span holds validityStart and the two following
						// days, each priced separately at that date.
						if (countOfDays > 1)
						{
							unitPrices.Add(validityStart, unitPrice);

							for (int dayNumber = 1; dayNumber < countOfDays; dayNumber++)
							{
								DateTime validDate = validityStart.AddDays(dayNumber);
								try
								{
									// Each call overwrites timeGraduatioNumber, so the value
									// handed back is the last day's.
									Money newUnitPrice = product.GetUnitPrice(validDate, currency,
										attributesAndCategories, quantity, valueQuantity, parentProduct, parentPackage, out timeGraduatioNumber);
									unitPrices.Add(validDate, newUnitPrice);
									if (newUnitPrice != unitPrice)
									{ unitPricesChanged = true; }
								}
								catch
								{
									// If any single day can't be priced, the whole catalog price
									// becomes zero.
									return Money.Zero;
								}
							}

							// When every day has the same price, the start-day price is returned
							// and no rule is consulted.
							if (!unitPricesChanged) { return unitPrice; }

							// The product's rule for these categories wins; the contractor default
							// applies only when the product has none. With neither, the result is
							// zero.
							PriceCalculationCode? calculationCode = product.GetPriceCalculationRule(consumerCategory, priceCategory);
							if (calculationCode == null)
							{
								// no price calculation rule found for product -> check contractor
								calculationCode = contractor.DefaultPriceCalculationCode;
							}
							if (calculationCode == null) // no price calculation rule found for contractor
							{ return Money.Zero; }

							return GetUnitPriceByCalculationRule((PriceCalculationCode)calculationCode, unitPrices, product, catalogId);
						}

						#endregion
					}
				}

				#endregion
				return unitPrice;
			}
			catch
			{
				#region end of calcution

				if (product != null)
				{
					Trace.Write("OrderItemPriceCalculator: Couldn't calculate price from catalog for " + product.Name + " - " + product.Id.ToString(), TraceLevel.Warning, TraceArea.Order, TraceArea.OSS);
				}

				timeGraduatioNumber = null;
				return Money.Zero;
				#endregion
			}
		}

		#region Price Calculation

		/// <summary>
		/// Folds the day prices into first price, sum, highest, lowest and a count per distinct
		/// price, then picks by numeric rule code: 0 first day, 1 highest, 2 lowest, 3 most
		/// frequent, 4 rounded average. An unknown code, an empty dictionary or any exception gives
		/// Money.Zero.
		/// </summary>
		private Money GetUnitPriceByCalculationRule(PriceCalculationCode priceCalculationCode, Dictionary<DateTime, Money> unitPrices, Product product, Guid? catalogId)
		{
			#region Price Calculation by calculation rule

			try
			{
				if (unitPrices.Count < 1)
				{ return Money.Zero; }

				Money validFromPrice = Money.Zero;
				Money total = Money.Zero;
				Money higherPrice = Money.Zero;
				Money lowerPrice = Money.Zero;

				#region Calculate prices

				Dictionary<Money, int> amountOfPricesCount = new Dictionary<Money, int>();
				foreach (DateTime day in unitPrices.Keys)
				{
					Money dayPrice = unitPrices[day];
					// Money.Zero serves as the "unset" marker for these accumulators, so a
					// zero-priced day never becomes the first, highest or lowest price. Rules 0
					// and 4 return zero outright when any day is zero.
					if (validFromPrice == Money.Zero)
					{ validFromPrice = dayPrice; }

					if (total == Money.Zero)
					{ total = dayPrice; }
					else
					{ total += dayPrice; }

					if (higherPrice == Money.Zero)
					{ higherPrice = dayPrice; }
					else if (dayPrice > higherPrice)
					{ higherPrice = dayPrice; }

					if (lowerPrice == Money.Zero)
					{ lowerPrice = dayPrice; }
					else if (dayPrice < lowerPrice)
					{ lowerPrice = dayPrice; }

					if (amountOfPricesCount.ContainsKey(dayPrice))
					{
						amountOfPricesCount[dayPrice] = amountOfPricesCount[dayPrice] + 1;
					}
					else
					{
						amountOfPricesCount.Add(dayPrice, 1);
					}
				}

				#endregion

				#region Calculation by Validation from
				// Rule 0 returns the first non-zero day price met, e.g. day prices 30, 32, 32 give
				// 30.
				if ((ushort)priceCalculationCode == 0)
				{
					// Only if price = 0 -> price = 0
					bool priceContainZero = false;
					foreach (Money priceCheck in amountOfPricesCount.Keys)
					{
						if (priceCheck == Money.Zero)
						{
							priceContainZero = true;
							break;
						}
					}

					if (priceContainZero) { return Money.Zero; }

					// Calculate by "validity from"
					return validFromPrice;

				}
				#endregion
				#region Calculation by Average
				else if ((ushort)priceCalculationCode == 4)
				{
					// Only if price = 0 -> price = 0
					bool priceContainZero = false;
					foreach (Money priceCheck in amountOfPricesCount.Keys)
					{
						if (priceCheck == Money.Zero)
						{
							priceContainZero = true;
							break;
						}
					}

					if (priceContainZero) { return Money.Zero; }

					// Calculate by "Average"
					total = (total / unitPrices.Count);
					decimal currencyRoundPrecision = 0;

					CatalogContext contractorCtxt = GetCatalogContextForProduct(product.Id, catalogId);

					// The rounding precision comes from the contractor currency with the same ISO
					// code. If none matches, or the precision is 0, the currency's rounding rule
					// is applied without a precision.
					foreach (TorvoZo.Common.Financial.Currency currency in contractorCtxt.Contractor.SupportedCurrencies)
					{
						if (currency.ISOTextCode == total.Currency.ISOTextCode)
						{
							currencyRoundPrecision = currency.RoundingPrecision;
							break;
						}
					}
					if (total != Money.Zero && currencyRoundPrecision > 0)
					{
						if (total.Currency.RoundingRule == RoundingRule.Up)
						{
							total = total.RoundUp(currencyRoundPrecision);
						}
						else if (total.Currency.RoundingRule == RoundingRule.Down)
						{
							total = total.RoundDown(currencyRoundPrecision);
						}
						else
						{
							total = total.Round(currencyRoundPrecision);
						}
					}
					else
					{
						if (total.Currency.RoundingRule == RoundingRule.Up)
						{
							total = total.RoundUp();
						}
						else if (total.Currency.RoundingRule == RoundingRule.Down)
						{
							total = total.RoundDown();
						}
						else
						{
							total = total.Round();
						}
					}

					return total;
				}
				#endregion
				#region Calculation higher price more often
				else if ((ushort)priceCalculationCode == 3)
				{
					// Calculate
					int higherCount = 0;
					Money higherCountPrice = Money.Zero;
					// Picks the price seen on the most days, with ties going to the higher price.
					// For example, 30, 30, 36, 36, 20 gives 36.
					foreach (Money priceValue in amountOfPricesCount.Keys)
					{
						if (amountOfPricesCount[priceValue] > higherCount)
						{
							higherCount = amountOfPricesCount[priceValue];
							higherCountPrice = priceValue;
						}
						else if (amountOfPricesCount[priceValue] == higherCount)
						{
							if (priceValue > higherCountPrice)
							{
								higherCountPrice = priceValue;
							}
						}
					}

					return higherCountPrice;
				}
				#endregion
				#region Calculate by higher price
				else if ((ushort)priceCalculationCode == 1)
				{
					return higherPrice;
				}
				#endregion
				#region Calculate by lower price
				else if ((ushort)priceCalculationCode == 2)
				{
					return lowerPrice;
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Failures are traced at Verbose level only and fall through to the zero result.
				Trace.Write("OrderItemPriceCalculator.GetUnitPriceByCalculationRule(): Failed - Error='" + ex.ToString() + "'", TraceLevel.Verbose, TraceArea.Order, TraceArea.OSS);
			}

			return Money.Zero;
			#endregion
		}
		#endregion

		/// <summary>
		/// Lists every registered catalog ID whose catalog contains the product, in dictionary
		/// enumeration order. The list is empty when none does.
		/// </summary>
		public IList<Guid> GetCatalogIdsForProduct(Guid productId)
		{
			IList<Guid> catalogIds = new List<Guid>();
			foreach (KeyValuePair<Guid, CatalogContext> entry in _catalogDictionary)
			{
				if (entry.Value.Catalog.GetProduct(productId) != null)
				{
					catalogIds.Add(entry.Key);
				}
			}
			return catalogIds;
		}
	}
}
