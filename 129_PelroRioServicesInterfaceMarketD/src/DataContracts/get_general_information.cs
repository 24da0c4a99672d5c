/*
 * Plain classes mirroring a nested general-information payload: Root holds the response, which
 * holds GeneralInformation, then TextInfo, then a list of Text entries. Each entry has type,
 * last-updated and value strings. No attributes rename anything, so property names carry the
 * shape.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace PelroRio.Services.Interface.MarketDataImport.V47.DataContracts
{
    public class Text
    {
        public string Type { get; set; }
        public string LastUpdated { get; set; }
        public string Value { get; set; }
    }

    public class TextInfo
    {
        public List<Text> Text { get; set; }
    }

    public class GeneralInformation
    {
        public TextInfo TextInfo { get; set; }
    }
    public class GetGeneralInformationResponse1
    {
        public GeneralInformation GeneralInformation { get; set; }
    }

    public class Root
    {
        public GetGeneralInformationResponse1 GetGeneralInformation_Response_1 { get; set; }
    }
}
