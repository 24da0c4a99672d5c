// Replacement for System.Web.DataVisualization's DataPointCollection: a series' points. DataBindXY makes one point a
// pair of X and Y values (a date X as its OLE automation date).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Web.UI.DataVisualization.Charting
{
    public class DataPointCollection : List<DataPoint>
    {
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            List<object> xs = xValue.Cast<object>().ToList();
            List<List<object>> ys = yValues.Select(y => y.Cast<object>().ToList()).ToList();
            for (int i = 0; i < xs.Count; i++)
            {
                Add(new DataPoint { XValue = Number(xs[i]), YValues = ys.Select(y => Number(y[i])).ToArray() });
            }
        }

        private static double Number(object value)
        {
            return value is DateTime date ? date.ToOADate() : Convert.ToDouble(value);
        }
    }
}
