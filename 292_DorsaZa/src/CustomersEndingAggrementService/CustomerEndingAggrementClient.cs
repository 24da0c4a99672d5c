namespace DorsaZa.CustomersEndingAggrementService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerEndingAggrementClient : System.ServiceModel.ClientBase<ICustomerEndingAggrement>, ICustomerEndingAggrement {

        public DCCustomerEndingAggrement[] DB_Get_CustomerEndingAggrement(int EntityId, string strFromDate, string strToDate, string strMode, string LoginID) {
            return base.Channel.DB_Get_CustomerEndingAggrement(EntityId, strFromDate, strToDate, strMode, LoginID);
        }

        public System.Threading.Tasks.Task<DCCustomerEndingAggrement[]> DB_Get_CustomerEndingAggrementAsync(int EntityId, string strFromDate, string strToDate, string strMode, string LoginID) {
            return base.Channel.DB_Get_CustomerEndingAggrementAsync(EntityId, strFromDate, strToDate, strMode, LoginID);
        }

        public DCAgreementTenor[] DB_Get_AgreementTenor() {
            return base.Channel.DB_Get_AgreementTenor();
        }

        public System.Threading.Tasks.Task<DCAgreementTenor[]> DB_Get_AgreementTenorAsync() {
            return base.Channel.DB_Get_AgreementTenorAsync();
        }
    }
}
