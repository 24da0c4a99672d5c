namespace DorsaZa.Deal_PledgeUnPledgeService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PledgeUnPledgeClient : System.ServiceModel.ClientBase<IPledgeUnPledge>, IPledgeUnPledge {
        
        public Pledge_Details[] Get_Pledge_Details(string DealNo) {
            return base.Channel.Get_Pledge_Details(DealNo);
        }
        
        public System.Threading.Tasks.Task<Pledge_Details[]> Get_Pledge_DetailsAsync(string DealNo) {
            return base.Channel.Get_Pledge_DetailsAsync(DealNo);
        }
        
        public Cert_Details[] Get_Certificate_Details(string DealNo) {
            return base.Channel.Get_Certificate_Details(DealNo);
        }
        
        public System.Threading.Tasks.Task<Cert_Details[]> Get_Certificate_DetailsAsync(string DealNo) {
            return base.Channel.Get_Certificate_DetailsAsync(DealNo);
        }
        
        public bool DealPledge(DealPledge_Req DealPledge_Req) {
            return base.Channel.DealPledge(DealPledge_Req);
        }
        
        public System.Threading.Tasks.Task<bool> DealPledgeAsync(DealPledge_Req DealPledge_Req) {
            return base.Channel.DealPledgeAsync(DealPledge_Req);
        }
        
        public UnPledge_Details[] Get_UnPledge_Details(string DealNo) {
            return base.Channel.Get_UnPledge_Details(DealNo);
        }
        
        public System.Threading.Tasks.Task<UnPledge_Details[]> Get_UnPledge_DetailsAsync(string DealNo) {
            return base.Channel.Get_UnPledge_DetailsAsync(DealNo);
        }
        
        public bool Deal_UnPledge(DealPledge_Req DealPledge_Req) {
            return base.Channel.Deal_UnPledge(DealPledge_Req);
        }
        
        public System.Threading.Tasks.Task<bool> Deal_UnPledgeAsync(DealPledge_Req DealPledge_Req) {
            return base.Channel.Deal_UnPledgeAsync(DealPledge_Req);
        }
        
        public Entity_Details[] Get_Entity_Details(string strLoginID) {
            return base.Channel.Get_Entity_Details(strLoginID);
        }
        
        public System.Threading.Tasks.Task<Entity_Details[]> Get_Entity_DetailsAsync(string strLoginID) {
            return base.Channel.Get_Entity_DetailsAsync(strLoginID);
        }
        
        public TrancheDeals_Details[] Build_Tranche_Deals_sql(Tranche_DealsReq TrancheDealsReq) {
            return base.Channel.Build_Tranche_Deals_sql(TrancheDealsReq);
        }
        
        public System.Threading.Tasks.Task<TrancheDeals_Details[]> Build_Tranche_Deals_sqlAsync(Tranche_DealsReq TrancheDealsReq) {
            return base.Channel.Build_Tranche_Deals_sqlAsync(TrancheDealsReq);
        }
        
        public Loan_Details[] Get_Details(string DealNo) {
            return base.Channel.Get_Details(DealNo);
        }
        
        public System.Threading.Tasks.Task<Loan_Details[]> Get_DetailsAsync(string DealNo) {
            return base.Channel.Get_DetailsAsync(DealNo);
        }
        
        public Pledge_Details[] Get_Suspend_Details(string DealNo) {
            return base.Channel.Get_Suspend_Details(DealNo);
        }
        
        public System.Threading.Tasks.Task<Pledge_Details[]> Get_Suspend_DetailsAsync(string DealNo) {
            return base.Channel.Get_Suspend_DetailsAsync(DealNo);
        }
        
        public bool DealSuspend(DealPledge_Req DealPledge_Req) {
            return base.Channel.DealSuspend(DealPledge_Req);
        }
        
        public System.Threading.Tasks.Task<bool> DealSuspendAsync(DealPledge_Req DealPledge_Req) {
            return base.Channel.DealSuspendAsync(DealPledge_Req);
        }
        
        public UnPledge_Details[] Get_UnSuspend_Details(string DealNo) {
            return base.Channel.Get_UnSuspend_Details(DealNo);
        }
        
        public System.Threading.Tasks.Task<UnPledge_Details[]> Get_UnSuspend_DetailsAsync(string DealNo) {
            return base.Channel.Get_UnSuspend_DetailsAsync(DealNo);
        }
        
        public bool DealUnSuspend(DealPledge_Req DealPledge_Req) {
            return base.Channel.DealUnSuspend(DealPledge_Req);
        }
        
        public System.Threading.Tasks.Task<bool> DealUnSuspendAsync(DealPledge_Req DealPledge_Req) {
            return base.Channel.DealUnSuspendAsync(DealPledge_Req);
        }
    }
}
