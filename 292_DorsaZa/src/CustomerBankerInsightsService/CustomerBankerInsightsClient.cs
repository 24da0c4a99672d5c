namespace DorsaZa.CustomerBankerInsightsService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerBankerInsightsClient : System.ServiceModel.ClientBase<ICustomerBankerInsights>, ICustomerBankerInsights {
        public DC_FillInsights[] getCustomerBankerInsights(string period, string ccyPair, string segment, string product, string party) {
            return Channel.getCustomerBankerInsights(period, ccyPair, segment, product, party);
        }

        public System.Threading.Tasks.Task<DC_FillInsights[]> getCustomerBankerInsightsAsync(string period, string ccyPair, string segment, string product, string party) {
            return Channel.getCustomerBankerInsightsAsync(period, ccyPair, segment, product, party);
        }

        public DC_FillInsights[] getCustomerBankerInsightsForFXD(string period, string ccyPair, string segment, string party) {
            return Channel.getCustomerBankerInsightsForFXD(period, ccyPair, segment, party);
        }

        public System.Threading.Tasks.Task<DC_FillInsights[]> getCustomerBankerInsightsForFXDAsync(string period, string ccyPair, string segment, string party) {
            return Channel.getCustomerBankerInsightsForFXDAsync(period, ccyPair, segment, party);
        }

        public DC_FillInsights[] getCustomerBankerInsightsForEQC(string period, string ccy, string product, string party) {
            return Channel.getCustomerBankerInsightsForEQC(period, ccy, product, party);
        }

        public System.Threading.Tasks.Task<DC_FillInsights[]> getCustomerBankerInsightsForEQCAsync(string period, string ccy, string product, string party) {
            return Channel.getCustomerBankerInsightsForEQCAsync(period, ccy, product, party);
        }

        public DC_FillInsights[] getCustomerBankerInsightsForFunds(string period, string asset, string party) {
            return Channel.getCustomerBankerInsightsForFunds(period, asset, party);
        }

        public System.Threading.Tasks.Task<DC_FillInsights[]> getCustomerBankerInsightsForFundsAsync(string period, string asset, string party) {
            return Channel.getCustomerBankerInsightsForFundsAsync(period, asset, party);
        }

        public DC_FillInsights[] getCustomerBankerInsightsForBonds(string period, string ccy, string sector, string rating, string party) {
            return Channel.getCustomerBankerInsightsForBonds(period, ccy, sector, rating, party);
        }

        public System.Threading.Tasks.Task<DC_FillInsights[]> getCustomerBankerInsightsForBondsAsync(string period, string ccy, string sector, string rating, string party) {
            return Channel.getCustomerBankerInsightsForBondsAsync(period, ccy, sector, rating, party);
        }

        public DC_getDealDetails[] getDealDetails(string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetails(CcyPair, Segment, product, period, rfqOrOrder, timeline, timespan);
        }

        public System.Threading.Tasks.Task<DC_getDealDetails[]> getDealDetailsAsync(string CcyPair, string Segment, string product, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsAsync(CcyPair, Segment, product, period, rfqOrOrder, timeline, timespan);
        }

        public DC_getDealDetails_Bonds[] getDealDetailsForBonds(string ccy, string sector, string rating, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForBonds(ccy, sector, rating, period, rfqOrOrder, timeline, timespan);
        }

        public System.Threading.Tasks.Task<DC_getDealDetails_Bonds[]> getDealDetailsForBondsAsync(string ccy, string sector, string rating, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForBondsAsync(ccy, sector, rating, period, rfqOrOrder, timeline, timespan);
        }

        public DC_getDealDetails[] getDealDetailsForFXD(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForFXD(CcyPair, Segment, period, rfqOrOrder, timeline, timespan);
        }

        public System.Threading.Tasks.Task<DC_getDealDetails[]> getDealDetailsForFXDAsync(string CcyPair, string Segment, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForFXDAsync(CcyPair, Segment, period, rfqOrOrder, timeline, timespan);
        }

        public DC_getDealDetails_Funds[] getDealDetailsForFunds(string asset, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForFunds(asset, period, rfqOrOrder, timeline, timespan);
        }

        public System.Threading.Tasks.Task<DC_getDealDetails_Funds[]> getDealDetailsForFundsAsync(string asset, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForFundsAsync(asset, period, rfqOrOrder, timeline, timespan);
        }

        public DC_getDealDetails_EQC[] getDealDetailsForEQC(string CcyPair, string product, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForEQC(CcyPair, product, period, rfqOrOrder, timeline, timespan);
        }

        public System.Threading.Tasks.Task<DC_getDealDetails_EQC[]> getDealDetailsForEQCAsync(string CcyPair, string product, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForEQCAsync(CcyPair, product, period, rfqOrOrder, timeline, timespan);
        }

        public DC_FillInsights[] getCustomerBankerInsightsForDCI(string period, string ccyPair, string party) {
            return Channel.getCustomerBankerInsightsForDCI(period, ccyPair, party);
        }

        public System.Threading.Tasks.Task<DC_FillInsights[]> getCustomerBankerInsightsForDCIAsync(string period, string ccyPair, string party) {
            return Channel.getCustomerBankerInsightsForDCIAsync(period, ccyPair, party);
        }

        public DC_getDealDetails_DCI[] getDealDetailsForDCI(string CcyPair, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForDCI(CcyPair, period, rfqOrOrder, timeline, timespan);
        }

        public System.Threading.Tasks.Task<DC_getDealDetails_DCI[]> getDealDetailsForDCIAsync(string CcyPair, string period, string rfqOrOrder, string timeline, string timespan) {
            return Channel.getDealDetailsForDCIAsync(CcyPair, period, rfqOrOrder, timeline, timespan);
        }
    }
}
