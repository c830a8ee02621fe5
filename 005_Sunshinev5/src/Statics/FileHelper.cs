using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Sunshine_v5.Statics
{
    /// <summary>
    /// Lists the image files named "index-code.ext" that the language, country and document lists
    /// are built from. Each list holds full paths and is read from disk on every access.
    /// </summary>
    public sealed class FileHelper
    {
        private static readonly Lazy<FileHelper> lazy = new Lazy<FileHelper>(() => new FileHelper());
        public static FileHelper Instance { get { return lazy.Value; } }

        private FileHelper()
        {
        }

        public List<string> LanguageFiles => Directory.GetFiles(Const.Paths.LangugeFolderPath).ToList();
        public List<string> BiometricCountryFiles => Directory.GetFiles(Const.Paths.BiometricCountryPath).ToList();
        public List<string> BiometricDocumentFiles => Directory.GetFiles(Const.Paths.BiometricDocumentPath).ToList();
    }
}
