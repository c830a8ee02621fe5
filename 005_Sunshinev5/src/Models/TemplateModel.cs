namespace Sunshine_v5.Models
{
    /// <summary>
    /// A photo frame template. Print is the template file the print layout is built on.
    /// </summary>
    public class TemplateModel
    {
        public string Print { get; set; }
    }
}
