using System;
using System.IO;
using ADInteractionFacade.Model;

namespace ADInteractionManager.ActiveDirectory
{
    /// <summary>
    /// The file side of a group policy: a restored group policy container needs its folder under
    /// the domain's SYSVOL share.
    /// </summary>
    public class Gpos
    {
        /// <summary>
        /// Creates \\domain\SYSVOL\domain\Policies\{guid} with its Machine and User folders and a
        /// GPT.INI, where they are missing. Returns the folder.
        /// </summary>
        public string CreateGPO(string domainName, Entry entry)
        {
            string cn = ADInteractionManager.ActiveDirectory.DnUtils.ExtractShortDn(entry.DN).Split(',')[0];
            string folder = @"\\" + domainName + @"\SYSVOL\" + domainName + @"\Policies\" + cn.Substring(cn.IndexOf('=') + 1);
            try
            {
                Directory.CreateDirectory(Path.Combine(folder, "Machine"));
                Directory.CreateDirectory(Path.Combine(folder, "User"));
                string ini = Path.Combine(folder, "GPT.INI");
                if (!File.Exists(ini))
                {
                    File.WriteAllText(ini, "[General]\r\nVersion=0\r\n");
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            return folder;
        }
    }
}
