/*
 * Current-user provider whose UserId is always the fixed text AppSystemUser.
 */
namespace FenraRo.Core;

public class SystemCurrentUserProvider : ICurrentUserProvider
{
    public string UserId { get { return "AppSystemUser"; } }
}
