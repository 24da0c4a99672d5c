/*
 * Runs a Monte Carlo routine taken from a runtime-compiled assembly on thread pool threads, and
 * separately provides a natural cubic spline interpolator. To use a worker, the caller builds
 * MonteCarloThreads or MonteCarloThreadsDupire with the CompilerResults and a ManualResetEvent,
 * queues ThreadPoolCallback with a boxed threadArgs or threadArgsDupire, waits on the event, and
 * then reads _premium. The callback creates MonteCarloNamespace.MonteCarloClass by reflection,
 * invokes its MonteCarlo method with a fixed positional argument list, and stores the result as a
 * string. spline does not depend on the threading code.
 */
using System;
using System.Linq;
using System.CodeDom;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Threading;
using Microsoft.CSharp;
using System.Reflection;


/// <summary>
/// Summary description for MonteCarloThreadingClass.
/// </summary>
/// 
public partial class MonteCarloThreadingClass
{
    public static long MAX_NUM = 125000000;

    // thread args
    private struct threadArgs
    {
        public string _hashStr;
        public string _initialSpot;
        public string _rate;
        public string _dividendYield;
        public string _volatility;
        public string _correlation;
        public string _totalTenor;
        public string _startDay;
        /// <summary>
        /// Optional extra inputs. Each element is passed to MonteCarlo as its own trailing double
        /// argument, so the compiled method must take 9 parameters plus this array's length.
        /// </summary>
        public double[] _dynamicVars;
        public double[] _randomNums;
    };

    private struct threadArgsDupire
    {
        public string _hashStr;
        public string _initialSpot;
        public string _rate;
        public string _dividendYield;
        public string _correlation;
        public string _totalTenor;
        public string _startDay;
        /// <summary>
        /// Three-dimensional volatility surface, passed whole as the ninth argument in the position
        /// where the other variant passes random numbers.
        /// </summary>
        public double[, ,] _volsurf;
    };

    // thread class
    private class MonteCarloThreads
    {
        // call parameters
        public CompilerResults _res;
        public ManualResetEvent _doneEvent;
        /// <summary>
        /// Starts as "0" and is overwritten only when MonteCarlo returns. Read it only after
        /// _doneEvent has been signaled.
        /// </summary>
        public string _premium;

        // constructor
        public MonteCarloThreads(CompilerResults res, ManualResetEvent doneEvent)
        {
            _res = res;
            _doneEvent = doneEvent;
            _premium = "0";
        }


        // Wrapper method for use with thread pool.
        public void ThreadPoolCallback(Object tha)
        {
            // Get thread priority
            Thread.CurrentThread.Priority = ThreadPriority.Highest;

            // The state object must be a boxed threadArgs; any other type makes this unboxing cast
            // throw InvalidCastException.
            threadArgs args = (threadArgs)tha;

            object ojb1 = _res.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");
            MethodInfo mi = ojb1.GetType().GetMethod("MonteCarlo");

            var objarr1 = new List<object>();
            objarr1.Add(args._hashStr);
            objarr1.Add(args._initialSpot);
            objarr1.Add(args._rate);
            objarr1.Add(args._dividendYield);
            objarr1.Add(args._volatility);
            objarr1.Add(args._correlation);
            // startDay is added before totalTenor, which is the reverse of the struct's field
            // order. This list must follow the compiled method's parameter order, not the
            // struct's.
            objarr1.Add(args._startDay);
            objarr1.Add(args._totalTenor);
            objarr1.Add(args._randomNums);

            // A null array and an empty array both add nothing. With {1.5, 2.0}, the call receives
            // 11 arguments.
            if (args._dynamicVars != null)
            {
                if (args._dynamicVars.Length != 0)
                {
                    for (int iCnt = 0; iCnt < args._dynamicVars.Length; iCnt++)
                    {
                        objarr1.Add(args._dynamicVars[iCnt]);
                    }
                }
            }

            _premium = mi.Invoke(ojb1, objarr1.ToArray()).ToString();
            // The event is set only after _premium has been stored, so a thread woken by it sees
            // the final value.
            _doneEvent.Set();
        }


    }


    // thread class
    private class MonteCarloThreadsDupire
    {
        // call parameters
        public CompilerResults _res;
        public ManualResetEvent _doneEvent;
        public string _premium;

        // constructor
        public MonteCarloThreadsDupire(CompilerResults res, ManualResetEvent doneEvent)
        {
            _res = res;
            _doneEvent = doneEvent;
            _premium = "0";
        }


