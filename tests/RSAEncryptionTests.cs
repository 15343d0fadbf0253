/*
 * Checks RSAEncryption with xUnit facts: PublicDecryption must match a precomputed string or
 * return null on bad Base64, and PrivateEncryption must return null.
 */
using System;
using System.Text;
using CRM.Encryption;
using Xunit;

public class RSAEncryptionTests
{
    [Fact]
    public void PublicDecryptionRaisesToThePublicKey()
    {
        // pow(bytes of "hello", 65537, modulus), worked out in Python.
        string expected = Encoding.UTF8.GetString(Convert.FromBase64String("k+7UHvsvkTvjUHQP6kpwlD86NoMB6NB7Z9+icBQzYGnTPHzhjOWfAFB14ESJThTN2uBgLTdiayboYjnzvnKvp98p7wEFpeNfZaGyotTZIOZTtdvMKoyv5qFoOhdTfvTht0R/JtwcdNencxmwHw4zJT/W4QOG2p/j3Mg2loitwn4="));
        Assert.Equal(expected, RSAEncryption.PublicDecryption("aGVsbG8="));
        // Malformed Base64 must come back as null rather than as a thrown exception.
        Assert.Null(RSAEncryption.PublicDecryption("not base64!"));
    }

    [Fact]
    public void PrivateEncryptionIsNullWithoutThePrivateKey()
    {
        // Expects null even for ordinary text input.
        Assert.Null(RSAEncryption.PrivateEncryption("hello"));
    }
}
