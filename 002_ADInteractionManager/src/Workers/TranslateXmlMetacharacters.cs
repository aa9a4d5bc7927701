using System;
using System.Linq;
using System.Text;

namespace ADInteractionManager.Workers
{
    class TranslateXmlMetacharacters
    {
        /// <summary>
        /// Replaces the five XML special characters with their entity references and copies every
        /// other character unchanged. For "a&lt;b", the result is "a&amp;lt;b".
        /// </summary>
        public static string Encode(string str)
        {
            // Check whether the string is null or an empty string.
            // If yes, return the same.
            if (str == null)
            {
                return null;
            }
            if (str.Equals(string.Empty))
            {
                return string.Empty;
            }

            StringBuilder strBldr = new StringBuilder();
            string strng = str;
            for (int i = 0; i < strng.Length; i++)
            {
                char chr = strng[i];
                // Check whether this char is a XML metacharacter or not
                // If yes, translate it and append the translation.
                // Otherwise append the original character.
                switch (chr)
                {
                    case '&':
                        strBldr.Append("&amp;");
                        break;
                    case '>':
                        strBldr.Append("&gt;");
                        break;
                    case '<':
                        strBldr.Append("&lt;");
                        break;
                    case '\'':
                        strBldr.Append("&apos;");
                        break;
                    case '\"':
                        strBldr.Append("&quot;");
                        break;
                    default:
                        strBldr.Append(chr);
                        break;
                }
            }
            // Return the translated string
            return strBldr.ToString();
        }


        /// <summary>
        /// Reverses Encode for the five references it writes, so Decode(Encode(s)) gives back s.
        /// Any other text, including numeric references, is left unchanged.
        /// </summary>
        public static string Decode(string str)
        {
            // Check whether the string is null or an empty string.
            // If yes, return the same.
            if (str == null)
            {
                return null;
            }
            if (str.Equals(string.Empty))
            {
                return string.Empty;
            }

            StringBuilder strBldr = new StringBuilder();
            int i = 0;
            while (i < str.Length)
            {
                char chr = str[i];

                // Check whether the char is '&'. If yes, check
                // whether it is an XML metacharacter. If yes then translate and append it,
                // otherwise, append as is.
                // Else, append the original character.
                if (chr.Equals('&'))
                {
                    // A '&' that is the last character cannot start a reference and is kept as is.
                    if (i + 1 < str.Length)
                    {
                        // Take the reference by finding the upcoming ';'
                        int j = i + 1;
                        // The scan stops at the first ';', so in "&amp;amp;" only "&amp;" is
                        // decoded, giving "&amp;". Each reference is decoded once, never twice.
                        while (j < str.Length && !str[j].Equals(';'))
                        {
                            j++;
                        }
                        // Only a run from this '&' through the first ';' is taken as a candidate
                        // reference. If no ';' follows, nothing matches and the '&' passes through
                        // as a plain character.
                        string xmlRef = j < str.Length ? str.Substring(i, (j - i) + 1) : string.Empty;
                        if (xmlRef.Equals("&amp;"))
                        {
                            strBldr.Append('&');
                            // Assign i to j to point currently processing index.
                            i = j;
                        }
                        else if (xmlRef.Equals("&gt;"))
                        {
                            strBldr.Append('>');
                            i = j;
                        }
                        else if (xmlRef.Equals("&lt;"))
                        {
                            strBldr.Append('<');
                            i = j;
                        }
                        else if (xmlRef.Equals("&apos;"))
                        {
                            strBldr.Append('\'');
                            i = j;
                        }
                        else if (xmlRef.Equals("&quot;"))
                        {
                            strBldr.Append('\"');
                            i = j;
                        }
                        else
                        {
                            // An unknown reference such as "&copy;" keeps only its '&' here. The
                            // rest of the run is then copied one character at a time on later
                            // passes.
                            strBldr.Append(chr);
                        }
                    }
                    else
                    {
                        strBldr.Append(chr);
                    }
                }
                else
                {
                    strBldr.Append(chr);
                }

                // When a reference matched, i was set to its ';', so this step moves past the
                // whole reference. For "&lt;b", i goes from 0 to 3 and then 4, and the output is
                // "<b".
                i++;
            }
            // Return the translated string
            return strBldr.ToString();
        }
    }
}
