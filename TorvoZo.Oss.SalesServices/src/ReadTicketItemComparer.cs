/*
 * Orders ReadTicketItems by one date each: the order date when an order exists, otherwise the
 * permission's ValidFrom, otherwise DateTime.MinValue. The descending flag chooses whether later
 * or earlier dates come first.
 */
using System.Collections.Generic;
using System;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    public class ReadTicketItemComparer : IComparer<ReadTicketItem>
    {
        private bool _descending = true;

        public ReadTicketItemComparer( bool descending )
        {
            _descending = descending;
        }

        #region IComparer Members

        public int Compare( ReadTicketItem x, ReadTicketItem y )
        {
            DateTime firstValiFrom = DateTime.MinValue;
            DateTime secondValidFrom = DateTime.MinValue;

            // Any exception, such as a null x or y, makes the two items compare equal instead of
            // propagating.
            try
            {
                if( x.Order != null )
                    firstValiFrom = x.Order.Date;
                else if( x.Permission != null && x.Permission.ValidFrom.HasValue )
                    firstValiFrom = x.Permission.ValidFrom.Value;

                if( y.Order != null )
                    secondValidFrom = y.Order.Date;
                else if( y.Permission != null && y.Permission.ValidFrom.HasValue )
                    secondValidFrom = y.Permission.ValidFrom.Value;

                // When descending is true, an earlier x and a later y return 1, so y sorts first.
                // Items with neither an order nor a ValidFrom get MinValue and sort last.
                if( firstValiFrom < secondValidFrom )
                {
                    if( _descending )
                        return 1;
                    else
                        return -1;
                }
                else if( firstValiFrom > secondValidFrom )
                {
                    if( _descending )
                        return -1;
                    else
                        return 1;
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }

        #endregion
    }
}
