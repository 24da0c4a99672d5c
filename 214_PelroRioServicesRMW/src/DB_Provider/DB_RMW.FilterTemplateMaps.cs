/*
 * Turns free-text date phrases into a SQL "between convert(DATE, ...) and convert(DATE, ...)"
 * fragment, updates matching rows of a field-mapping DataTable, strips common connector words from
 * filter text, and reads and writes three filter-mapping tables in the common database. The date
 * parser chooses one branch by the first keyword it finds in the upper-cased text, pulls up to two
 * numbers with a regex, and builds start and end strings; when that leaves both empty, it falls
 * back to counting digits to read one or two years. The database methods share the instance fields
 * strSQL and I_dbConn. Each method creates a fresh StringBuilder and accessor, runs one statement,
 * logs and wraps any exception as PelroRioServiceException, and sets both fields to null in
 * finally. Overlapping calls on one instance would therefore share and clear the same fields.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace PelroRio.Services.RMW.DB_Provider
{
    internal partial class DB_RMW
    {
        /// <summary>
        /// Builds a date-range condition from phrases such as "last week", "3 days ago" or "next
        /// year". Branch order matters: TODAY, TOMORROW and YESTERDAY are tested before the plain
        /// DAY branch, because each contains "DAY". Likewise WEEK is tested before DAY. All
        /// matching is case-insensitive substring matching, so a keyword anywhere in the text
        /// selects its branch. The method returns an empty string when no date could be derived.
        /// </summary>
        public string get_date_from_text(string filter_split_text)
        {
            // An empty string means "not set". The final steps rely on this to choose between no
            // clause, a single day, or a range.
            string start_date = "";
            string end_date = "";
            // today is reused as a scratch variable for every computed date below.
            DateTime today = DateTime.Today;
            //dd-MM-yyyy

            
            if (filter_split_text.ToUpper().Contains("TODAY"))
            {
                // Only the start is set, so the final step copies it to the end and the range is a
                // single day.
                today = DateTime.Today.AddDays(0);
                start_date = today.ToString("dd-MM-yyyy");
            }

            else if (filter_split_text.ToUpper().Contains("TOMORROW"))
            {
                today = DateTime.Today.AddDays(1);
                start_date = today.ToString("dd-MM-yyyy");
            }

            else if (filter_split_text.ToUpper().Contains("YESTERDAY")|| filter_split_text.ToUpper().Contains("PREVIOUS DATE"))
            {
                // "PREVIOUS DATE" is accepted as a synonym here. This branch is reached before
                // MONTH and YEAR are tested.
                today = DateTime.Today.AddDays(-1);
                start_date = today.ToString("dd-MM-yyyy");
            }

            else if (filter_split_text.ToUpper().Contains("MONTH"))
            {
                // reqDate starts as default(DateTime) and is replaced only when NEXT, PREVIOUS or
                // LAST appears in the text.
                DateTime reqDate =  new DateTime();
                if (filter_split_text.ToUpper().Contains("NEXT"))
                {
                    reqDate = today.AddMonths(1);
                }
                else if (filter_split_text.ToUpper().Contains("PREVIOUS") || filter_split_text.ToUpper().Contains("LAST"))
                {
                    reqDate = today.AddMonths(-1);
                }
                else if (filter_split_text.ToUpper().Contains("PREVIOUS") || filter_split_text.ToUpper().Contains("LAST"))
                {
                    reqDate = today.AddMonths(0);
                }


                // Month and day are taken from reqDate. The switch below uses them to find how
                // many days remain until that month ends.
                int monthNumber = Convert.ToInt16(reqDate.Month.ToString());
                int monthDay = Convert.ToInt16(reqDate.Day.ToString());
                int NumDateRe = 0;

                // Sets NumDateRe to the month length minus the day of month, with February counted
                // as 28 days. For example, reqDate on day 15 of a 31-day month gives 31 - 15 = 16.
                switch (monthNumber)
                {
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 8:
                    case 10:
                    case 12:
                        NumDateRe = 31 - monthDay;
                        break;
                    case 2:
                        NumDateRe = 28 - monthDay;
                        break;
                    default:
                        NumDateRe = 30 - monthDay;
                        break;
                }


                // The start moves back one month from today and then back monthDay - 1 days,
                // reaching day 1. For example, today on day 15 gives one month back on day 15,
                // minus 14 days, which is day 1.
                today = DateTime.Today.AddMonths(-1);
                today = today.AddDays(-monthDay + 1);
                start_date = today.ToString("dd-MM-yyyy");

                // The end starts from the same point and moves forward NumDateRe days. Continuing
                // the example, day 15 + 16 is day 31 of that month.
                today = DateTime.Today.AddMonths(-1);
                today = today.AddDays(NumDateRe);
                end_date = today.ToString("dd-MM-yyyy");

            }


            else if (filter_split_text.ToUpper().Contains("YEAR"))
            {
                // reqDate starts as default(DateTime) and is replaced only when NEXT,
                // PREVIOUS/LAST or THIS is present.
                DateTime reqDate = new DateTime();
                if (filter_split_text.ToUpper().Contains("NEXT"))
                {
                    reqDate= today.AddYears(1);
                }
                else if (filter_split_text.ToUpper().Contains("PREVIOUS") || filter_split_text.ToUpper().Contains("LAST"))
                {
                    reqDate = today.AddYears(-1);
                }
                else if (filter_split_text.ToUpper().Contains("THIS"))
                {
                    reqDate = today.AddYears(0);
                }

                // The whole calendar year is written in "dd-MMM-yyyy" form instead of dd-MM-yyyy.
                // Both forms go into the SQL convert(DATE, ...) call. The number handling below
                // overwrites these values whenever the text contains a number.
                start_date = "01-Jan-"+ reqDate.Year.ToString();
                end_date = "31-Dec-" + reqDate.Year.ToString();

                // The regex takes the first two numeric tokens, and a decimal part is allowed.
                // Convert.ToInt32 later throws a FormatException on a token such as "1.5".
                string[] split_number = { "", "" };
                System.Text.RegularExpressions.Match m;
                m = System.Text.RegularExpressions.Regex.Match(filter_split_text, @"\d+(\.\d+)?");
                if (m.Success)
                {
                    split_number[0] = m.Value;
                }
                m = m.NextMatch();
                if (m.Success)
                {
                    split_number[1] = m.Value;
                }

                // One number N: AFTER gives today + N years up to a fixed end-date literal. BEFORE
                // gives today to today + N years, and AGO gives today - N years to today. Anything
                // else also gives today to today + N years. For example, "2 years ago" gives today
                // - 2 years to today.
                if((split_number[0]!="") &&(split_number[1] == ""))
                {
                    if (filter_split_text.ToUpper().Contains("AFTER"))
                    {
                        today = DateTime.Today.AddYears(Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        end_date = "31-Dec-2169";
                    }
                    else if (filter_split_text.ToUpper().Contains("BEFORE"))
                    {
                        today = DateTime.Today.AddYears(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddYears(Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else if (filter_split_text.ToUpper().Contains("AGO"))
                    {
                        today = DateTime.Today.AddYears(-Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddYears(0);
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else
                    {
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddYears(Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }


                }
                else if ((split_number[0] != "") &&(split_number[1] != ""))
                {
                    // Two numbers: AFTER ignores both numbers and runs from today to the fixed
                    // end-date literal. The other cases use the second number for one bound and
                    // the first for the other.
                    if (filter_split_text.ToUpper().Contains("AFTER"))
                    {
                        today = DateTime.Today.AddYears(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        end_date = "31-Dec-2169";
                    }
                    else if (filter_split_text.ToUpper().Contains("BEFORE"))
                    {
                        today = DateTime.Today.AddYears(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddYears(Convert.ToInt32(split_number[1]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else if (filter_split_text.ToUpper().Contains("AGO"))
                    {
                        // For example, "2 to 5 years ago" gives start today - 5 and end today - 2.
                        // No swap happens in this branch, so the order of the numbers in the text
                        // decides which bound is earlier.
                        today = DateTime.Today.AddYears(-Convert.ToInt32(split_number[1]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddYears(-Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else
                    {
                        today = DateTime.Today.AddYears(Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddYears(Convert.ToInt32(split_number[1]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    
                }

                
            }


            else if (filter_split_text.ToUpper().Contains("WEEK"))
            {

                // The week branch extracts numbers the same way the year branch does.
                string[] split_number = { "", "" };
                System.Text.RegularExpressions.Match m;
                m = System.Text.RegularExpressions.Regex.Match(filter_split_text, @"\d+(\.\d+)?");
                if (m.Success)
                {
                    split_number[0] = m.Value;
                }
                m = m.NextMatch();
                if (m.Success)
                {
                    split_number[1] = m.Value;
                }

                today = DateTime.Today;
                // DayOfWeek.ToString() returns the enum name, which is independent of culture. The
                // switch maps it to Monday = 1 through Sunday = 7, so weeks run Monday to Sunday.
                string todayweel_day = today.DayOfWeek.ToString();
                int todayweekNumber = 1 ;

                switch (todayweel_day.ToUpper())
                {
                    case "SUNDAY":
                        todayweekNumber = 7;
                        break;
                    case "MONDAY":
                        todayweekNumber = 1;
                        break;
                    case "TUESDAY":
                        todayweekNumber = 2;
                        break;
                    case "WEDNESDAY":
                        todayweekNumber = 3;
                        break;
                    case "THURSDAY":
                        todayweekNumber = 4;
                        break;
                    case "FRIDAY":
                        todayweekNumber = 5;
                        break;
                    case "SATURDAY":
                        todayweekNumber = 6;
                        break;

                }
                
                

                if ((split_number[0] == "") && (split_number[1] == ""))
                {
                    if (filter_split_text.ToUpper().Contains("PREVIOUS") || filter_split_text.ToUpper().Contains("LAST"))
                    {
                        // Previous week: on a Wednesday (n = 3), start is today - 9, the previous
                        // Monday, and end is today - 3, the previous Sunday.
                        today = DateTime.Today.AddDays(-6 - todayweekNumber);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(-todayweekNumber);
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    // These are separate ifs, not else-ifs. If the text contains more than one of
                    // PREVIOUS/LAST, THIS and NEXT, the later block overwrites the earlier result.
                    if (filter_split_text.ToUpper().Contains("THIS"))
                    {
                        // This week: on a Wednesday, start is today - 2 (Monday) and end is today
                        // + 4 (Sunday).
                        today = DateTime.Today.AddDays(-todayweekNumber + 1);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 - todayweekNumber);
                        end_date = today.ToString("dd-MM-yyyy");
                    }

                    if (filter_split_text.ToUpper().Contains("NEXT"))
                    {
                        // Next week adds 7 to both bounds of this week. On a Wednesday that gives
                        // today + 5 to today + 11.
                        today = DateTime.Today.AddDays(-todayweekNumber + 1 + 7);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 - todayweekNumber + 7);
                        end_date = today.ToString("dd-MM-yyyy");
                    }

                }
                else if ((split_number[0] != "") && (split_number[1] == ""))
                {
                    // Start and end are the same day, 7N days back. For example, "2 weeks ago"
                    // selects only the single day today - 14. BEFORE is matched here as well as
                    // AGO and LAST.
                    if (filter_split_text.ToUpper().Contains("AGO") || filter_split_text.ToUpper().Contains("BEFORE") || filter_split_text.ToUpper().Contains("LAST"))
                    {
                        today = DateTime.Today.AddDays(-7 * Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(-7 * Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");

                    }
                    else if (filter_split_text.ToUpper().Contains("AFTER")) 
                    {
                        // AFTER N weeks gives a seven-day window beginning 7N days ahead. For
                        // example, "after 2 weeks" gives today + 14 to today + 21.
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[0])  + 7);
                        end_date = today.ToString("dd-MM-yyyy");

                    }
                    else if (filter_split_text.ToUpper().Contains("BEFORE"))
                    {
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else
                    {
                        // With no direction word, the result is the same window as AFTER.
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[0])  + 7);
                        end_date = today.ToString("dd-MM-yyyy");

                    }
                }
                else if ((split_number[0] != "") && (split_number[1] != "") )
                {

                    // The swap puts the smaller number in [0], so the computed ranges below run in
                    // ascending order whichever way the numbers were written.
                    if (Convert.ToInt32(split_number[0]) > Convert.ToInt32(split_number[1]) )
                    {
                        string swaped_number = split_number[0];
                        split_number[0] = split_number[1];
                        split_number[1] = swaped_number;
                    }

                    if (filter_split_text.ToUpper().Contains("AGO") || filter_split_text.ToUpper().Contains("BEFORE") || filter_split_text.ToUpper().Contains("LAST"))
                    {
                        // For example, "2 to 4 weeks ago" gives start today - 28 and end today -
                        // 14.
                        today = DateTime.Today.AddDays(-7 * Convert.ToInt32(split_number[1]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(-7 * Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");

                    }
                    else if (filter_split_text.ToUpper().Contains("AFTER"))
                    {
                        // Forward range: "2 to 4 weeks" gives today + 14 to today + 28.
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[1]));
                        end_date = today.ToString("dd-MM-yyyy");

                    }
                    else if (filter_split_text.ToUpper().Contains("BEFORE"))
                    {
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[1]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else
                    {
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(7 * Convert.ToInt32(split_number[1]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                }
                
            }

            else if (filter_split_text.ToUpper().Contains("DAY"))
            {
                // The DAY branch is also reached by any other word containing "DAY" that earlier
                // branches did not catch. Without numbers it sets nothing, and the year fallback
                // below runs.
                string[] split_number = { "", "" };
                System.Text.RegularExpressions.Match m;
                m = System.Text.RegularExpressions.Regex.Match(filter_split_text, @"\d+(\.\d+)?");
                if (m.Success)
                {
                    split_number[0] = m.Value;
                }
                m = m.NextMatch();
                if (m.Success)
                {
                    split_number[1] = m.Value;
                }
                if ((split_number[0] != "")   &&( split_number[1] == ""))
                {
                    // One number with AFTER: the start is today itself rather than today + N, and
                    // the end is the fixed end-date literal.
                    if (filter_split_text.ToUpper().Contains("AFTER"))
                    {
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        end_date = "31-Dec-2169";
                    }
                    else if (filter_split_text.ToUpper().Contains("BEFORE"))
                    {
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else if (filter_split_text.ToUpper().Contains("AGO"))
                    {
                        // AGO gives a single day N days back. For example, "3 days ago" gives
                        // today - 3 for both bounds.
                        today = DateTime.Today.AddDays(-Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(-Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else 
                    {
                        // With no direction word, the range runs from today to today + N days.
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }


                }
                else if ((split_number[0] != "") && (split_number[1] != ""))
                {
                    if (filter_split_text.ToUpper().Contains("AFTER"))
                    {
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        end_date = "31-Dec-2169";
                    }
                    else if (filter_split_text.ToUpper().Contains("BEFORE"))
                    {
                        today = DateTime.Today.AddDays(0);
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(Convert.ToInt32(split_number[1]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else if (filter_split_text.ToUpper().Contains("AGO"))
                    {
                        // "3 to 7 days ago" gives today - 7 to today - 3. There is no swap here,
                        // so the order of the numbers in the text decides the bounds.
                        today = DateTime.Today.AddDays(-Convert.ToInt32(split_number[1]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(-Convert.ToInt32(split_number[0]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }
                    else 
                    {
                        today = DateTime.Today.AddDays(Convert.ToInt32(split_number[0]));
                        start_date = today.ToString("dd-MM-yyyy");
                        today = DateTime.Today.AddDays(Convert.ToInt32(split_number[1]));
                        end_date = today.ToString("dd-MM-yyyy");
                    }

                }
            }

            // This fallback runs only when no branch set a date. It counts every digit in the
            // whole text to decide whether the text holds one four-digit year or two.
            if ((start_date == "") && (end_date == ""))
            {
                int number_count = 0;
                char[] split_chars = filter_split_text.ToCharArray();
                string number1 = "";
                string number2 = "";

                for (int ii = 0; ii < split_chars.Length; ii++)
                {
                    if (Char.IsDigit(split_chars[ii]))
                    {
                        number_count++;
                    }

                }

                // Exactly four digits: the first numeric token is taken as a single year.
                if(number_count == 4)
                {
                    System.Text.RegularExpressions.Match m;
                    m = System.Text.RegularExpressions.Regex.Match(filter_split_text, @"\d+(\.\d+)?");
                    if (m.Success)
                    {
                        number1 = m.Value;
                    }

                }
                else if (number_count == 8)
                {
                    // Exactly eight digits: the first two numeric tokens are taken as two years.
                    System.Text.RegularExpressions.Match m;
                    m = System.Text.RegularExpressions.Regex.Match(filter_split_text, @"\d+(\.\d+)?");
                    if (m.Success)
                    {
                        number1 = m.Value;
                    }
                    m = m.NextMatch();
                    if (m.Success)
                    {
                        number2 = m.Value;
                    }

                    // The swap keeps the years in ascending order. If all eight digits form a
                    // single token, number2 stays empty and Convert.ToInt32("") throws a
                    // FormatException.
                    if (Convert.ToInt32(number1)> Convert.ToInt32(number2))
                    {
                        //swap
                        string nutmber_temp = number1;
                        number1 = number2;
                        number2 = nutmber_temp;
                    }
                }

                // Two years span 1 January of the first year to 31 December of the second.
                if ((number1 != "")&& (number2 != ""))
                {
                    start_date = "01-Jan-"+number1;
                    end_date = "31-Dec-"+number2;
                }
                else if ((number1!= "") &&( number2== ""))
                {
                    // AFTER a year runs from 1 January of that year to the fixed end-date literal.
                    if (filter_split_text.ToUpper().Contains("AFTER"))
                    {
                        start_date = "01-Jan-" + number1;
                        end_date = "31-Dec-2169";
                    }
                    else if (filter_split_text.ToUpper().Contains("BEFORE"))
                    {
                        // BEFORE a year runs from today to 31 December of that year.
                        today = DateTime.Today.AddDays(0);
                        start_date = start_date = today.ToString("dd-MM-yyyy");
                        end_date = "31-Dec-" + number1;
                    }
                    else 
                    {
                        // A bare year covers that whole calendar year.
                        start_date = start_date = "01-Jan-" + number1;
                        end_date = end_date = "31-Dec-" + number1;
                    }
                }
                    

            }


            // An empty result means no date condition at all.
            if ((start_date == "") && (end_date == ""))
            {
                return "";
            }
            else
            {
                if ((start_date != "") && (end_date == ""))
                {
                    // Start-only results, such as TODAY, TOMORROW and YESTERDAY, become a
                    // single-day range.
                    end_date = start_date;
                }

                // The fragment begins with a space and contains no column name, so it must be
                // appended after a date column expression in the caller's SQL.
                return " between convert(DATE, '" + start_date + "') and convert(DATE, '" + end_date + "')";
            }
        }


        /// <summary>
        /// Matches Field_name case-insensitively by upper-casing both sides. Every matching row,
        /// not only the first, gets the new Field_value and Remark. If nothing matches, the table
        /// is unchanged. Rows whose Field_name is DBNull compare as an empty string.
        /// </summary>
        public void update_all_mapping_dataTable(ref DataTable all_mapping_dataTable, string filter_name, string filter_value, string remark_refine_search)
        {

            for (int count = 0; count< all_mapping_dataTable.Rows.Count;count++)
            {

                if (all_mapping_dataTable.Rows[count]["Field_name"].ToString().ToUpper()== filter_name.ToUpper())
                {
                    all_mapping_dataTable.Rows[count]["Field_value"] = filter_value;
                    all_mapping_dataTable.Rows[count]["Remark"] =  remark_refine_search;
                }
            }

            
        }

        public string remove_connector_words(string filter_text)
        {

            // "the" appears twice in the list, which has no effect because Except works on sets.
            List <string> standard_Connector_words= new List<string> (new string []{ "i","a", "about", "an", "and", "are", "as", "at", "be", "by", "com", "de", "en", "for", "from", "how", "in", "is", "it", "la", "of", "on", "or", "that", "the", "this", "to", "was", "what", "when", "where", "who", "will", "with", "und", "the", "www" });
            // The text is split on spaces and basic punctuation, with empty entries dropped, and
            // the words are rejoined with single spaces. Except is a set difference with the
            // default case-sensitive comparer. Capitalised words such as "The" are kept, and
            // repeated words in the text collapse to their first occurrence, so "a b b" becomes
            // "b".
            string return_sting =  string.Join (" ",filter_text.Split(new[] { ' ', ',', '.', '?', '!', ':' }, StringSplitOptions.RemoveEmptyEntries).Except(standard_Connector_words));


            return return_sting;
        }

        


        /// <summary>
        /// Updates the row with the given WTM_ID when insert_update is "U", ignoring case and
        /// surrounding whitespace. Any other value inserts a new row and ignores WTM_ID. Returns
        /// whatever ExecuteSQL reports.
        /// </summary>
        public bool DB_Insert_update_FilterTemplateMap(string template_name,string template_code , string template_keywords , string insert_update,string WTM_ID)
        {
            // strSQL and I_dbConn are instance fields. They are replaced here and cleared in
            // finally, so each call starts fresh.
            strSQL = new StringBuilder();
            bool return_bool;

            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if( insert_update.ToUpper().Trim()=="U")
                {
                    strSQL.AppendLine(" update  ");
                    // The "db..table" three-part name places the table in the common database's
                    // default schema. with(rowlock) asks SQL Server for row-level locks.
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_Map_for_filter with(rowlock) ");
                    strSQL.AppendLine(" set  WTM_Template_Name = @template_name ");
                    strSQL.AppendLine(" , WTM_Template_Code = @template_code  ");
                    strSQL.AppendLine(" , WTM_Template_Keywords = @template_keywords  ");
                    strSQL.AppendLine(" where WTM_ID = @WTM_ID  ");


                    // WTM_ID arrives as a string but is bound as DbType.Int32.
                    IDbDataParameter[] parms = new IDbDataParameter[4];
                    parms[0] = this.I_dbConn.GetINParameter("@template_name", template_name, DbType.String);
                    parms[1] = this.I_dbConn.GetINParameter("@template_code", template_code, DbType.String);
                    parms[2] = this.I_dbConn.GetINParameter("@template_keywords", template_keywords, DbType.String);
                    parms[3] = this.I_dbConn.GetINParameter("@WTM_ID", WTM_ID, DbType.Int32);


                    return_bool = I_dbConn.ExecuteSQL(strSQL.ToString(), parms);
                }
                else
                {
                    strSQL.AppendLine(" insert into ");
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_Map_for_filter with(rowlock) ");
                    strSQL.AppendLine(" (WTM_Template_name,WTM_Template_Code,WTM_Template_Keywords) ");
                    strSQL.AppendLine("  values (@template_name,@template_code,@template_keywords) ");

                    // The insert binds only the three content columns.
                    IDbDataParameter[] parms = new IDbDataParameter[3];
                    parms[0] = this.I_dbConn.GetINParameter("@template_name", template_name, DbType.String);
                    parms[1] = this.I_dbConn.GetINParameter("@template_code", template_code, DbType.String);
                    parms[2] = this.I_dbConn.GetINParameter("@template_keywords", template_keywords, DbType.String);
                    


                    return_bool = I_dbConn.ExecuteSQL(strSQL.ToString(), parms);
                }

                
                
            }
            catch (Exception ex)
            {
                // The failure is logged with the method name, then rethrown wrapped around the
                // original exception.
                this.oLogger.LogErrorMessage("Error in function 'DB_Insert_update_FilterTemplateMap' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // This runs on success, on failure, and after return statements inside try, so the
                // fields never keep a stale accessor or statement.
                this.I_dbConn = null;
                strSQL = null;
            }

            return return_bool;
        }


        /// <summary>
        /// Returns every row of the template map table. The return sits inside try, so finally
        /// still clears the shared fields afterwards.
        /// </summary>
        public DataTable DB_Get_FilterTemplateMap()
        {
            strSQL = new StringBuilder();
            DataTable filter_list_DataTable = new DataTable("DUMMY");

            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" select * from ");
                // DB_Com_Methods.WNLC() is appended directly after the table name.
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_Map_for_filter " + DB_Com_Methods.WNLC());

                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_FilterTemplateMap' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                this.I_dbConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Returns every row of the filter-fields map table, following the same pattern as the
        /// template read.
        /// </summary>
        public DataTable DB_Get_FilterFieldsMap()
        {
            strSQL = new StringBuilder();
            DataTable filter_list_DataTable = new DataTable("DUMMY");

            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" select * from ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Filter_Fields_Map_for_filter " + DB_Com_Methods.WNLC());

                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_FilterFieldsMap' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                this.I_dbConn = null;
                strSQL = null;
            }
        }



        /// <summary>
        /// Same insert-or-update pattern as the template map. Here "U" updates the row matching ID,
        /// and any other value inserts filter_name, filter_keywords and filter_type.
        /// </summary>
        public bool DB_Insert_update_FilterFieldsMap(string filter_name, string filter_keywords, string filter_type, string insert_update,string ID )
        {
            strSQL = new StringBuilder();
            bool return_bool;

            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (insert_update.ToUpper().Trim() == "U")
                {
                    strSQL.AppendLine(" update  ");
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Filter_Fields_Map_for_filter  with(rowlock) ");
                    strSQL.AppendLine(" set  filter_name = @filter_name ");
                    strSQL.AppendLine(" , filter_keywords = @filter_keywords  ");
                    strSQL.AppendLine(" , filter_type = @filter_type  ");
                    strSQL.AppendLine(" where ID = @ID  ");


                    IDbDataParameter[] parms = new IDbDataParameter[4];
                    parms[0] = this.I_dbConn.GetINParameter("@filter_name", filter_name, DbType.String);
                    parms[1] = this.I_dbConn.GetINParameter("@filter_keywords", filter_keywords, DbType.String);
                    parms[2] = this.I_dbConn.GetINParameter("@filter_type", filter_type, DbType.String);
                    // ID is passed as a string and bound as DbType.Int32.
                    parms[3] = this.I_dbConn.GetINParameter("@ID", ID, DbType.Int32);

                    return_bool = I_dbConn.ExecuteSQL(strSQL.ToString(), parms);
                }
                else
                {
                    strSQL.AppendLine(" insert into ");
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Filter_Fields_Map_for_filter with(rowlock) ");
                    strSQL.AppendLine(" (filter_name,filter_keywords,filter_type) ");
                    strSQL.AppendLine("  values (@filter_name,@filter_keywords,@filter_type) ");

                    IDbDataParameter[] parms = new IDbDataParameter[3];
                    parms[0] = this.I_dbConn.GetINParameter("@filter_name", filter_name, DbType.String);
                    parms[1] = this.I_dbConn.GetINParameter("@filter_keywords", filter_keywords, DbType.String);
                    parms[2] = this.I_dbConn.GetINParameter("@filter_type", filter_type, DbType.String);


                    return_bool = I_dbConn.ExecuteSQL(strSQL.ToString(), parms);
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Insert_update_FilterFieldsMap' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                this.I_dbConn = null;
                strSQL = null;
            }

            return return_bool;
        }


        /// <summary>
        /// Returns every row of the table that links templates to filter fields, following the same
        /// read pattern and cleanup.
        /// </summary>
        public DataTable DB_Get_FilterTemplateFieldsMap()
        {
            strSQL = new StringBuilder();
            DataTable filter_list_DataTable = new DataTable("DUMMY");

            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" select * from ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_And_Filter_Fields_Map_for_filter " + DB_Com_Methods.WNLC());

                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_FilterTemplateFieldsMap' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                this.I_dbConn = null;
                strSQL = null;
            }
        }

    }
}
