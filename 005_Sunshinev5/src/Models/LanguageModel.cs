using Sunshine_v5.Models.Languages;

namespace Sunshine_v5.Models
{
    /// <summary>
    /// A selectable language: Name is the code from the "index-code" file name, Image the file's
    /// path and Context the texts of that language.
    /// </summary>
    public class LanguageModel
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public string Image { get; set; }
        public BaseLanguageModel Context { get; set; }
    }
}
