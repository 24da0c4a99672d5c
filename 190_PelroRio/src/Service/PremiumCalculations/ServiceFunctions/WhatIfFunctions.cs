/*
 * Builds what-if spot paths and reshapes product template rows into one standard row.
 * GenerateSpotPaths parses a scenario string and does one of two things: it reads each scenario's
 * history through the injected DatabaseFunctions, or it stitches shaped segments (including
 * hand-entered, forecast and constrained random-walk ones) into one comma-separated string per
 * scenario. AssignTemplateData copies eleven fields from the first row of a template table, using
 * either a caller-given column list or a per-code mapping. It does this after
 * AddColumnsToTemplateDatatable creates the target columns. The constructor wires up the database
 * helper, the vanna_volga_functions instance and a logger configured from the INI reader.
 */
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    /// <summary>
    /// Holds the database helper used for historical paths and the vanna_volga_functions instance
    /// whose normsinv feeds the FORECAST and GBM random shocks; the counters and strings of each
    /// path build live in locals of GenerateSpotPaths.
    /// </summary>
    public class WhatIfFunctions
    {

        /// <summary>
        /// Injected by the constructor; it is the only source of historical index rows in the
        /// "Period" mode of GenerateSpotPaths.
        /// </summary>
        private DatabaseFunctions oDBFunctions;
        /// <summary>
        /// Created once per instance; GenerateSpotPaths calls its normsinv on uniform draws to
        /// build the FORECAST and GBM shocks. It is public and assignable, so a caller may replace
        /// it.
        /// </summary>
        public vanna_volga_functions oVVA = null;
        /// <summary>
        /// Set in the constructor, but GenerateSpotPaths declares a local of the same name that
        /// shadows it. Reseeding inside that method therefore never touches this field.
        /// </summary>
        public Random random = null;
        /// <summary>
        /// Null until the constructor builds it, which makes the constructor's null check always
        /// pass.
        /// </summary>
        private Logger oLogger=null;

    /// <summary>
    /// userID defaults to "NOUSER" and only labels the logger; the INI reader supplies the log
    /// folder, the level and the file format.
    /// </summary>
    public WhatIfFunctions(DatabaseFunctions _oDBFunctions,  string userID = "NOUSER")
    {
            oDBFunctions = _oDBFunctions;
            oVVA = new vanna_volga_functions();
            random = new Random();
            
            if(oLogger ==null)
            {
                try
                {
                    // Logger settings come from the LOG section: ServiceLogPath is reduced to its
                    // directory, and LogLevel and WriteLogFileFormat are passed as read.
                    oLogger = new Logger(userID, "WhatIfFunctions", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat"), true);
                }
                catch (Exception ex)
                {
                    // Any failure building the configured logger falls back to the "NOUSER" label,
                    // "DEBUG" level and "INTERNAL" format, still reading the log folder from
                    // ServiceLogPath.
                    oLogger = new Logger("NOUSER", "WhatIfFunctions", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath")), false, "DEBUG", "INTERNAL", true);
                }
            }
    }

        /// <summary>
        /// Returns one comma-separated string per scenario in scenarioDetails. When the details
        /// contain "Period", each scenario is a history query, and totaldays is overwritten with
        /// the row count minus one, so the caller sees the last scenario's value. Otherwise each
        /// scenario is split on '/' into shaped segments that run one after another, each starting
        /// from the level where the previous one ended. The string starts with initial_spot and is
        /// cut or padded to totaldays + 1 values. Exceptions are rethrown to the caller.
        /// </summary>
        public string[] GenerateSpotPaths(double initial_spot, double TradeSpot, string ActualtradeDate, string HighLowFlag, ref int totaldays, string scenarioDetails, double Range, bool dist, string assetName, string handInputPath = "")
        {
            try
            {
                double stdev = 0f;
                int jump_days = 0;
                long jump_no = 0;
                long day_no = 0;
                double x_day = 0f;
                int z = 0;
                int k = 0;
                string fixed_prefix = null;
                string[] spot_array = null;
                double spot_path = 0f;
                int noise = 0;
                int number_of_scenarios = 0;
                string[] path_array = null;

                // Removing the space after "#" lets a following "USER..." segment qualify for the
                // next replacement, and the segment then starts exactly with "USER", which the
                // segment parser tests for.
                scenarioDetails = scenarioDetails.Replace("# USER ", "#USER");
                // Scenarios are separated by ")#" in the input; turning that into ")~" lets '~'
                // act as the scenario separator everywhere below. For example, "A(1)#B(2)" becomes
                // the two scenarios "A(1)" and "B(2)".
                scenarioDetails = scenarioDetails.Replace(")#", ")~");
                string[] str;
                int spoth = 0;
                // handInputPath holds the hand-entered paths for USER DEFINED segments, with ';'
                // between paths and '+' between values. It is split again inside that case.
                string[] userInputPath = handInputPath.Split(';');
                int totalpath = userInputPath.Length;
                string tenor = null;
                string day_array = null;
                string str_SpotPath = string.Empty;
                double[] w;
                double maxspot = 0, minspot = 0;
                double targetspot = 0;
                double percentage = 0;
                string sAsset = null;
                var dtExcelData = new DataTable();
                // The scenario count fixes the size of the returned array; a string with no '~'
                // yields one scenario.
                number_of_scenarios = scenarioDetails.Split('~').Length;

                double u=0;
                //For Path dependancy
                spot_array = new string[number_of_scenarios];

                int p = 0;
                string[] y = null;
                // Declared locally, this generator shadows the field of the same name. The GBM
                // branch reassigns it with a fresh seed, and any later FORECAST draws in the same
                // call use that reseeded generator.
                var random = new Random();
                // A single "Period" anywhere in the details switches every scenario to historical
                // mode, and no shaped segments are built.
                if (scenarioDetails.Contains("Period"))
                {
                    number_of_scenarios = scenarioDetails.Split('~').Length;
                    str = scenarioDetails.Split('~');
                    for (int sc_path_i = 0; sc_path_i <= (number_of_scenarios - 1);sc_path_i++)
                    {
                        // Brackets become '/', so piece 1 is the tenor and piece 2 the day
                        // argument. For example, "X(a/b)" becomes "X/a/b/", giving tenor "a" and
                        // day "b". Fewer than three pieces throws IndexOutOfRangeException.
                        string[] spMultiplePeriod = str[sc_path_i].Replace("(", "/").Replace(")", "/").Split('/');
                        tenor = spMultiplePeriod[1];
                        day_array = spMultiplePeriod[2];
                        // assetName must hold at least two comma-separated parts: the second is
                        // the asset passed first to the query, and the first goes in as the last
                        // query argument.
                        sAsset = assetName.Split(Convert.ToChar(","))[1];
                        // FIX, LOW and HIGH pick the query. Any other flag leaves dtExcelData as
                        // it was: the empty table on the first scenario, or the previous
                        // scenario's rows after that. The current totaldays is passed in, so from
                        // the second scenario on it is the previous result's row count minus one.
                        if (HighLowFlag.Equals("FIX"))
                        {
                            dtExcelData = oDBFunctions.GetDateIndependentIndexHistory(sAsset , ActualtradeDate, day_array, Convert.ToInt32(totaldays), tenor, assetName.Split(Convert.ToChar(","))[0]);
                        }
                        if (HighLowFlag.Equals("LOW"))
                        {
                            dtExcelData = oDBFunctions.GetDateIndependentIndexHistoryLow(sAsset, ActualtradeDate, day_array, Convert.ToInt32(totaldays), tenor, assetName.Split(Convert.ToChar(","))[0]);

                        }
                        if (HighLowFlag.Equals("HIGH"))
                        {
                            dtExcelData = oDBFunctions.GetDateIndependentIndexHistoryHigh(sAsset, ActualtradeDate, day_array, Convert.ToInt32(totaldays), tenor, assetName.Split(Convert.ToChar(","))[0]);

                        }
                        // Overwrites the caller's ref totaldays; an empty result gives -1, a
                        // zero-length array and an empty path string.
                        totaldays = dtExcelData.Rows.Count - 1;
                        w = new double[totaldays + 1];

                        for (int dt_count = 0; dt_count <= totaldays;dt_count++)
                        {
                            // Only the first column of each row is used, parsed from its string
                            // form, so a non-numeric or null cell throws FormatException, which is
                            // rethrown.
                            w[dt_count] = Convert.ToDouble(dtExcelData.Rows[dt_count][0].ToString());
                        }


                        str_SpotPath = "";
                        // Values are joined with commas and no trailing comma; for example, rows
                        // 100, 101 and 99 give "100,101,99".
                        for (int dt_count = 0; dt_count <= totaldays;dt_count++)
                        {
                            if (dt_count < totaldays)
                            {
                                str_SpotPath = str_SpotPath + w[dt_count] + ',';
                            }
                            else
                            {
                                str_SpotPath += w[dt_count];
                            }
                        }
                        // Historical strings are not prefixed with initial_spot or resized, unlike
                        // the synthetic ones below.
                        spot_array[sc_path_i] = str_SpotPath;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(handInputPath))
                    {
                        y = handInputPath.Split(Convert.ToChar("+"));
                    }

                    // dist true sets noise to 0, turning off the random jitter added to shaped
                    // points; false keeps a factor of 1.
                    if (dist)
                    {
                        noise = 0;
                    }
                    else
                    {
                        noise = 1;
                    }
                    spoth = 0;
                    // One pass per scenario. p, the USER DEFINED path counter, is declared outside
                    // this loop, so hand-entered paths are consumed in order across all scenarios
                    // in the call.
                    for (; spoth <= (number_of_scenarios - 1); spoth++)
                    {
                        // q counts segments from 1 and tells the separator logic when the last
                        // segment (q == z) is being written.
                        int q = 1;
                        // Every scenario restarts from initial_spot; within a scenario, spot_path
                        // then moves to the last value of each finished segment.
                        spot_path = initial_spot;
                        z = scenarioDetails.Split('~')[spoth].Split('/').Length;
                        path_array = scenarioDetails.Split('~')[spoth].Split('/');
                        // Each non-GBM segment writes 2 * jump_days points (jump_no from
                        // -jump_days + 1 to jump_days), so z segments roughly fill totaldays. For
                        // example, totaldays 252 and z 2 give jump_days 63, or 126 points per
                        // segment before the last-segment adjustment; integer division drops
                        // remainders.
                        jump_days = totaldays / z / 2;
                        string str_spot_path = null;
                        str_spot_path = "";

                        // day_no is the 1-based segment index, and path_array[day_no - 1] is the
                        // segment text.
                        day_no = 1;
                        for (; day_no <= z; day_no++)
                        {
                            jump_no = 0;

                            // A USER segment takes its name from the text before the first '(' and
                            // sets jump_days to totaldays / 2, so it alone spans the whole
                            // horizon. Its stdev and other parameters keep whatever earlier
                            // segments set.
                            if (path_array[day_no - 1].Trim().StartsWith("USER"))
                            {
                                fixed_prefix = path_array[day_no - 1].Trim().Split('(')[0];
                                jump_days = totaldays / 2;
                            }
                            else
                            {

                                // Hyperbola names carry their quadrant in brackets, so the prefix
                                // keeps the first bracket. For example, "Hyperbola(Quadrant1)(2)"
                                // splits on '(' into "Hyperbola", "Quadrant1)" and "2)", giving
                                // the prefix "Hyperbola(Quadrant1)", which upper-cases to a switch
                                // label, and stdev 2. These tests are case-sensitive and, unlike
                                // the USER test, run on the untrimmed text.
                                if (path_array[day_no - 1].StartsWith("Hyper"))
                                {
                                    fixed_prefix = path_array[day_no - 1].Split('(')[0] + "(" + path_array[day_no - 1].Split('(')[1];
                                    stdev = Convert.ToDouble(path_array[day_no - 1].Split('(')[2].Replace(")", ""));
                                }
                                else if (path_array[day_no - 1].Contains("GBM"))
                                {
                                    // GBM segments carry three bracketed numbers, "GBM(s)(p)(t)":
                                    // s scales every step, p is the percent applied to the random
                                    // shock, and t is the target as a percent of initial_spot, or
                                    // -1 for initial_spot itself.
                                    fixed_prefix = path_array[day_no - 1].Split('(')[0];
                                    stdev = Convert.ToDouble(path_array[day_no - 1].Split('(')[1].Split(')')[0]);
                                    percentage = Convert.ToDouble(path_array[day_no - 1].Split('(')[2].Split(')')[0]);
                                    targetspot= Convert.ToDouble(path_array[day_no - 1].Split('(')[3].Split(')')[0]);
                                    if (targetspot == -1)
                                    {
                                        targetspot = initial_spot;
                                    }
                                    else
                                    {
                                        // For example, initial_spot 100 and t 110 give a target of
                                        // 110.
                                        targetspot = targetspot * initial_spot / 100;
                                    }

                                    // The acceptance band around the target widens with the
                                    // relative move still needed from spot_path: under 10% gives
                                    // ±2%, under 50% gives ±5%, under 100% gives ±10%, and
                                    // anything larger gives ±15%. For example, with spot_path 100
                                    // and target 110 the move is exactly 0.1, so the second tier
                                    // applies and the band is 104.5 to 115.5. A target below
                                    // spot_path gives a negative move and the ±2% band.
                                    if (targetspot / spot_path-1 < 0.1)
                                    {
                                        minspot = targetspot * (1 - 0.02);
                                        maxspot = targetspot * (1 + 0.02);
                                    }
                                    else if (targetspot / spot_path - 1 < 0.5)
                                    {
                                        minspot = targetspot * (1 - 0.05);
                                        maxspot = targetspot * (1 + 0.05);
                                    }
                                    else if (targetspot / spot_path - 1 < 1)
                                    {
                                        minspot = targetspot * (1 - 0.1);
                                        maxspot = targetspot * (1 + 0.1);
                                    }
                                    else if (targetspot / spot_path - 1 >= 1)
                                    {
                                        minspot = targetspot * (1 - 0.15);
                                        maxspot = targetspot * (1 + 0.15);
                                    }
                                    else
                                    {
                                        // Reached only when the move is NaN, for example when both
                                        // the target and spot_path are zero, leaving a zero-width
                                        // band at 0.
                                        minspot = 0;
                                        maxspot = 0;
                                    }
                                    
                                }
                                else if(path_array[day_no - 1].Contains("Forecast"))
                                {
                                    // Forecast segments read "Forecast(s)(p)": s scales each step
                                    // and p is the percent applied to the random shock.
                                    fixed_prefix = path_array[day_no - 1].Split('(')[0];
                                    stdev = Convert.ToDouble(path_array[day_no - 1].Split('(')[1].Split(')')[0]);
                                    percentage = Convert.ToDouble(path_array[day_no - 1].Split('(')[2].Split(')')[0]);
                                }
                                else
                                {
                                    // Any other shape reads "Name(s)" and takes s as stdev, the
                                    // amplitude factor in the formulas below; a segment without
                                    // '(' throws IndexOutOfRangeException.
                                    fixed_prefix = path_array[day_no - 1].Split('(')[0];
                                    stdev = Convert.ToDouble(path_array[day_no - 1].Split('(')[1].Replace(")", ""));

                                }
                                // Only the last non-USER segment absorbs the rounding remainder,
                                // so the points reach at least totaldays. For example, totaldays
                                // 250 and z 3 give jump_days 41; that is odd, so the last segment
                                // gets 41 + (250 - 246) + 1 = 46, and the segments write 82 + 82 +
                                // 92 = 256 points, cut back later.
                                if (day_no == z)
                                {
                                    if ((jump_days % 2) == 0)
                                    {
                                        jump_days = jump_days + (totaldays - ((jump_days * z * 2))) + 2;
                                    }
                                    else
                                    {
                                        jump_days = jump_days + (totaldays - ((jump_days * z * 2))) + 1;
                                    }
                                }
                            }

                            // x_day is reset to initial_spot, not spot_path, at the start of every
                            // segment; only FORECAST and the first GBM attempt read this starting
                            // value.
                            x_day = initial_spot;
                            if (!fixed_prefix.Trim().ToUpper().Contains("GBM"))
                            {
                                // jump_no runs from -jump_days + 1 to jump_days, so shapes are
                                // centered on 0 and the segment's final step is jump_no ==
                                // jump_days. For example, jump_days 3 gives -2, -1, 0, 1, 2, 3.
                                jump_no = 0 - jump_days + 1;
                                for (; jump_no <= jump_days; jump_no++)
                                {
                                    // Each case computes x_day as an offset added to spot_path
                                    // below, except USER DEFINED, which sets u directly, and
                                    // FORECAST, whose x_day is the level itself.
                                    switch (fixed_prefix.Trim().ToUpper())
                                    {
                                        case "SIN":
                                            {
                                                // The coefficients reduce to -10 * stdev * Range *
                                                // spot_path times the sine, so the offset is 0 at
                                                // jump_no 0. For example, stdev 1, Range 0.05 and
                                                // spot_path 100 give a factor of -50.
                                                x_day = -20 * stdev * (spot_path / 8) * Math.Sin((jump_no * 3.142857142857143) / jump_days) * Range * 100 / 25;
                                                break;
                                            }
                                        case "REVERSE SIN":
                                            {
                                                // Same scale, +10 * stdev * Range * spot_path, with
                                                // the opposite sign to SIN.
                                                x_day = 20 * (spot_path / 8) * stdev * Math.Sin((jump_no * 3.14) / jump_days) * Range * 100 / 25;
                                                break;
                                            }
                                        case "COS":
                                            {
                                                // Reduces to -10 * stdev * Range * spot_path * (1 +
                                                // cos), so the deepest point is at jump_no 0, where
                                                // 1 + cos is 2; with stdev 1, Range 0.05 and
                                                // spot_path 100 that is -100.
                                                x_day = -20 * stdev * (spot_path / 8) * (1 + Math.Cos((jump_no * 3.14) / jump_days)) * Range * 100 / 25;
                                                break;
                                            }
                                        case "REVERSE COS":
                                            {
                                                // The same magnitude as COS with a positive sign,
                                                // highest at jump_no 0.
                                                x_day = 20 * (spot_path / 8) * stdev * (1 + Math.Cos((jump_no * 3.14) / jump_days)) * Range * 100 / 25;
                                                break;
                                            }
                                        case "NIKE":
                                            {
                                                // Piecewise linear. Since 20 * 0.21 / 25 is 0.168,
                                                // the first part is -0.168 * stdev * Range *
                                                // spot_path * (jump_no + jump_days), falling while
                                                // jump_no / jump_days ≤ -1/3. The rest, 0.084 *
                                                // stdev * Range * spot_path * (jump_no - jump_days),
                                                // climbs back to 0 at jump_no == jump_days at half
                                                // the slope. For example, with jump_days 30 the turn
                                                // is at jump_no -10, where the offset per unit of
                                                // stdev * Range * spot_path is -3.36.
                                                if ((jump_no / (double)jump_days) <= -0.3333333333333333d)
                                                {
                                                    x_day = 20 * stdev * -0.21 * (jump_no + jump_days) * Range / 25.0d * spot_path;
                                                }
                                                else
                                                {
                                                    x_day = 20 * stdev * 0.105 * (jump_no - jump_days) * Range / 25.0d * spot_path;
                                                }
                                                break;
                                            }
                                        case "REVERSE NIKE":
                                            {
                                                // NIKE with signs flipped: it rises over the first
                                                // third, then falls back to 0 at half the slope.
                                                if ((jump_no / (double)jump_days) <= -0.3333333333333333d)
                                                {
                                                    x_day = 20 * stdev * 0.21 * (jump_no + jump_days) * Range / 25.0d * spot_path;
                                                }
                                                else
                                                {
                                                    x_day = 20 * stdev * -0.105 * (jump_no - jump_days) * Range / 25.0d * spot_path;
                                                }
                                                break;
                                            }
                                        case "NIKE MIRROR":
                                            {
                                                // The break moves to jump_no / jump_days ≤ +1/3. The
                                                // first part, -0.084 * stdev * Range * spot_path *
                                                // (jump_no + jump_days), falls slowly over two
                                                // thirds of the segment; then 0.168 * stdev * Range
                                                // * spot_path * (jump_no - jump_days) returns to 0
                                                // at twice the slope.
                                                if ((jump_no / (double)jump_days) <= 0.3333333333333333d)
                                                {
                                                    x_day = 20 * stdev * -0.105 * (jump_no + jump_days) * Range / 25.0d * spot_path;
                                                }
                                                else
                                                {
                                                    x_day = 20 * stdev * 0.21 * (jump_no - jump_days) * Range / 25.0d * spot_path;
                                                }
                                                break;
                                            }
                                        case "REVERSE NIKE MIRROR":
                                            {
                                                // Same break as NIKE MIRROR with signs flipped, so
                                                // it rises slowly and then drops back steeply to 0.
                                                if ((jump_no / (double)jump_days) <= 0.3333333333333333d)
                                                {
                                                    x_day = 20 * stdev * 0.105 * (jump_no + jump_days) * Range / 25.0d * spot_path;
                                                }
                                                else
                                                {
                                                    x_day = 20 * stdev * -0.21 * (jump_no - jump_days) * Range / 25.0d * spot_path;
                                                }
                                                break;
                                            }
                                        case "SEMICIRCLE":
                                            {
                                                // Reduces to 20 * stdev * Range * spot_path * sqrt(1
                                                // - (jump_no / jump_days)²) for non-negative Range
                                                // and spot_path: an arch peaking at jump_no 0 and
                                                // back to 0 at jump_no == jump_days. jump_no never
                                                // goes below -jump_days + 1, so the root's argument
                                                // stays non-negative.
                                                x_day = 20 * stdev * Math.Sqrt(Range * Range * spot_path * spot_path * (1.0d - ((jump_no * jump_no) / ((double)jump_days * jump_days))));
                                                break;
                                            }
                                        case "INVERTED SEMICIRCLE":
                                            {
                                                // The same arch turned downward, lowest at jump_no
                                                // 0.
                                                x_day = 20 * stdev * -1 * Math.Sqrt(Range * Range * spot_path * spot_path * (1.0d - ((jump_no * jump_no) / ((double)jump_days * jump_days))));
                                                break;
                                            }
                                        case "LINEAR ASCENDING":
                                            {
                                                // A straight line with a step of 0.00055 * stdev *
                                                // spot_path; Range is not used. For example, with
                                                // stdev 1, spot_path 100 and jump_days 50, each step
                                                // adds 0.055 and the last point sits 5.5 above
                                                // spot_path.
                                                x_day = stdev * (jump_no + jump_days) * 0.055d * spot_path * 0.01;
                                                break;
                                            }
                                        case "LINEAR DESCENDING":
                                            {
                                                // The same slope, downward.
                                                x_day = stdev * -1 * (jump_no + jump_days) * 0.055d * spot_path * 0.01;
                                                break;
                                            }
                                        case "HYPERBOLA(QUADRANT1)":
                                            {
                                                // With k = jump_no + jump_days running from 1 to 2 *
                                                // jump_days, the offset is 0.05 * stdev * spot_path
                                                // * (1 / (k + 1) - 1). It is -0.025 * stdev *
                                                // spot_path at the first point and approaches -0.05
                                                // * stdev * spot_path.
                                                x_day = 0.25d * stdev * ((1 / (jump_no + jump_days + 1.0d)) - 1) * spot_path * 0.2;
                                                break;
                                            }
                                        case "HYPERBOLA(QUADRANT2)":
                                            {
                                                // The offset is 0.05 * stdev * spot_path /
                                                // (jump_days - jump_no + 1). The divisor falls from
                                                // 2 * jump_days to 1, so the offset stays near 0 and
                                                // then climbs to 0.05 * stdev * spot_path at the
                                                // last point.
                                                x_day = 0.25d * stdev * (1 / ((double)jump_days - jump_no + 1)) * spot_path * 0.2;
                                                break;
                                            }
                                        case "HYPERBOLA(QUADRANT4)":
                                            {
                                                // 0.05 * stdev * spot_path * (1 - 1 / (k + 1)),
                                                // rising quickly from 0.025 and levelling off toward
                                                // 0.05 times stdev * spot_path.
                                                x_day = 0.25d * stdev * (1 - (1 / (jump_no + jump_days + 1.0d))) * spot_path * 0.2;
                                                break;
                                            }
                                        case "HYPERBOLA(QUADRANT3)":
                                            {
                                                // QUADRANT2 negated, dropping to -0.05 * stdev *
                                                // spot_path at the last point.
                                                x_day = 0.25d * stdev * -1 * (1 / ((double)jump_days - jump_no + 1)) * spot_path * 0.2;
                                                break;
                                            }
                                        case "MOUNTAIN":
                                            {
                                                // 25 * 0.15 / 25 leaves 0.15 * stdev * Range *
                                                // spot_path per step. The offset rises with jump_no
                                                // + jump_days up to jump_no 0 (the -0d test is the
                                                // same as ≤ 0), peaking at 0.15 * stdev * Range *
                                                // spot_path * jump_days. It then falls with
                                                // jump_days - jump_no back to 0.
                                                if ((jump_no / (double)jump_days) <= -0d)
                                                {
                                                    x_day = 25 * stdev * 0.15 * (jump_no + jump_days) * Range / 25.0d * spot_path;
                                                }
                                                else
                                                {
                                                    x_day = 25 * stdev * -0.15 * (jump_no - jump_days) * Range / 25.0d * spot_path;
                                                }
                                                break;
                                            }
                                        case "VALLEY":
                                            {
                                                // MOUNTAIN with signs flipped: a V reaching its low
                                                // at jump_no 0 and returning to 0 at the segment's
                                                // end.
                                                if ((jump_no / (double)jump_days) <= -0d)
                                                {
                                                    x_day = 25 * stdev * -0.15 * (jump_no + jump_days) * Range / 25.0d * spot_path;
                                                }
                                                else
                                                {
                                                    x_day = 25 * stdev * 0.15 * (jump_no - jump_days) * Range / 25.0d * spot_path;
                                                }
                                                break;
                                            }
                                        case "UP AND FLAT":
                                            {
                                                // Like SEMICIRCLE in scale. On the segment's final
                                                // step the formula is evaluated at jump_no - 1, so
                                                // the last point repeats the previous step's offset.
                                                if (jump_no != jump_days)
                                                {
                                                    x_day = 20 * stdev * Math.Sqrt(Range * Range * spot_path * spot_path * (1 - ((jump_no * jump_no) / (jump_days * jump_days))));
                                                }
                                                else
                                                {
                                                    // This is avoid complex number errors in DOWN and UP AND FLAT formula.
                                                    x_day = 20 * stdev * Math.Sqrt(Range * Range * spot_path * spot_path * (1 - (((jump_no - 1) * (jump_no - 1)) / (jump_days * jump_days))));
                                                }
                                                break;
                                            }
                                        case "DOWN AND FLAT":
                                            {
                                                // The downward counterpart of UP AND FLAT, with the
                                                // same last-step substitution.
                                                if (jump_no != jump_days)
                                                {
                                                    x_day = 20 * stdev * -1 * Math.Sqrt(Range * Range * spot_path * spot_path * (1 - ((jump_no * jump_no) / (jump_days * jump_days))));
                                                }
                                                else
                                                {
                                                    x_day = 20 * stdev * -1 * Math.Sqrt(Range * Range * spot_path * spot_path * (1 - (((jump_no - 1) * (jump_no - 1)) / (jump_days * jump_days))));
                                                }
                                                break;
                                            }
                                        // USER DEFINED sets u itself and skips the jitter and
                                        // spot_path addition applied to other shapes.
                                        case "USER DEFINED":
                                            {
                                                userInputPath = handInputPath.Split(';');
                                                totalpath = userInputPath.Length;
                                                if (p < totalpath)
                                                {
                                                    // p picks the next ';'-separated hand path, whose
                                                    // values are separated by '+'.
                                                    y = userInputPath[p].Split(Convert.ToChar("+"));

                                                    // The index jump_no + jump_days runs from 1 to 2 *
                                                    // jump_days, so a hand path needs 2 * jump_days + 1
                                                    // values. Each is rescaled so the path's first
                                                    // value, y[0], maps to spot_path. For example, with
                                                    // y = "50+55+60" and spot_path 100, the first two
                                                    // points are 110 and 120.
                                                    u = Convert.ToDouble(y[jump_no + jump_days]) * (spot_path / Convert.ToDouble(y[0]));
                                                }
                                                else
                                                {
                                                    // With no hand path left, u is not updated, so every
                                                    // point of this segment repeats the last value
                                                    // written.
                                                    x_day = 0;
                                                }

                                                // After the segment's last step, p moves on, so the
                                                // next USER segment, in this or a later scenario,
                                                // reads the next hand path.
                                                if (jump_no == jump_days)
                                                {
                                                    p = p + 1; //This is avoid count mismatch between  day  and handInputPath data
                                                }

                                                break;
                                            }
                                        
                                        case "FORECAST":
                                            {
                                                // Each step is stdev * (x_day + 0.1 + shock *
                                                // percentage / 100 * x_day), where shock is
                                                // oVVA.normsinv of a uniform draw. With stdev 1 it
                                                // drifts up 0.1 per step and its random part scales
                                                // with the current level. It starts from
                                                // initial_spot, not from where the previous segment
                                                // ended.
                                                x_day = stdev * (0.1 + oVVA.normsinv(random.NextDouble()) * percentage / 100 *  x_day + x_day);
                                                break;
                                            }
                                        default:
                                            {
                                                // Unrecognised shape names leave a zero offset,
                                                // giving a flat run at spot_path plus jitter.
                                                x_day = 0;
                                                break;
                                            }
                                    }

                                    // Shapes are offsets from spot_path. The jitter term is (Rnd *
                                    // 3 - 1) * noise * spot_path / 150, and VBMath.Rnd lies in [0,
                                    // 1), so with noise 1 and spot_path 150 the jitter lies in
                                    // [-1, 2).
                                    if (fixed_prefix.Trim().ToUpper() != "USER DEFINED" && fixed_prefix.Trim().ToUpper() != "FORECAST")
                                    {
                                        u = x_day + spot_path + (VBMath.Rnd() * 3f - 1f) * noise * spot_path / 150.0d;
                                    }
                                    else if (fixed_prefix.Trim().ToUpper() =="FORECAST")
                                    {
                                        // FORECAST's x_day already is the level, so it is used as
                                        // is.
                                        u = x_day ;
                                    }

                                    // Only the final point of the final segment is written without
                                    // a trailing comma, so segments join into one list.
                                    if (jump_no == jump_days & q == z)
                                    {
                                        str_spot_path += Convert.ToString(u);
                                    }
                                    else
                                    {
                                        str_spot_path = str_spot_path + Convert.ToString(u) + ",";
                                    }
                                }

                            }
                            else if (fixed_prefix.Trim().ToUpper().Contains("GBM"))
                            {
                                // mx counts attempts: up to 5000 whole paths are simulated until
                                // one ends inside [minspot, maxspot].
                                int mx = 0;
                                // segStart marks where this segment's text begins, so a rejected
                                // attempt can be cut away without touching earlier segments.
                                int segStart = str_spot_path.Length;
                                
                                Random seedRandom = new Random();
                                // Each GBM segment reseeds the method-local generator from the
                                // target, the percent, the asset name's hash and a fresh draw from
                                // a new generator, so repeated calls do not reproduce the same
                                // path.
                                random = new Random((Int32)(percentage + targetspot) + assetName.GetHashCode() + seedRandom.Next());
                                for (mx = 0; mx < 5000 ; mx++)
                                {
                                    for (int d = 1; d <= totaldays; d++)
                                    {
                                        // With stdev 1, each step is x_day * (1 + g + shock *
                                        // sqrt(1 / totaldays) * percentage / 100). Here g =
                                        // (targetspot / spot_path)^(1 / totaldays) - 1, which
                                        // compounds to the target over totaldays steps; for
                                        // example, spot_path 100, target 110 and totaldays 252
                                        // give g of about 0.000378. The first attempt starts x_day
                                        // at initial_spot, later attempts at spot_path.
                                        x_day = stdev * ((Math.Pow(targetspot / spot_path, 1 / ((double)totaldays))-1) * 1 * x_day + oVVA.normsinv(random.NextDouble()) * Math.Pow(1 / (double)totaldays, 0.5) * percentage / 100 * x_day + x_day);
                                        u = x_day;
                                        // Only days 1 to totaldays - 1 are written; the final slot
                                        // is filled with the target below once the attempt is
                                        // accepted, so a kept segment always ends exactly on the
                                        // target level.
                                        if (d != totaldays)
                                        {
                                            str_spot_path = str_spot_path + Convert.ToString(u) + ",";
                                        }
                                    }
                                    // The simulated end, not the target, decides acceptance; it
                                    // must fall inside the band chosen earlier.
                                    if (x_day >= minspot && x_day <= maxspot)
                                    {                                       
                                        // With a non-zero TradeSpot, the written end point is the
                                        // target moved to the trade's scale; for example, target
                                        // 110, TradeSpot 50 and initial_spot 100 write 55. A comma
                                        // follows only if more segments come.
                                        if (TradeSpot !=0 && TradeSpot != 0)
                                        {
                                            str_spot_path += Convert.ToString(targetspot * TradeSpot / initial_spot) + (q < z ? "," : "");
                                            break;
                                        }
                                        else
                                        {
                                            str_spot_path += Convert.ToString(targetspot) + (q < z ? "," : "");
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // A rejected attempt is cut back to segStart and the walk
                                        // restarts from spot_path. If all 5000 attempts fail, the
                                        // segment adds no points at all.
                                        str_spot_path = str_spot_path.Substring(0, segStart);
                                        x_day = spot_path;
                                    }
                                }

                            }
                            // The next segment starts from u, the last computed value. After an
                            // accepted GBM segment this is the simulated end, which can differ
                            // from the target written into the string.
                            spot_path = u;
                            q++;
                        }


                        // Every synthetic path starts with initial_spot, so the string holds the
                        // start followed by the shaped points.
                        str_spot_path = initial_spot.ToString() + "," + str_spot_path;


                        spot_array[spoth] = str_spot_path;
                        string[] path1 = spot_array[spoth].Split(',');
                        // The list is cut or padded to totaldays + 1 values; padding adds null
                        // entries that String.Join writes as empty fields. For example, totaldays
                        // 10 with one SIN segment: jump_days 5 becomes 6, writing 12 points, plus
                        // initial_spot gives 13, cut to 11.
                        Array.Resize(ref path1, totaldays + 1);
                        spot_array[spoth] = String.Join(",", path1);



                    }
                }
                // Historical scenarios fill each slot with their own length; synthetic ones hold
                // totaldays + 1 values.
                return spot_array;

            }
            catch (Exception ex)
            {
                throw ex;

            }
        }



        /// <summary>
        /// Returns a new one-row table with the eleven standard columns filled from the first row
        /// of templateData. A non-empty templateDataCSV names the source columns directly;
        /// otherwise templateCode, upper-cased, selects a fixed mapping. Missing source columns, an
        /// empty templateData or a short CSV throw, and the exception is rethrown.
        /// </summary>
        public DataTable AssignTemplateData(DataTable templateData, string templateCode, string templateDataCSV)
        {
            DataTable dt = new DataTable();

            try
            {
                // The CSV is a ';' list of source column names in the order TradeDate, Spot,
                // Asset, Rate, Vol, Tenor, InitExpression, PathExpression, PayoffExpression,
                // OutputExpression, and optionally RuleProcessingDate. For example,
                // "TD;S;A;R;V;T;I;P;Y;O" copies column "S" into Spot.
                if (!string.IsNullOrEmpty(templateDataCSV))
                {
                    string[] templateCSVValues = null;
                    // The row is added before the columns, and the columns added next still extend
                    // it. They are all string-typed, so copied values are stored as text.
                    dt.Rows.Add();
                    AddColumnsToTemplateDatatable(ref dt);
                    templateCSVValues = templateDataCSV.Split(';');
                    dt.Rows[0]["TradeDate"] = templateData.Rows[0][templateCSVValues[0].ToString()];
                    dt.Rows[0]["Spot"] = templateData.Rows[0][templateCSVValues[1].ToString()];
                    dt.Rows[0]["Asset"] = templateData.Rows[0][templateCSVValues[2].ToString()];
                    dt.Rows[0]["Rate"] = templateData.Rows[0][templateCSVValues[3].ToString()];
                    dt.Rows[0]["Vol"] = templateData.Rows[0][templateCSVValues[4].ToString()];
                    dt.Rows[0]["Tenor"] = templateData.Rows[0][templateCSVValues[5].ToString()];
                    dt.Rows[0]["InitExpression"] = templateData.Rows[0][templateCSVValues[6].ToString()];
                    dt.Rows[0]["PathExpression"] = templateData.Rows[0][templateCSVValues[7].ToString()];
                    dt.Rows[0]["PayoffExpression"] = templateData.Rows[0][templateCSVValues[8].ToString()];
                    dt.Rows[0]["OutputExpression"] = templateData.Rows[0][templateCSVValues[9].ToString()];

                    // RuleProcessingDate is copied only when exactly eleven names are given. With
                    // more than eleven, the extras are ignored and it stays unset; fewer than ten
                    // throws.
                    if (templateCSVValues.Length == 11)
                    {
                        dt.Rows[0]["RuleProcessingDate"] = templateData.Rows[0][templateCSVValues[10].ToString()];
                    }

                    return dt;
                }

                // Same setup as the CSV path; from here the target row is filled from fixed
                // per-code column names.
                dt.Rows.Add();
                AddColumnsToTemplateDatatable(ref dt);

                // Each case copies ten fields from column names specific to that template code,
                // and codes sharing a mapping are stacked as case labels. An unknown code matches
                // nothing, so the returned row has every field unset. RuleProcessingDate is never
                // set on this path.
                switch (templateCode.ToUpper())
                {
                    case "SCB_STRUCTURED_DEPOSIT":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["rate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Initial_spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["SN1"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Tenor_in_days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Trade_Date"];
                        break;

                    case "SHARKFIN_EQUITY_SWAP":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["RiskFreeRate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Volatility"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Floating_Rate"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["SN1"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Tenor_in_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Trade_Date"];
                        break;

                    case "CALLABLE_DUAL_RANGE_NOTE":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Str_RiskFreeRate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Str_spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Asset_String"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Total_No_of_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["init_expr"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["EQFC_Trade_Date"];
                        break;

                    case "DUAL_DIRECTION_NOTE":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Risk_Free_Rate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["FP2"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Initial_Value"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["SN1"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorinDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Udf_Trade_Date"];
                        break;

                    case "AUTOCALL_LINKED_LESSER_PERF":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Rate_String"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol_String"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot_String"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Share_string"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["UDF_Total_Tenor_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Udf_Trade_Date"];
                        break;

                    case "AUTOCALL_WITH_MEMORY":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Rate_String"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol_String"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot_String"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Underlying_String"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputString"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Udf_Trade_Date"];
                        break;

                    // Three codes share this mapping, which takes the expressions from the
                    // "Guaranteed" columns while the output expression comes from
                    // OutputExpression.
                    case "PHOENIX_AUTOCALLABLE":
                    case "NY_PHOENIX_AUTOCALLABLE":
                    case "NY_AUTOCALLABLE_NOTE":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["RFR_String"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["volstring"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["spot_string"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Asset_String"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorInDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpressionGuaranteed"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpressionGuaranteed"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpressionGuaranteed"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Trade_Date"];
                        break;

                    case "BUFFERED_DIGITAL_NOTES":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["UDF_RiskFreeRate_String"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["UDF_Volatility_String"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["UDF_Spot_String"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["UDF_Share_String"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["UDF_tenor_in_days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["UDF_Initial_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["UDF_Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["UDF_Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["UDF_Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Udf_Trade_Date"];
                        break;

                    case "PHOENIX_AUTOCALLABLE_STEPDOWN":
                    case "NY_PHOENIX_AUTOCALLABLE_STEPDOWN":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Rate_string"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol_String"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot_String"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Underlying_String"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["outputString"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Udf_Trade_Date"];
                        break;

                    case "REVERSECONVERTIBLEWITHDIGITALCOUPON":
                    case "NY_REVERSECONVERTIBLEWITHDIGITALCOUPON":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["UDF_Risk_Free_Rate_String"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["UDF_Volatility_String"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["UDF_Initial_Spot_String"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["UDF_Share_String"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["UDF_Tenor_in_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["UDF_Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["UDF_Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["UDF_Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["UDF_Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Udf_Trade_Date"];
                        break;

                    case "CALLABLE_DRA":
                    case "NY_CALLABLE_DRA":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Str_RiskFreeRate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol_String"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Str_spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Str_Asset"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Total_No_of_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["init_expr"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["path_expr"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["payoff_expr"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["output_expr"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["EQFC_Trade_Date"];
                        break;
                    case "WEDDING_CAKE_PMC":
                        // The three cases that read IR1 and IR2 store Rate as their numeric
                        // difference; for example, IR1 0.05 and IR2 0.02 give about 0.03. Both
                        // values must convert to double.
                        dt.Rows[0]["Rate"] = (Convert.ToDouble(templateData.Rows[0]["IR1"]) - Convert.ToDouble(templateData.Rows[0]["IR2"]));
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Currency_Pair"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["init_expr"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["path_expr_excel"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["payoff_expr"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["output_expr"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Trade_Date"];
                        break;
                    case "EUROPEAN_DIGITAL_PMC":
                        dt.Rows[0]["Rate"] = (Convert.ToDouble(templateData.Rows[0]["IR1"]) - Convert.ToDouble(templateData.Rows[0]["IR2"]));
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Currency_Pair"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["tenor_days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["init_expr_1"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["path_expr"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["payoff_expr_1"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["output_expr"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Trade_Date"];
                        break;

                    case "DIGITAL_CALL_PMC":
                        dt.Rows[0]["Rate"] = (Convert.ToDouble(templateData.Rows[0]["IR1"]) - Convert.ToDouble(templateData.Rows[0]["IR2"]));
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Currency_Pair"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["tenor_days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["init_expr_1"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["path_expr"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["payoff_expr_1"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["output_expr"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Trade_Date"];
                        break;

                    case "TWIN_WIN_NOTE_PMC":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Rate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["TWN_Share"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorInDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["TWN_Trade_Date"];
                        break;
                    case "TWIN_WIN_INDICATION":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Rate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["TWN_Share"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorInDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["output_expr"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["TWN_Trade_Date"];
                        break;
                    case "STEPDOWN_SNOWBALL_AUTOCALL_NOTE":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["RiskFreeRate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["SpotStrings"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Underlying_Asset"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["EQFC_Trade_Date"];
                        break;
                    case "LEVERAGE_PERFORMANCE_INDICATION":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["risk_free_rate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["spot_string"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["SN1"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Tenor_In_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_Expression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["Path_Expression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["Payoff_Expression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["Trade_Date"];
                        break;

                    case "PMC_DRA":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Str_RiskFreeRate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["Str_spot"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Asset_String"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Total_No_of_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["init_expr"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["EQFC_Trade_Date"];
                        break;

                    case "FIXED_COUPON_NOTE_PMC":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["riskFreeRate1"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol1"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["IP1"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["AssetString"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Total_No_of_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["EQFC_Trade_Date"];
                        break;

                    case "E_CERT_GOLD":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["Risk_Free_Rate"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol_Gold"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["FP1"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Gold_Asset"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["No_Of_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["Init_expr"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["Output_Expression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["E_Gold_Transaction_Date"];

                        break;
                    case "NPG_HALFTIME_AUTOCALLABLE_SI":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["CostOfCarry"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["IP1"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["SN1"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["Maturity_Days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["UDF_Trade_Date"];
                        break;
                    case "LOCKINNOTE":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["CostOfCarryStr"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["VolString"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["InitialSpotString"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["AssetString"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["TradeDate"];

                        break;
                    case "DIGITAL_FX_BASKET_EXEMPT":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["costOfCarry"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["volatilityString"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["initialSpotString"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["ccyPairString"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["tenor_days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["initExp"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["pathExp"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["payoffExp"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["outputExp"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["UDF_Trade_Date"];
                        break;

                    case "AUTO_CALLABLE_NOTE":
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["IR"];
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["Vol"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["InitialValue1"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["Share1"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["TenorDays"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["InitExpression"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["PathExpression"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["PayoffExpression"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["OutputExpression"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["TradeDate"];
                        break;
                    case "CMS_SWITCHER":
                        dt.Rows[0]["Vol"] = templateData.Rows[0]["volatilityString"];
                        dt.Rows[0]["Rate"] = templateData.Rows[0]["IRString"];
                        dt.Rows[0]["Spot"] = templateData.Rows[0]["IP1"];
                        dt.Rows[0]["Asset"] = templateData.Rows[0]["SN1"];
                        dt.Rows[0]["Tenor"] = templateData.Rows[0]["tenor_days"];
                        dt.Rows[0]["InitExpression"] = templateData.Rows[0]["initExp"];
                        dt.Rows[0]["PathExpression"] = templateData.Rows[0]["pathExp"];
                        dt.Rows[0]["PayoffExpression"] = templateData.Rows[0]["payoffExp"];
                        dt.Rows[0]["OutputExpression"] = templateData.Rows[0]["outputExp"];
                        dt.Rows[0]["TradeDate"] = templateData.Rows[0]["UDF_Trade_Date"];
                        break;
                }

                // On the template-code path the row always comes back, even when no case matched.
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the eleven string-typed target columns. A table that already has any of these names
        /// throws DuplicateNameException, so it must run once per table.
        /// </summary>
        private void AddColumnsToTemplateDatatable(ref DataTable templateDate)
        {
            templateDate.Columns.Add("Rate");
            templateDate.Columns.Add("Vol");
            templateDate.Columns.Add("Spot");
            templateDate.Columns.Add("Asset");
            templateDate.Columns.Add("TradeDate");
            templateDate.Columns.Add("Tenor");
            templateDate.Columns.Add("InitExpression");
            templateDate.Columns.Add("PathExpression");
            templateDate.Columns.Add("PayoffExpression");
            templateDate.Columns.Add("OutputExpression");
            templateDate.Columns.Add("RuleProcessingDate");
        }
    }
}
