/*
 * Settings for myDATA submission: user id and subscription key for the main user and for a third
 * person, an overall enable switch, test mode with its own AFM, and separate triplotipa switches.
 */
namespace FenraRo.Finance.Core.Abstractions.myDATA
{
    public class MydataOptionsDto
    {
        public string AadeUserId { get; set; }
        public string OcpApimSubscriptionKey { get; set; }
        public bool MyDataEnabled { get; set; }
        public bool TestMode { get; set; }
        public string TestModeAfm { get; set; }
        public string ThirdPersonAadeUserId { get; set; }
        public string ThirdPersonOcpApimSubscriptionKey { get; set; }
        public bool MyDataEnabledForTriplotipa { get; set; }
        public bool TriplotipaSendZeroVat { get; set; }
        public bool TriplotipaSendEpanavevaiosi { get; set; }
    }
}
