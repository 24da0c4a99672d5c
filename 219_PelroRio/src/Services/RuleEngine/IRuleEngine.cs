/*
 * Declares the WCF service contract for running rules and for writing log entries at several
 * levels.
 */
using PelroRio.DataContracts.RuleEngine;
using System.ServiceModel;

namespace PelroRio.Services.RuleEngine
{
    [ServiceContract]
    interface IRuleEngine
    {
        /// <summary>
        /// One-way: the client returns as soon as the message is sent and gets no result or fault
        /// back. ExecuteAllRules gives a reply instead.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ExecuteRules(ExecuteRulesRequest RuleRequest);

        /// <summary>
        /// Two-way, so the caller blocks until the bool reply arrives.
        /// </summary>
        [OperationContract()]
        bool ExecuteAllRules(ExecuteRulesRequest RuleRequest);

        [OperationContract()]
        bool ExecuteAllRulesForToday(ExecuteRulesRequest RuleRequest);

        /// <summary>
        /// All five log operations are one-way and take only the message string.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void LogInfoMessage(string LogMessage);

        [OperationContract(IsOneWay = true)]
        void LogDebugMessage(string LogMessage);

        [OperationContract(IsOneWay = true)]
        void LogInformationMessage(string LogMessage);

        [OperationContract(IsOneWay = true)]
        void LogCriticalMessage(string LogMessage);

        [OperationContract(IsOneWay = true)]
        void LogWarningMessage(string LogMessage);
    }
}
