// Stand-in for the outside BigInteger class that RSAEncryption uses: only its called members, handed on to System.Numerics.BigInteger.
public class BigInteger
{
    private readonly System.Numerics.BigInteger value;

    private BigInteger(System.Numerics.BigInteger value) { this.value = value; }

    // Big-endian, unsigned.
    public BigInteger(byte[] data) : this(new System.Numerics.BigInteger(data, true, true)) { }

    public BigInteger modPow(BigInteger exp, BigInteger n)
    {
        return new BigInteger(System.Numerics.BigInteger.ModPow(value, exp.value, n.value));
    }

    public int compareTo(BigInteger other)
    {
        return value.CompareTo(other.value);
    }

    public byte[] getBytes()
    {
        return value.ToByteArray(true, true);
    }
}
