/*
 * Exposes one shared instance whose AnalysisResultsDirectory is a TAC folder inside the user's
 * Documents folder.
 */
using System;
using System.IO;

namespace TACLibrary.Config
{
    public class ConfigService
    {
        public static readonly ConfigService Instance = new ConfigService();

        public string AnalysisResultsDirectory
        {
            // This is recomputed on each read, and the folder is not created here.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "TAC"); }
        }
    }
}
