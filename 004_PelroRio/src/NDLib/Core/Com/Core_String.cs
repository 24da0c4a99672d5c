namespace PelroRio.NDLib.Core.Com
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    
    
    /// <summary>
    /// Static helpers for quoting SQL text, searching text and converting between text, binary
    /// strings and bytes.
    /// </summary>
    public class Core_String
    {
        public Core_String()
        {
        }
    /// <summary>
    /// Returns the string enclosed in String constant Quotes
    /// </summary>
    /// <param name="s">String</param>
    /// <returns>Quoted string</returns>
    public static string QuotedString(string s)
    {
        // Quotes are doubled before wrapping, so "O'Neil" gives 'O''Neil'.
        return ("'" + Core_String.ChkApostrophe(s) + "'");
    }


       /// <summary>
    /// Doubles up single apostrophes in a string
    /// </summary>
    /// <param name="s">The string to process</param>
    /// <returns>string</returns>
    /// <remarks>
    /// Encodes any single quote characters in the string (for passing to SQL)
    /// </remarks>
    public static string ChkApostrophe(string s)
    {
        string result;
        // Null and "" both give an empty string; other input is also trimmed before quotes are
        // doubled.
        if (Operators.CompareString(s, "", false) <= 0)
        {
            result = string.Empty;
            return result;
        }

        result = s.Trim().Replace("'", "''");
        return result;
    }

        /// <summary>
        /// This function replaces doubled single quotes with a single quote for a given input
        /// </summary>
        public static string RemoveEscapeCharacter(string I_strPwd)
        {
            string f;
            // This undoes ChkApostrophe: each "''" pair becomes one quote, and text with no pair
            // is returned as is.
            if ((Strings.InStr(1, I_strPwd, "''", CompareMethod.Binary) > 0))
            {
                int intIndex;
                int intLastIndex;
                var tTempString = "";
                intLastIndex = Strings.Len(I_strPwd)-1;
                for (intIndex = 0; intIndex <= intLastIndex; intIndex = checked(intIndex + 1))
                {
                    if (string.Equals((Strings.Mid(I_strPwd, (intIndex + 1), 2)),"''", StringComparison.Ordinal))
                    {
                        tTempString = tTempString + Strings.Mid(I_strPwd, (intIndex + 1), 1);
                        // Skipping the second quote of a pair means "''''" gives "''", not "'".
                        intIndex = (intIndex + 1);
                    }
                    else
                    {
                        tTempString = tTempString + Strings.Mid(I_strPwd, (intIndex + 1), 1);
                    }
                }
                f = tTempString;
            }
            else
            {
                f = I_strPwd;
            }
            return f;
        }
        
        /// <summary>
        /// This function is to convert the Tilda Sting to Space String.
        /// </summary>
        public static  string T2S(string s)
        {
            return s.Replace("~", " ");
            
        }
    
    /// <summary>
    /// Method Name: gFixSQLString
    /// This method works as follows: Checks the content of strChangeString, 
    /// for sigle qoutes, and makes those single quotes to two single quotes
    /// to make the string compatible with SQLServer.
    /// </summary>
    /// <param name="strSqlString">
    ///  String to be checked and converted to make it compatible with SQLServer
    /// </param>
    public static string gFixSQLString(string strSqlString)
    {
        string result;
        if (Information.IsNothing(strSqlString))
        {
            result = "";
            return result;
        }
        try
        {
            var strTemp = "";
            int lngPosition = Strings.InStr(strSqlString, "'", CompareMethod.Binary);
            // Each turn moves the text up to and including the quote handled into strTemp and
            // searches the rest; a run of quotes is handled in one step.
            while (lngPosition > 0)
            {
                var lngCountQuotes = 0;
                int lngLength = Strings.Len(strSqlString);
                // Counts how many quotes follow in a row from lngPosition; the loop stops at the
                // first non-quote.
                for (var lngIndex = 0; lngIndex <= lngLength; lngIndex = checked(lngIndex + 1))
                {
                    if (!string.Equals(Strings.Mid(strSqlString, (lngPosition + lngIndex), 1), "'", StringComparison.Ordinal))
                    {
                        break;
                    }
                    lngCountQuotes = checked(lngCountQuotes + 1);
                }
                // A pair next to a comma, bracket, space or the end is taken as an empty literal
                // or a closing quote joined to an escaped one, so only one quote is added.
                if ((lngCountQuotes == 2))
                {
                    var strQuote = Strings.Mid(strSqlString, (lngPosition + 2), 1);
                    if (string.Equals(strQuote, ",", StringComparison.Ordinal)
                        || string.Equals(strQuote, ")", StringComparison.Ordinal)
                        || string.Equals(strQuote, "", StringComparison.Ordinal)
                        || string.Equals(strQuote, " ", StringComparison.Ordinal))
                    {
                        if ((lngPosition == 1))
                        {
                            strTemp = Strings.Trim(strTemp + Strings.Left(strSqlString, lngPosition) + "'");
                            strSqlString = Strings.Mid(strSqlString, lngPosition + 1, Strings.Len(strSqlString) - lngPosition);
                        }
                        else
                        {
                            strQuote = Strings.Mid(strSqlString, (lngPosition - 1), 1);
                            if (string.Equals(strQuote, ",", StringComparison.Ordinal)
                                || string.Equals(strQuote, "(", StringComparison.Ordinal)
                                || string.Equals(strQuote, "", StringComparison.Ordinal)
                                || string.Equals(strQuote, " ", StringComparison.Ordinal))
                            {
                                strTemp = Strings.Trim(strTemp + Strings.Left(strSqlString, lngPosition) + "'");
                                strSqlString = Strings.Mid(strSqlString, lngPosition + 1, Strings.Len(strSqlString) - lngPosition);
                            }
                            else
                            {
                                strTemp = Strings.Trim(strTemp + Strings.Left(strSqlString, (lngPosition + 1)));
                                strSqlString = Strings.Mid(strSqlString, lngPosition + 2, Strings.Len(strSqlString) - lngPosition - 1);
                            }
                        }
                    }
                    else
                    {
                        strTemp = Strings.Trim(strTemp + Strings.Left(strSqlString, (lngPosition + 1)));
                        strSqlString = Strings.Mid(strSqlString, lngPosition + 2, Strings.Len(strSqlString) - lngPosition - 1);
                    }
                }
                else
                if ((lngCountQuotes % 2 != 0))
                {
                    strTemp = Strings.Trim(strTemp + Strings.Left(strSqlString, lngPosition) + "'");
                    strSqlString = Strings.Mid(strSqlString, (lngPosition + 1), Strings.Len(strSqlString) - lngPosition);
                }
                else
                {
                    // An even run other than two is treated as already escaped and copied as is.
                    strTemp = Strings.Trim(strTemp + Strings.Left(strSqlString, (lngPosition + lngCountQuotes - 1)));
                    strSqlString = Strings.Mid(strSqlString, lngPosition + lngCountQuotes, Strings.Len(strSqlString) - lngPosition - lngCountQuotes + 1);
                }

                lngPosition = Strings.InStr(strSqlString, "'", CompareMethod.Binary);
            }
            // Each Trim above drops spaces at the join points, so spaces next to quotes can be
            // lost.
            result = strTemp + strSqlString;
            return result;
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            throw;
        }
    }

    /// <summary>
    /// This function check a certain sub string occurrence in a string.
    /// </summary>
    /// <param name="SourceString"></param>
    /// <param name="DestString"></param>
    /// <returns>returns the index (base 0, followed industry standard) or -1(when nothing was found).</returns>
    public static int SubStringIndex(string SourceString, string DestString)
    {
        var intIndex = SourceString.IndexOf(DestString);
        // IndexOf returns 0 for an empty search string; that case, and an all-space one, gives -1
        // unless both strings are equal.
        if ((intIndex == 0) && !string.Equals(SourceString, DestString, StringComparison.Ordinal))
        {
            if (string.IsNullOrEmpty(DestString) || Strings.Trim(DestString).Length == 0)
            {
                intIndex = -1;
            }
        }

        return intIndex;
    }

    
    /// <summary>
    /// This function check a certain sub string occurrence in a string.
    /// </summary>
    /// <param name="SourceString"></param>
    /// <param name="DestString"></param>
    /// <returns>returns true when the sub string occurrence is TRUE of FALSE otherwise.</returns>
    public static  bool SubStringExists(string SourceString, string DestString)
    {
        bool f = SourceString.Contains(DestString);
        if (f && !string.Equals(SourceString, DestString, StringComparison.Ordinal))
        {
            if (string.IsNullOrEmpty(DestString) || string.Equals(DestString, "", StringComparison.Ordinal))
            {
                f = false;
            }
        }
        return f;
    }


    /// <summary>
    /// Finds the number of occurances of the SearchString in Source string
    /// </summary>
    /// <param name="SearchString">String whose occurances need to be found</param>
    /// <param name="SourceString">The string where the SearchString is to be searched</param>
    /// <returns>number of occurances of SearchString in SourceString</returns>
    public static int FindOccurance(string SearchString, string SourceString)
    {
        int result;
        if (string.IsNullOrEmpty(SearchString))
        {
            result = -1;
            return result;
        }

        if (string.IsNullOrEmpty(SourceString))
        {
            result = -1;
            return result;
        }

        try
        {
            // Removed length divided by search length gives the count of non-overlapping matches:
            // "aa" in "aaaaa" gives 2.
            result = (int)Math.Round((SourceString.Length - Strings.Replace(SourceString, SearchString, "", 1, -1, CompareMethod.Binary).Length) / (double)SearchString.Length);
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            result = 0;
            ProjectData.ClearProjectError();
        }

        return result;
    }


    /// <summary>
    /// Function to convert the given text to Binary Representation.
    /// </summary>
    /// <param name="Text">Given Text</param>
    /// <param name="Separator">Separator to be used for tokenizing the representation.</param>
    /// <returns>Binary Representation of the given text.</returns>
    public static string TextToBinary(string Text, string Separator = " ")
    {
        string result;

        string strSep = "";

        try
        {
            var sb = new StringBuilder();

            // ASCII encoding turns non-ASCII characters into '?' before conversion.
            var bytes = Encoding.ASCII.GetBytes(Text);

            foreach (byte b in bytes)
            {
                sb.Append(strSep);
                // Each byte is padded to 8 bits, so "A" gives "01000001".
                sb.Append(Convert.ToString(b, 2).PadLeft(8, '0'));
                strSep = Separator;
            }

            result = sb.ToString();
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            result = "00000000";
            ProjectData.ClearProjectError();
        }

        return result;
    }

    /// <summary>
    /// Function to convert the given binary text to string representation.
    /// </summary>
    /// <param name="BinaryText">Given binary text to be converted to string</param>
    /// <returns>Text generated from it</returns>
    public static string BinaryToText(string BinaryText)
    {
        string result;
        try
        {
            // Every character but 0 and 1 is removed, so any separator works.
            string str = Regex.Replace(BinaryText, "[^01]", "");

            // Length / 8 is rounded, so a trailing group of 4 to 7 bits makes Substring go past
            // the end, the catch fires and "" is returned.
            var b = new byte[(int)Math.Round(str.Length /8d - 1d) + 1];
            for (int i = 0; i <= b.Length-1; i++)
            {
                b[i] = Convert.ToByte(str.Substring(i*8,8), 2);
            }

            result = Encoding.ASCII.GetString(b);
        }
        catch (Exception ex)
        {
            ProjectData.SetProjectError(ex);
            result = "";
            ProjectData.ClearProjectError();
        }
        return result;
    }

    /// <summary>
    /// Function to convert the given string to byte array.
    /// </summary>
    /// <param name="StringToConvert">Given String to be converted to byte array</param>
    /// <returns>byte array for the given input string</returns>
    public static byte[] StringToByte(string StringToConvert)
    {
        char[] arrChar = StringToConvert.ToCharArray();
                
        var arrByteValue = new byte[ arrChar.Length - 1 + 1 ];
        for ( int i = 0; i <= arrChar.Length - 1; i++ )
        {
            // Convert.ToByte throws OverflowException for any character above 255, and a null
            // string throws on the first line.
            arrByteValue[ i ] = Convert.ToByte( arrChar[ i ] );
        }
        return arrByteValue;
    }

    
    }
}
