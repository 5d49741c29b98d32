/*
 * Turns the current point-of-sale channel's semicolon-separated hidden catalog GUID string into a
 * list of GUIDs, and works out when a ticket product's validity ends given its start. Both methods
 * are static and share no state. CalculateValidTo starts from a one-year default and overrides it
 * from the product's validity category. Calendar units (season, month, week, day) end at 23:59:59
 * on the day before the period's anniversary, while hour and minute units add an exact span to the
 * start.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Inventory;
using TorvoZo.Common.Trace;

namespace TorvoZo.OposCashDesk
{
	class SalesServiceManagerHelper
	{
		// internals
		internal static List<System.Guid> GetHiddenCatalogIdList(SalesServiceManager salesServiceManager)
		{
			// Stays empty when there is no sales config or the GUID string is null or empty.
			List<System.Guid> guidHiddenCatalogList = new List<System.Guid>();
			if (salesServiceManager.CurrentPointOfSaleSalesConfig != null && !string.IsNullOrEmpty(salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannel.HiddenCatalogGuids))
			{
				string[] hiddenCatalogGuids = salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannel.HiddenCatalogGuids.Split(';');

				foreach (string hiddenCatalogGuid in hiddenCatalogGuids)
				{
					try
					{
						// A segment that Guid cannot parse, including the empty segment left by a
						// trailing or doubled ';', throws and is silently dropped, so
						// "<guid1>;;<guid2>" yields two entries.
						System.Guid guid = new System.Guid(hiddenCatalogGuid);
						guidHiddenCatalogList.Add(guid);
					}
					catch { }
				}
			}
			return guidHiddenCatalogList;
		}
		internal static System.DateTime CalculateValidTo(TicketProduct ticketProduct, System.DateTime validFrom)
		{
			// This default is kept when there is no ValidityCategory, the unit is neither time nor
			// point, a time unit matches none of the branches, or a point product has no positive
			// additional temporal validity.
			System.DateTime validTo = validFrom.AddYears(1);
			ValidityCategory validityCategory = ticketProduct.ValidityCategory as ValidityCategory;
			if (validityCategory != null)
			{
				QuantityUnit quantityUnit = validityCategory.ValueQuantity.QuantityUnit;
				if (quantityUnit.UnitType == QuantityUnit.Type.Time)
				{
					if (quantityUnit == QuantityUnit.SeasonQuantityUnit)
					{
						// The cast truncates the decimal Number, so 1.5 seasons counts as one. A
						// start on the 15th with 1 season ends on the 14th a year later at
						// 23:59:59.
						System.DateTime validToTemp = validFrom.AddYears((int)validityCategory.ValueQuantity.Number).AddDays(-1);
						validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
					}
					else if (quantityUnit == QuantityUnit.MonthQuantityUnit)
					{
						// AddMonths clamps to the target month's last day, so a start on the 31st
						// with 1 month lands on the next month's last day before one day is
						// subtracted.
						System.DateTime validToTemp = validFrom.AddMonths((int)validityCategory.ValueQuantity.Number).AddDays(-1);
						validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
					}
					else if (quantityUnit == QuantityUnit.WeekQuantityUnit)
					{
						// Weeks are converted to days: 2 weeks from a Monday end at 23:59:59 on
						// the Sunday 13 days later.
						System.DateTime validToTemp = validFrom.AddDays(((int)validityCategory.ValueQuantity.Number) * 7).AddDays(-1);
						validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
					}
					else if (quantityUnit == QuantityUnit.DayQuantityUnit)
					{
						System.DateTime validToTemp = validFrom.AddDays((int)validityCategory.ValueQuantity.Number).AddDays(-1);
						validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
					}
					else if (quantityUnit == QuantityUnit.HourQuantityUnit)
					{
						// Hour and minute validity keeps the start's time of day. 36 hours is a
						// valid TimeSpan and simply rolls past midnight.
						System.TimeSpan timeSpan = new System.TimeSpan((int)validityCategory.ValueQuantity.Number, 0, 0);
						validTo = validFrom + timeSpan;
					}
					else if (quantityUnit == QuantityUnit.MinuteQuantityUnit)
					{
						System.TimeSpan timeSpan = new System.TimeSpan(0, (int)validityCategory.ValueQuantity.Number, 0);
						validTo = validFrom + timeSpan;
					}
				}
				else if (quantityUnit.UnitType == QuantityUnit.Type.Point)
				{
					if (validityCategory.ValueQuantity.QuantityUnit == QuantityUnit.PointQuantityUnit)
					{
						// Only this point branch is wrapped. A failure here is traced and leaves
						// the one-year default, whereas exceptions in the time branch reach the
						// caller.
						try
						{
							if (validityCategory.AdditionalTemporalValidity != Quantity.Zero)
							{
								// Same calendar and exact-span rules as the time branch, but
								// driven by AdditionalTemporalValidity and applied only when its
								// Number is positive.
								if ((validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.SeasonQuantityUnit) && (validityCategory.AdditionalTemporalValidity.Number > 0m))
								{
									System.DateTime validToTemp = validFrom.AddYears((int)validityCategory.AdditionalTemporalValidity.Number).AddDays(-1);
									validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
								}
								else if ((validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.MonthQuantityUnit) && (validityCategory.AdditionalTemporalValidity.Number > 0m))
								{
									System.DateTime validToTemp = validFrom.AddMonths((int)validityCategory.AdditionalTemporalValidity.Number).AddDays(-1);
									validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
								}
								else if ((validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.WeekQuantityUnit) && (validityCategory.AdditionalTemporalValidity.Number > 0m))
								{
									System.DateTime validToTemp = validFrom.AddDays(((int)validityCategory.AdditionalTemporalValidity.Number) * 7).AddDays(-1);
									validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
								}
								else if ((validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.DayQuantityUnit) && (validityCategory.AdditionalTemporalValidity.Number > 0m))
								{
									System.DateTime validToTemp = validFrom.AddDays((int)validityCategory.AdditionalTemporalValidity.Number).AddDays(-1);
									validTo = new System.DateTime(validToTemp.Year, validToTemp.Month, validToTemp.Day, 23, 59, 59);
								}
								else if ((validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.HourQuantityUnit) && (validityCategory.AdditionalTemporalValidity.Number > 0m))
								{
									System.TimeSpan timeSpan = new System.TimeSpan((int)validityCategory.AdditionalTemporalValidity.Number, 0, 0);
									validTo = validFrom + timeSpan;
								}
								else if ((validityCategory.AdditionalTemporalValidity.QuantityUnit == QuantityUnit.MinuteQuantityUnit) && (validityCategory.AdditionalTemporalValidity.Number > 0m))
								{
									System.TimeSpan timeSpan = new System.TimeSpan(0, (int)validityCategory.AdditionalTemporalValidity.Number, 0);
									validTo = validFrom + timeSpan;
								}
							}
						}
						catch(Exception ex)
						{
							Trace.WriteException("SalesServiceManagerHelper:CalculateValidTo: Could not calculate valid to!", ex, "Cashdesk", "OPOS");
						}
					}
				}
			}
			return validTo;
		}
		public SalesServiceManagerHelper()
		{
		}
	}
}
