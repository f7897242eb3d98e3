/*
 * Plain transport classes with no mapping attributes or logic. ParastatikaThirdParties adds dates,
 * remarks, a Krathseis amount and a Proionta list of line DTOs to the base DTO.
 * ParastatikaThirdPartiesResponse wraps a list of those DTOs in the shared HTTP Response type.
 * SysxetisiParastatikouProiontonThirdParty repeats many field names of the ProionParastatikou
 * entity, but without navigations.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;
    using System.Collections.Generic;
    
    

    public class ParastatikaThirdParties : ParastatikaThirdPartiesBaseDto
    {
        public string Paratiriseis { get; set; }
        public Nullable<System.DateTime> HmerominiaKataxorisis { get; set; }
        public Nullable<System.DateTime> HmerominiaParalavis { get; set; }
        public Nullable<System.DateTime> HmerominiaApostolis { get; set; }

        /// <summary>
        /// This is a non-nullable decimal, unlike the dates around it, so it reads 0 when no value
        /// is set.
        /// </summary>
        public decimal Krathseis { get; set; }

        public string Tmima { get; set; }


        public Nullable<System.DateTime> HmeromhniaYpoxreosisExoflisis { get; set; }


        public string AitiologiaMiExoflisis { get; set; }
        public Nullable<System.DateTime> HmeromniniaProvlepomenisExoflisis { get; set; }

        public Nullable<System.DateTime> HmerominiaMitroouDesmefseon { get; set; }

        /// <summary>
        /// Proionta starts as an empty list, so callers can iterate it or Add to it without a null
        /// check, unless something assigns null.
        /// </summary>
        public IList<SysxetisiParastatikouProiontonThirdParty> Proionta { get; set; } =
            new List<SysxetisiParastatikouProiontonThirdParty>();
    }

    public class ParastatikaThirdPartiesResponse: FenraRo.Core.Models.Http.Response
    {
        /// <summary>
        /// Entries has no initialiser, so it is null until a caller assigns it.
        /// </summary>
        public IList<ParastatikaThirdParties> Entries {get;set;}
    }

    /// <summary>
    /// Summarises another document with an id, AA, Seira, a nullable date and a nullable amount.
    /// </summary>
    public class SysxetisiParastatikouThirdParty
    {
        public int Id { get; set; }
        public string AA { get; set; }
        public string Seira { get; set; }
        public DateTime? Hmerominia { get; set; }
        public decimal? Poso { get; set; }
    }

    /// <summary>
    /// The names follow ProionParastatikou, but there are no Column renames. EadId and KA have no
    /// property of the same name on that entity, and the discount fields stay nullable here.
    /// </summary>
    public class SysxetisiParastatikouProiontonThirdParty
    {
        public int Id { get; set; }
        public string MM { get; set; }
        public decimal Axia { get; set; }
        public int? ProionId { get; set; }
        public int? ParastatikoId { get; set; }
        public decimal Posotita { get; set; }
        public decimal AxiaProEkptosis { get; set; }
        public decimal? EkptosiEpiToisEkato { get; set; }
        public decimal? EkptosiPoso { get; set; }
        public decimal KathariAxia { get; set; }
        public decimal SinolikiAxiaMeFpa { get; set; }
        public decimal Fpa { get; set; }
        public string Perigrafi { get; set; }
        public decimal AxiaFpa { get; set; }
        public string Kodikos { get; set; }   
        public int? EadId { get; set; }
        public string KA { get; set; }
    }
}
