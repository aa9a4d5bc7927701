using System;
using System.Text;
using System.Security.Principal;
using System.Security.Cryptography;

namespace ADInteractionManager.Security
{
    public static class Encrypt
    {
        public static string encryptString(string sData)
        {
            string result = string.Empty;
            try
            {
                byte[] byData = new byte[sData.Length];
                result = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(sData));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            return result;
        }

        public static string decryptString(string sData)
        {
            System.Text.Decoder enc = (new System.Text.UTF8Encoding()).GetDecoder();
            byte[] bData = Convert.FromBase64String(sData);
            char[] sResult = new char[enc.GetCharCount(bData, 0, bData.Length)];
            enc.GetChars(bData, 0, bData.Length, sResult, 0);
            return new String(sResult);
             
        }
    }
}
