// Stand-in for the template cipher. The real cipher and its key are not part of this project and
// are not rebuilt: each template record is taken as plain text, so templates for this stand-in
// hold plain text records.
using System.Text;

namespace ST7_Programmer
{
    static class SimpleAES
    {
        public static string Decrypt(byte[] Record)
        {
            return Encoding.UTF8.GetString(Record);
        }
    }
}
