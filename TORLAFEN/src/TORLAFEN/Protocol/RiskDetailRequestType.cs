/*
 * Values start at 2, so default(RiskDetailRequestType), which is 0, matches no named member.
 */
using System.ComponentModel;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum RiskDetailRequestType
    {
        Submit = 2,
        Approve = 3,
        Reject = 4,
    }
}
