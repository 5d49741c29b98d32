/*
 * Role search criteria that add nothing to the shared base and are marked serializable.
 */
using TorvoZo.Oss.Common;
using System;

namespace TorvoZo.Oss.UserRoleRights
{
    [Serializable]
    public class RoleSearchCriteria : DcmSearchCriteriaBase
    {
    }
}
