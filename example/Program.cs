using System;
using CRM.Encryption;

// Example: TEXT prints PublicDecryption(TEXT); -e TEXT prints PrivateEncryption(TEXT).
string result = args[0] == "-e" ? RSAEncryption.PrivateEncryption(args[1]) : RSAEncryption.PublicDecryption(args[0]);
Console.WriteLine(result ?? "(null)");
