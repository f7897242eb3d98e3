/*
 * Holds fixed version numbers and product identifiers for two products as static read-only values
 * that any code can read without creating an instance.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.Activation
{
    public class HrProductsBasicInfo
    {
        public static readonly int HrCurrentVersionId = 2663;
        public static readonly Guid HrProductId = new Guid("1cc1d5e2-a19a-4249-efe7-08d94dd846ac");

        public static readonly int OrganogrammaCurrentVersionId = 4129;
        public static readonly Guid OrganogrammaProductId = new Guid("36da456f-7ba0-4e00-2849-08d67d5b4b7a");
    }
}
