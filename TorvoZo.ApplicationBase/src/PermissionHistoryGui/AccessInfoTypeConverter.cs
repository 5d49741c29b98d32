namespace TorvoZo.ApplicationBase.PermissionHistoryGui
{
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Permissions;
    using TorvoZo.ApplicationBase.Properties;

    /// <summary>
    /// Maps each access information of an access transaction to a localized label from the
    /// application resources.
    /// </summary>
    public class AccessInfoTypeConverter : LocalizedEnumConverter<AccessTransaction.AccessInfos>
    {
        public AccessInfoTypeConverter()
        {
            if (base.Count == 0)
            {
                base.AddEnumItem(AccessTransaction.AccessInfos.Granted, Resources.AccessInfoGranted);
                base.AddEnumItem(AccessTransaction.AccessInfos.GrantedNoEntry, Resources.AccessInfoGrantedNoEntry);
                base.AddEnumItem(AccessTransaction.AccessInfos.Denied, Resources.AccessInfoDenied);
                base.AddEnumItem(AccessTransaction.AccessInfos.Blocked, Resources.AccessInfoBlocked);
                base.AddEnumItem(AccessTransaction.AccessInfos.Manual, Resources.AccessInfoManual);
                base.AddEnumItem(AccessTransaction.AccessInfos.Open, Resources.AccessInfoOpen);
                base.AddEnumItem(AccessTransaction.AccessInfos.FreePassage, Resources.AccessInfoFreePassage);
                base.AddEnumItem(AccessTransaction.AccessInfos.Forced, Resources.AccessInfoForced);
            }
        }
    }
}
