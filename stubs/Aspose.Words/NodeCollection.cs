// Replacement for Aspose.Words' NodeCollection (added for 094): the nodes that Document.GetChildNodes found, in
// document order, taken when asked (so removing nodes while going through them is safe).
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Words
{
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly List<Node> nodes;

        internal NodeCollection(List<Node> nodes)
        {
            this.nodes = nodes;
        }

        public int Count => nodes.Count;

        public Node[] ToArray() => nodes.ToArray();

        public IEnumerator<Node> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
