using System.Text;

namespace Alvorio.KF11b.Bizlogic
{
    /// <summary>
    /// RC4 (the licence entries' DateValidTo values). The key they are encrypted with is not in this repository:
    /// nothing is decrypted, the text's bytes are given as they are.
    /// </summary>
    public static class RC4Helper
    {
        public static byte[] Decrypt(string text)
        {
            return Encoding.Default.GetBytes(text ?? "");
        }
    }
}
