/*
 * Extends the shared search criteria base with one settable right key string, null by default and
 * never validated.
 */
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.UserRoleRights;

public class AllUserRolesSearchCriteria : DcmSearchCriteriaBase
{
    private string _rightKey;

    public string RightKey
    {
        get => _rightKey;
        set => _rightKey = value;
    }
}
