/*
 * TrapezikiKinisiDto is the stored shape, with AA, EtosID, an optional YpalilosID and a nullable
 * list of entries. CreateTrapezikiKinisiRequest carries only the date, comment and entries. Each
 * entry names a TrapezikosLogariasmosID and has separate PosoKatathesis and PosoAnalipsis amounts.
 */
using FenraRo.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions
{
    public class TrapezikiKinisiDto : IDto
    {
        public int Id { get; set; }
        public int AA { get; set; }
        public DateTime HmerominiaKinisis { get; set; }
        public string? Sxolia { get; set; }
        public int EtosID { get; set; }
        public int? YpalilosID { get; set; }
        public List<TrapezikiKinisiEggrafiDto>? Eggrafes { get; set; }
    }

    public class TrapezikiKinisiEggrafiDto
    {
        public int Id { get; set; }
        public int TrapezikosLogariasmosID { get; set; }
        public decimal PosoKatathesis { get; set; }
        public decimal PosoAnalipsis { get; set; }
    }

    public class CreateTrapezikiKinisiRequest : FenraRo.Core.Models.Http.Request
    {
        public DateTime HmerominiaKinisis { get; set; }
        public string? Sxolia { get; set; }
        /// <summary>
        /// Entries has no initializer, so it stays null unless the caller or a deserializer fills
        /// it.
        /// </summary>
        public List<CreateTrapezikiKinisiRequestEntry> Entries { get; set; }
    }

    public class CreateTrapezikiKinisiRequestEntry
    {
        public int TrapezikosLogariasmosID { get; set; }
        public decimal PosoKatathesis { get; set; }
        public decimal PosoAnalipsis { get; set; }
    }
}
