/*
 * Carries the inputs of one FIX message generation request as settable internal properties. The
 * constructor gives every string an empty value, sets the entity id to zero and leaves the
 * remaining reference members null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
    class MessageGenRequestInternal
    {
        /// <summary>
        /// After construction the strings can be used without a null check, but MsgLogger,
        /// DiscFunctionDetails, DtAttributeList and ConfigurableFixExcutionClass stay null until
        /// they are assigned.
        /// </summary>
        internal MessageGenRequestInternal()
        {
            this.LoginEntityId = 0;
            this.LoginEntityName = string.Empty;
            this.LoginUser = string.Empty;
            this.TransactionNumber = string.Empty;
            this.MessageForParsing = string.Empty;
            this.FunctionNames = string.Empty;
            this.ResponseFormat = string.Empty;
            this.AppTableNames = string.Empty;
            this.NoteMasterID = string.Empty;
            this.FIXMessage = string.Empty;
            this.FIXSessionId = string.Empty;
            this.FIXDataDictionary = string.Empty;
            this.MsgLogger = null;
            this.DiscFunctionDetails = null;
            this.DtAttributeList = null;
            this.ConfigurableFixExcutionClass = null;
        }

        internal Int32 LoginEntityId { get; set; }
        internal String LoginEntityName { get; set; }
        internal String LoginUser { get; set; }
        internal String TransactionNumber { get; set; }
        internal String MessageForParsing { get; set; }
        internal String FunctionNames { get; set; }
        internal String ResponseFormat { get; set; }
        internal String AppTableNames { get; set; }
        internal String NoteMasterID { get; set; }
        internal String FIXMessage { get; set; }
        internal String FIXSessionId { get; set; }
        internal String FIXDataDictionary { get; set; }
        internal Logger MsgLogger { get; set; }
        internal Dictionary<String, Tuple<DataTable, Int32>> DiscFunctionDetails { get; set; }
        internal DataTable DtAttributeList { get; set; }
        /// <summary>
        /// It must hold an instance returned by ExecutionRequestClass.GenerateDLL, because only
        /// that instance has compiler results for InvokeFunction.
        /// </summary>
        internal ExecutionRequestClass ConfigurableFixExcutionClass { get; set; }
    }
}
