using System;
using System.Collections.Generic;
using System.Net;

namespace Internet
{
    public static class cls_Internet
    {
        /// <summary>
        /// Lit la liste HTML du répertoire this_Url + this_Dir et rend tous les fichiers qu'il contient, sous-répertoires
        /// compris ("sub/fichier.ext"). Le nom d'une entrée est lu après this_TagEnd, jusqu'au "&lt;" suivant ; les entrées
        /// dont le nom commence par this_Exclude sont ignorées. Rend false si une requête échoue.
        /// </summary>
        public static bool HttpGetDirFiles(string this_Url, out List<string> this_Files, string this_Dir, string this_TagEnd, string this_Exclude)
        {
            this_Files = new List<string>();
            string sHtml;
            try
            {
                using (WebClient _WC = new WebClient())
                {
                    sHtml = _WC.DownloadString(this_Url + this_Dir);
                }
            }
            catch (Exception)
            {
                return false;
            }

            bool bOk = true;
            int iPos = 0;
            while ((iPos = sHtml.IndexOf("<a ", iPos, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                int iStart = sHtml.IndexOf(this_TagEnd, iPos);
                if (iStart < 0)
                {
                    break;
                }
                iStart += this_TagEnd.Length;
                int iEnd = sHtml.IndexOf('<', iStart);
                if (iEnd < 0)
                {
                    break;
                }
                iPos = iEnd;
                string sName = WebUtility.HtmlDecode(sHtml.Substring(iStart, iEnd - iStart));
                if (sName == "" || (!string.IsNullOrEmpty(this_Exclude) && sName.StartsWith(this_Exclude)))
                {
                    continue;
                }
                if (sName.EndsWith("/"))
                {
                    List<string> lSubFiles;
                    bOk &= HttpGetDirFiles(this_Url, out lSubFiles, this_Dir + sName, this_TagEnd, this_Exclude);
                    this_Files.AddRange(lSubFiles);
                }
                else
                {
                    this_Files.Add(this_Dir + sName);
                }
            }
            return bOk;
        }
    }
}
