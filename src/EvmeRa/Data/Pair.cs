namespace EvmeRa.Data
{
    /// <summary>A pair compared by value (a grouping key).</summary>
    internal class Pair<T1, T2>
    {
        public T1 a { get; private set; }
        public T2 b { get; private set; }

        public Pair(T1 a, T2 b)
        {
            this.a = a;
            this.b = b;
        }

        public override bool Equals(object obj)
        {
            // object.Equals is used so null components compare equal to each other.
            return obj is Pair<T1, T2> other && Equals(a, other.a) && Equals(b, other.b);
        }

        public override int GetHashCode()
        {
            // Null components hash as 0. Multiplication binds before XOR, so this is (hashA * 397)
            // ^ hashB.
            return (a?.GetHashCode() ?? 0) * 397 ^ (b?.GetHashCode() ?? 0);
        }
    }
}
