/*
 * Collects front-end settings: the authority, client id, redirect URLs and scope, the activation
 * status, an optional OrganogrammaId, the upload size limit and two flags for Ergazomenos checks.
 */
using FenraRo.AnthropinoDynamiko.Activation;

namespace FenraRo.AnthropinoDynamiko.Configuration
{
    public class FrontEndOptions
    {
        public FrontEndOptions()
        {
            // 1048576 is the number of bytes in a megabyte (1024 × 1024).
            int bytesPerMb = 1048576;
            long maxAllowedUploadSizeInMb = 50L;
            // The megabyte count is a long, so the product is computed in 64-bit arithmetic: 50
            // gives 52,428,800 bytes. A limit such as 3000 MB would overflow if both operands were
            // int.
            MaxAllowedUploadSizeInBytes = maxAllowedUploadSizeInMb * bytesPerMb;
        }

        public string AuthorityUrl { get; set; }
        public string UiClientId { get; set; }
        public string RedirectUrl { get; set; }
        public string Scope { get; set; }
        public string PostLogoutRedirectUrl { get; set; }


        public HrisAppActivationStatus HrisAppActivationStatus { get; set; }
        public int? OrganogrammaId { get; set; }

        /// <summary>
        /// 50MB x 1048576 set by default
        /// </summary>
        public long MaxAllowedUploadSizeInBytes { get; set; }
        public bool IsErgazomenosChecksEnabledOnlyForEnergous { get; set; }
        public bool IsErgazomenosChecksDisabled { get; set; }
    }
}
