/*
 * Builds a ten-character uppercase code from four characters of the object name, three letters
 * picked at random from the workflow code and three random digits, in that order. Empty inputs
 * fall back to the alphabet, and any exception is rethrown as a WCF FaultException carrying the
 * base exception's message.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.SetupWorkflow.Common
{
    class SetupWorkflow_Common
    {
        /// <summary>
        /// Used for Unique Code Generator
        /// </summary>
        public string GenerateUniqueCode(int length, string workflowCode, string objName)
        {
            var uniqueCode = string.Empty;
            Random random = new Random();
            string chars = string.Empty;
            try
            {
                chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

                if (string.IsNullOrEmpty(workflowCode))
                {
                    workflowCode = chars;
                }

                if (string.IsNullOrEmpty(objName))
                {
                    objName = chars;
                }

                string input1;
                string result1;
                // Strips non-letters, then picks three characters with replacement; a workflow
                // code with no letters leaves nothing to pick from, so indexing throws and
                // surfaces as a FaultException.
                string StrUWorkflowCode = new string(Enumerable.Repeat(Regex.Replace(workflowCode, "[^a-zA-Z]", ""), 3)
                    .Select(s => s[random.Next(s.Length)]).ToArray());

                var StrObjName = string.Empty;
                input1 = Regex.Replace(objName, "[^a-zA-Z0-9]", "");

                // Example: objName 'ab-1' becomes 'ab1' and is padded to 'ab1A'; with workflow
                // picks 'WFW' and digits '482' the result is 'AB1AWFW482' after ToUpper.
                if (input1.Length >= 4)
                {
                    StrObjName = input1.Substring(0, 4);
                }
                else if (input1.Length < 4)
                {
                    System.Text.StringBuilder stringInc = new System.Text.StringBuilder();
                    stringInc.Append(input1);
                    for (int i = 0; i < (4 - input1.Length); i++)
                    {
                        stringInc.Append("A");
                    }
                    StrObjName = stringInc.ToString();
                }

                result1 = new string(Enumerable.Repeat("0123456789", 3)
                    .Select(s => s[random.Next(s.Length)]).ToArray());

                uniqueCode = StrObjName + StrUWorkflowCode + result1;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            return uniqueCode.ToUpper();
        }
    }
}
