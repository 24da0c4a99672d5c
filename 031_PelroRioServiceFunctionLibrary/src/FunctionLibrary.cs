using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Service.FunctionLibrary
{
    class FunctionLibrary : IFunctionLibrary
    {

        DB_FunctionLibrary oDB = null;
        public FunctionLibrary()
        {
            oDB = new DB_FunctionLibrary();
        }

        /// <summary>
        /// Function to Count data Minumum Value for Given Column
        /// </summary>
        public string Min(string ColName)
        {
            try
            {
                return oDB.DB_Get_Min(ColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Function to Count data Maximum Value for Given Column
        /// </summary>
        public string Max(string ColName)
        {
            try
            {
                return oDB.DB_Get_Max(ColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to Count data Average Value for Given Column
        /// </summary>
        public string Avg(string ColName)
        {
            try
            {
                return oDB.DB_Get_Avg(ColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to Count data Difference of Maximum and Minimum Value for Given Column
        /// </summary>
        public string Difference_Min_Max(string ColName)
        {
            try
            {
                return oDB.DB_Get_Difference_Min_Max(ColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to Count data count for Given Column
        /// </summary>
        public string Count(string ColName)
        {
            try
            {
                return oDB.DB_Get_Count(ColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to get Is Blank for records
        /// </summary>
        public Boolean IsBlank(string ColName)
        {
            try
            {
                return oDB.DB_get_IsBlank(ColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to Count data Lookup Value for Given Column
        /// </summary>
        public string Lookup(string ColName1, string ColName2, string Value)
        {
            try
            {
                return oDB.DB_Get_Lookup(ColName1, ColName2, Value);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to get the Summary of Column Value
        /// </summary>
        public System.Collections.Generic.List<string> Summary(string ColName)
        {
            try
            {
                return oDB.DB_Get_Summary(ColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to lookup for all value available in DB
        /// </summary>
        public System.Data.DataTable GetDataTable()
        {
            try
            {
                return oDB.DB_GetDataTable();

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region Datatable Functions

        /// <summary>
        /// Function to ReadXml and Get Minimum
        /// </summary>
        public string Minimum(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);

                string strresult = null;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    strresult = DecimalCopy(theDataSet.Tables[0], ColName).Compute("min(" + ColName + ")", "").ToString();
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml and Get Maximum
        /// </summary>
        public string Maximum(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);

                string strresult = null;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    strresult = DecimalCopy(theDataSet.Tables[0], ColName).Compute("Max(" + ColName + ")", "").ToString();
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml and Get IsBlank value
        /// </summary>
        public bool IsBlank_DT(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);

                bool strresult = false;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    if (theDataSet.Tables[0].Select("[" + ColName + "] = '' ").Length > 0)
                    { strresult = true; }
                    else { strresult = false; }
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml and Get IsZero value
        /// </summary>
        public bool IsZero_DT(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);

                bool strresult = false;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    if (theDataSet.Tables[0].Select("[" + ColName + "] = '0.0000' ").Length > 0)
                    { strresult = true; }
                    else { strresult = false; }

                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml and Get IsBlankOrZero value
        /// </summary>
        public bool IsBlankOrZero_DT(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);

                bool strresult = false;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    if (theDataSet.Tables[0].Select("[" + ColName + "] = '' OR" + "[" + ColName + "] = '0.0000'").Length > 0)
                    { strresult = true; }
                    else { strresult = false; }
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml and Get Count
        /// </summary>
        public string Count_DT(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);
                string strresult = null;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    strresult = theDataSet.Tables[0].Compute("Count(" + ColName + ")", "").ToString();
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml and Get Summary
        /// </summary>
        public string summary_DT(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);
                string strresult = null;
                int i = 0;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    foreach (DataRow row in theDataSet.Tables[0].Rows)
                    {
                        if (i != 0)
                        {
                            strresult = strresult + ", ";
                        }
                        strresult = strresult + row[ColName].ToString();
                        i++;
                    }
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml with separator and Get Summary
        /// </summary>
        public string SummaryWithSeperator_DT(string dt, string ColName, string outputSeperator)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);
                string strresult = null;
                int i = 0;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    foreach (DataRow row in theDataSet.Tables[0].Rows)
                    {
                        if (i != 0)
                        {
                            strresult = strresult + outputSeperator;
                        }
                        strresult = strresult + row[ColName].ToString();
                        i++;
                    }
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Function to ReadXml and Get SumOf value
        /// </summary>
        public string SumOf_DT(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);
                string strresult = null;
                System.Data.DataSet theDataSet = new System.Data.DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    strresult = DecimalCopy(theDataSet.Tables[0], ColName).Compute("Sum( " + ColName + " )", "").ToString();
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// A copy of the table whose column is decimal, so that its values are computed as numbers, not compared as text
        /// </summary>
        private static System.Data.DataTable DecimalCopy(System.Data.DataTable table, string ColName)
        {
            System.Data.DataTable tableClone = table.Clone();
            tableClone.Columns[ColName].DataType = typeof(decimal);
            foreach (DataRow row in table.Rows)
            {
                tableClone.ImportRow(row);
            }
            return tableClone;
        }

        /// <summary>
        /// Function to ReadXml and Get IsDuplicate
        /// </summary>
        public bool IsDuplicate_DT(string dt, string ColName)
        {
            try
            {
                StringReader theReader = null;
                theReader = new StringReader(dt);
                bool strresult = false;
                System.Data.DataTable newDataTable = new System.Data.DataTable();
                DataSet theDataSet = new DataSet();
                theDataSet.ReadXml(theReader, XmlReadMode.InferSchema);
                if (theDataSet.Tables.Count > 0)
                {
                    newDataTable = theDataSet.Tables[0];
                    if (newDataTable.DefaultView.ToTable(true, ColName).Rows.Count == newDataTable.Rows.Count)
                    {
                        strresult = false;
                    }
                    else
                    {
                        strresult = true;
                    }
                }
                return strresult;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }


    [ServiceContract]
    public interface IFunctionLibrary
    {

        /// <summary>
        /// Function to Count data Minumum Value for Given Column
        /// </summary>
        [OperationContract]
        string Min(string ColName);

        /// <summary>
        /// Function to Count data Maximum Value for Given Column
        /// </summary>
        [OperationContract]
        string Max(string ColName);

        /// <summary>
        /// Function to Count data Average Value for Given Column
        /// </summary>
        [OperationContract]
        string Avg(string ColName);

        /// <summary>
        /// Function to Count data Maximum Minus Minimum Value for Given Column
        /// </summary>
        [OperationContract]
        string Difference_Min_Max(string ColName);

        /// <summary>
        /// Function to Count Count Value for Given Column
        /// </summary>
        [OperationContract]
        string Count(string ColName);

        /// <summary>
        /// Function to Check is Blank for Given Column
        /// </summary>
        [OperationContract]
        Boolean IsBlank(string ColName);

        /// <summary>
        /// Function to Count Lookup Value for Given table Column
        /// </summary>
        [OperationContract]
        string Lookup(string ColName1, string ColName2, string Value);

        #region Database Functions
        /// <summary>
        /// Function to Get the Summary of Column Value
        /// </summary>
        [OperationContract]
        System.Collections.Generic.List<string> Summary(string ColName);

        /// <summary>
        /// Function to lookup for all value available in DB
        /// </summary>
        [OperationContract]
        DataTable GetDataTable();
        #endregion

        #region DataTable functions
        /// <summary>
        /// Function to find Minimum of Datatble
        /// </summary>
        [OperationContract]
        string Minimum(string dt, string ColName);

        /// <summary>
        /// Function to find Maximum of Datatble
        /// </summary>
        [OperationContract]
        string Maximum(string dt, string ColName);

        /// <summary>
        /// Function to check Datatble IsBlank or Not
        /// </summary>
        [OperationContract]
        bool IsBlank_DT(string dt, string ColName);

        /// <summary>
        /// Function to check Datatble Zero or Not
        /// </summary>
        [OperationContract]
        bool IsZero_DT(string dt, string ColName);

        /// <summary>
        /// Function to check Datatble Blank or Zero
        /// </summary>
        [OperationContract]
        bool IsBlankOrZero_DT(string dt, string ColName);

        /// <summary>
        /// Function to find Count of Datatble
        /// </summary>
        [OperationContract]
        string Count_DT(string dt, string ColName);

        /// <summary>
        /// Function to find Summary of Datatble
        /// </summary>
        [OperationContract]
        string summary_DT(string dt, string ColName);

        /// <summary>
        /// Function to find SummaryWithSeperator of Datatble
        /// </summary>
        [OperationContract]
        string SummaryWithSeperator_DT(string dt, string ColName, string outputSeperator);

        /// <summary>
        /// Function to find Sum of Datatble
        /// </summary>
        [OperationContract]
        string SumOf_DT(string dt, string ColName);

        /// <summary>
        /// Function to find Duplicte of Datatble
        /// </summary>
        [OperationContract]
        bool IsDuplicate_DT(string dt, string ColName);
        #endregion
    }
}
