// Not in the code: written from the service's use of it (GetTenorList: a row's first three columns, in their order).
using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of TenorResponse
    /// </summary>
    public class TenorResponse
    {
        public PelroRio_MessageHeader Header;
        public List<TenorList> Body;
        public PelroRio_MessageFooter Trailer;

        public TenorResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<TenorList>();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Contains properties of TenorList
    /// </summary>
    public class TenorList
    {
        public string Tenor_Code;
        public string Tenor_Name;
        public string Tenor_Days;

        public TenorList()
        {
        }

        public TenorList(string _Tenor_Code, string _Tenor_Name, string _Tenor_Days)
        {
            Tenor_Code = _Tenor_Code;
            Tenor_Name = _Tenor_Name;
            Tenor_Days = _Tenor_Days;
        }
    }
}
