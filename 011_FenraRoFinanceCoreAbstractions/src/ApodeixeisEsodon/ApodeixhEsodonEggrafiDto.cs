/*
 * Carries one entry of an ApodeixhEsodon: its description, KA, amounts and the charge it settles,
 * linked back by ApodeixhId, with optional MyData fields.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixhEsodonEggrafiDto
    {
        public int Id { get; set; }
        public string ArithmosXreosis { get; set; }
        public string Perigrafi { get; set; }
        public string KA { get; set; }
        /// <summary>
        /// KAID is a long, so the validator's NotEmpty rejects 0 as well as an unset value.
        /// </summary>
        public long KAID { get; set; }
        public decimal Poso { get; set; }
        public decimal PosostoFPA { get; set; }
        public decimal PosoFPA { get; set; }
        public decimal SinolikoPoso { get; set; }
        /// <summary>
        /// Nullable so that ApodeixhEsodonEggrafiDtoValidator's NotEmpty can reject a missing
        /// value.
        /// </summary>
        public EidosXreosisApodeiksisEnum? EidosXreosisID { get; set; }
        public string EidosXreosisPerigrafi { get; set; }
        public long XreosiID { get; set; }
        /// <summary>
        /// These three nullable flags have a third, unset state besides true and false.
        /// </summary>
        public bool? isXartosimo { get; set; }
        public bool? isPagiomeniProsafksisi { get; set; }
        public bool? isEpitokio { get; set; }
        public long? SxetikiXreosiID { get; set; }
        public short? EidosSxetikisXreosis { get; set; }
        public int? DosiDiefkolinsisID { get; set; }
        public int ApodeixhId { get; set; }
        public int? KratiseisEsodonVSKATableID { get; set; }

        /// <summary>
        /// All MyData fields are optional. MyDataVatCategory stays null when it is not given.
        /// </summary>
        public int? MyDataVatCategory { get; set; }
        public string MyDataVatExemptionCategory { get; set; }
        public string MyDataClassificationCategory { get; set; }
        public string MyDataClassificationType { get; set; }
    }
}
