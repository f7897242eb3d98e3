/*
 * Flat record of one warehouse, with string contact and address fields. AA is a string here,
 * unlike the int? AA on storage locations.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class ApothikiDto
    {
        public int Id { get; set; }
        public string AA { get; set; }
        public string Perigrafi { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public int? ApothikariosId { get; set; }
        public string Diefthinsi { get; set; }
    }
}
