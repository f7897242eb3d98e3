/*
 * DiagrafiDto adds a long Id and a list of DiagrafiEggrafiDto lines to DiagrafiBaseDto.
 * DiagrafiBaseDto carries the header fields and implements IDto. Almost every header member is
 * nullable, so an unset value stays null instead of taking a default.
 */
using FenraRo.Core.Models;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FenraRo.Finance.Core.Abstractions.Diagrafes
{
    public class DiagrafiDto : DiagrafiBaseDto
    {
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// Eggrafes is a public field rather than a property, and it starts as an empty list, so
        /// lines can be added straight after construction without a null check.
        /// </summary>
        public List<DiagrafiEggrafiDto> Eggrafes = new();
    }

    public class DiagrafiBaseDto : IDto
    {
        /// <summary>
        /// AA is the only member of this class without a DataMember attribute.
        /// </summary>
        public int? AA { get; set; }

        [DataMember]
        public DateTime? HmerominiaDiagrafis { get; set; }

        /// <summary>
        /// Defaults to true, the same default CreateDiagrafiRequest gives its IsOristikopoiimeno.
        /// </summary>
        [DataMember]
        public bool IsOristikopoiimeno { get; set; } = true;

        [DataMember]
        public string AAApofasis { get; set; }

        [DataMember]
        public DateTime? HmerominiaApofasis { get; set; }

        [DataMember]
        public string Aitiologia { get; set; }

        [DataMember]
        public bool? EinaiEgkyro { get; set; }

        /// <summary>
        /// EidosDiagrafisId is short? here, while CreateDiagrafiRequest declares it as int, so
        /// copying a request value into this DTO needs a narrowing conversion.
        /// </summary>
        [DataMember]
        public short? EidosDiagrafisId { get; set; }

        [DataMember]
        public int? EtosId { get; set; }

        [DataMember]
        public long? IDProigoumenisXrisis { get; set; }

        [DataMember]
        public int? FpaMonth { get; set; }

        [DataMember]
        public int? AutoCreatedByDiefkolinsiID { get; set; }

        [DataMember]
        public DateTime? HmerominiaAkyrosis { get; set; }

        [DataMember]
        public string AitiologiaAkyrosis { get; set; }

        [DataMember]
        public int? EkxorisiID { get; set; }

        [DataMember]
        public long? AkyromeniEggrafiID { get; set; }

        [DataMember]
        public bool? isEnantiEnarxis { get; set; }

        [DataMember]
        public long? AutoCreatedByTriplotipoID { get; set; }

        [DataMember]
        public bool? KEPYO_byTrimina { get; set; }

    }
}
