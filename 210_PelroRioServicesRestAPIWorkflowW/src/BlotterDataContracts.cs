// The blotter's dashboard data contracts that the client names and its generated types lack: 276's own, by name
// (the rest of 276's PelroRio.DataContracts.Workflow.Blotter share their names with the client's generated types).
global using ClientDetails = PelroRio.DataContracts.Workflow.Blotter.ClientDetails;
global using ErrorsPerHour = PelroRio.DataContracts.Workflow.Blotter.ErrorsPerHour;
global using FranchiseAmtDetails = PelroRio.DataContracts.Workflow.Blotter.FranchiseAmtDetails;
global using Payoffs = PelroRio.DataContracts.Workflow.Blotter.Payoffs;
global using RFQSource = PelroRio.DataContracts.Workflow.Blotter.RFQSource;
global using RecentActivitiesDetails = PelroRio.DataContracts.Workflow.Blotter.RecentActivitiesDetails;
global using RfqOrderTicketCount = PelroRio.DataContracts.Workflow.Blotter.RfqOrderTicketCount;
global using RfqsPerHour = PelroRio.DataContracts.Workflow.Blotter.RfqsPerHour;
global using RfqsPerMin = PelroRio.DataContracts.Workflow.Blotter.RfqsPerMin;
global using StatisticsData_RFQ = PelroRio.DataContracts.Workflow.Blotter.StatisticsData_RFQ;
global using TilesList = PelroRio.DataContracts.Workflow.Blotter.TilesList;
global using TilesUserMapping = PelroRio.DataContracts.Workflow.Blotter.TilesUserMapping;
global using TopActiveClients = PelroRio.DataContracts.Workflow.Blotter.TopActiveClients;
global using TopBaskets = PelroRio.DataContracts.Workflow.Blotter.TopBaskets;
global using TopCurrencies = PelroRio.DataContracts.Workflow.Blotter.TopCurrencies;
global using TopUnderlyings = PelroRio.DataContracts.Workflow.Blotter.TopUnderlyings;
global using WorkflowQueueCount = PelroRio.DataContracts.Workflow.Blotter.WorkflowQueueCount;
global using WorkflowQueues = PelroRio.DataContracts.Workflow.Blotter.WorkflowQueues;
global using WorkflowStats = PelroRio.DataContracts.Workflow.Blotter.WorkflowStats;
