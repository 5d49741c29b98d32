using System;
using GBasic;
using GSDControl;

namespace GACPermission
{
    /// <summary>
    /// Completes the company's own permissions from the access control database: their last use
    /// and how many times they were used.
    /// </summary>
    public static class GGACPermission
    {
        public static void UpdatePermissionWithRemoteDatabase(PermissionView permission, DataCarrierIdView dataCarrier)
        {
            GMDBResultSet rs = new GSDGlobal().GGSD370.Query("SELECT COUNT(*) AS Uses, MAX(UsageDate) AS LastUsage FROM KCUsage WHERE UPId = @p0 AND KCNr = @p1",
                permission.Id, (long)dataCarrier.SerialNumber);
            if (rs == null || rs.EOF)
                return;
            int uses = Convert.ToInt32(rs.get_rdoColumns("Uses").Value);
            if (uses > 0)
            {
                permission.IsKnownLastUsageDate = true;
                permission.LastUsageDate = GBDate.ConvertDateFromSQL(rs.get_rdoColumns("LastUsage").Value);
                permission.DisplayProperties.Add(new PermissionView.DisplayProperty("Uses", uses.ToString()));
            }
            rs.Close();
        }
    }
}
