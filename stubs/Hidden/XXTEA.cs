// Stand-in for Security.XXTEA of the maker's libraries. The code passes it hidden strings; by the
// project's rule nothing is decoded here: the cipher text is handed back as it came.
namespace Security
{
    public static class XXTEA
    {
        public static string Decrypt(string cipherText)
        {
            return cipherText;
        }
    }
}
