namespace BrireRen.Talvovio.Utils.Types
{
	/// <summary>
	/// Tuple wrapper.
	/// </summary>
	/// <typeparam name="T">Type T of the Left element in the tuple pair</typeparam>
	/// <typeparam name="V">Type of V of the Right element in the tuple pair</typeparam>
    internal class Tuple<T, V>
    {
        T _left;
        V _right;

        /// <summary>
        /// Both elements stay mutable through Left and Right, so a Tuple shared between holders can
        /// change under either of them.
        /// </summary>
        public Tuple(T l, V r)
        {
            this._left = l;
            this._right = r;
        }

        public T Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public V Right
        {
            get { return _right; }
            set { _right = value; }
        }
    }
}