        // Wrapper method for use with thread pool.
        public void ThreadPoolCallback(Object tha)
        {
            // Get thread priority
            Thread.CurrentThread.Priority = ThreadPriority.Highest;

            threadArgsDupire args = (threadArgsDupire)tha;

            object ojb1 = _res.CompiledAssembly.CreateInstance("MonteCarloNamespace.MonteCarloClass");

            MethodInfo mi = ojb1.GetType().GetMethod("MonteCarlo");

            // The volatility position gets an empty string, because this variant passes its
            // volatility data as _volsurf in the ninth position.
            object[] objarr1 = new object[] { args._hashStr, args._initialSpot, args._rate, args._dividendYield, "", args._correlation, args._startDay, args._totalTenor, args._volsurf };
            _premium = mi.Invoke(ojb1, objarr1).ToString();
            _doneEvent.Set();
        }


    }

    /// <summary>
    /// Natural cubic spline through (periodcol_input, ratecol_input), evaluated at x.
    /// periodcol_input must be strictly increasing with at least two points, and ratecol_input
    /// needs at least as many entries. The inputs are copied first, so the caller's arrays are not
    /// changed. Outside the data range, the end interval's cubic is extrapolated.
    /// </summary>
    public double spline(double[] periodcol_input, double[] ratecol_input, double x)
    {
        long n;

        long i;
        double[] a = new double[periodcol_input.Length];
        periodcol_input.CopyTo(a, 0);
        double[] b = new double[ratecol_input.Length];
        ratecol_input.CopyTo(b, 0);
        double[] xa = new double[periodcol_input.Length];
        double[] ya = new double[ratecol_input.Length];
        ratecol_input.CopyTo(ya, 0);
        periodcol_input.CopyTo(xa, 0);
        double[] y2 = new double[periodcol_input.Length];
        double[] u = new double[periodcol_input.Length];
        double p;
        n = periodcol_input.Length;
        u[0] = 0;
        y2[0] = 0;//for natural boundary we can make second differential zero

        //second differential have to be calculate by x and y both

        for (i = 1; i < n - 1; i++)
        {
            double sig;
            sig = (xa[i] - xa[i - 1]) / (xa[i + 1] - xa[i - 1]);

            p = (sig * u[i - 1]) + 2;

            u[i] = (sig - 1) / p;

            y2[i] = (((ya[i + 1] - ya[i]) / (xa[i + 1] - xa[i])) - ((ya[i] - ya[i - 1]) / (xa[i] - xa[i - 1])));


            y2[i] = ((6 * y2[i] / (xa[i + 1] - xa[i - 1])) - (sig * y2[i - 1])) / p;
        }
        double qn;
        double un;

        qn = 0;
        un = 0;

        // With qn and un both zero this evaluates to 0, the natural end condition. u[0] was
        // already set to 0 for the other end.
        u[n - 1] = (un - qn * y2[n - 2]) / (qn * u[n - 2] + 1);

        // Back-substitution leaves each point's second derivative in u, which the evaluation below
        // reads; y2 is not used after this.
        for (i = n - 2; i >= 1; i--)
        {
            u[i] = (u[i] * u[i + 1]) + y2[i];
        }

        long h, m, k;
        double a2, a1, b2;
        double time;

        h = 1;
        m = n;
        k = m - h;

        // This scans downward: m drops by one while xa[m-2] > x, then h becomes m-1. For example,
        // with xa={1,2,3,4} and x=2.5, m goes from 4 to 3, then h=2, so the interval is
        // xa[1]..xa[2]. An x below xa[0] ends with h=1, m=2.
        do
        {
            k = m - h;
            if (xa[k - 1] > x) { m = k; }
            else
            {
                h = k;
            }
            k = m - h;
        } while (k > 1);
        a2 = xa[m - 1] - xa[h - 1];
        a1 = (xa[m - 1] - x) / a2;
        b2 = (x - xa[h - 1]) / a2;

        // Curvature correction. For x=2.5 in [2,3], a1=b2=0.5, so each weight is 0.125-0.5=-0.375,
        // and the sum is scaled by a2²/6=1/6.
        time = ((Math.Pow(a1, 3) - a1) * u[h - 1] + (Math.Pow(b2, 3) - b2) * u[m - 1]) * Math.Pow(a2, 2) / 6;

        return a1 * ya[h - 1] + b2 * ya[m - 1] + time;

    }


}
