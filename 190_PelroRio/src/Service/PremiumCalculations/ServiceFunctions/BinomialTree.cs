/*
 * Holds a root value and a level count, both set by the constructor as public fields.
 */
namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    public class BinomialTree
    {
        public double rootNode;
        public int level;
        public BinomialTree(double _rootNode, int _tenor)
        {
            rootNode = _rootNode;
            level = _tenor;
        }

    }
}
