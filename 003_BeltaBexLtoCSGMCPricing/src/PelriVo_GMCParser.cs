/*
 * Exposes a WCF operation that converts a source string with ParserCSWithIndent.ConverterClass and
 * returns the converted text, or error text instead of throwing.
 */
using System;
using System.ServiceModel;

namespace BeltaBexLtoCS_GMC_Pricing
{
    // service class, implementing the interface
    public class PelriVo_GMCParser : IPelriVo_GMCParser
    {
        public string Get_GMC_CS(string BeltaBexLsource)
        {
            try
            {
                return new ParserCSWithIndent.ConverterClass().convertFromPelriVoSource(BeltaBexLsource);
            }
            catch (Exception e)
            {
                // Exceptions come back as ordinary strings rather than service faults, so callers
                // must inspect the returned text to detect failure.
                return "ERROR in Parsing " + Environment.NewLine + e.ToString();
            }
        }
        
    }
    // service interface
    [ServiceContract]
    public interface IPelriVo_GMCParser
    {
        [OperationContract]
        string Get_GMC_CS(string BeltaBexLsource);

    }
}
