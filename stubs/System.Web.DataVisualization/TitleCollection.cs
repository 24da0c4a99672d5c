// Replacement for System.Web.DataVisualization's TitleCollection: the chart's titles, added by their text.
using System.Collections.Generic;

namespace System.Web.UI.DataVisualization.Charting
{
    public class TitleCollection : List<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title { Text = text };
            Add(title);
            return title;
        }
    }
}
