// Stand-in for the maker's CA library AlvoRioCA (CA initialisation, decryption with the CA's keys,
// the machine key). No CA is here: nothing is decrypted; the machine key is a hash of the machine name.
using System;
using System.Security.Cryptography;
using System.Text;

public static class AlvoRioCA
{
    public static int CAInit(int type)
    {
        return 0;
    }

    // No CA keys: the output buffer stays empty and the call reports failure.
    public static int DecryptEx(string cipher, StringBuilder plain)
    {
        return -1;
    }

    public static string GetCurrentMachineKey2()
    {
        return BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "");
    }
}
