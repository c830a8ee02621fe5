/*
 * Empty model type with only a default constructor.
 */
namespace Sunshine_v5.Models.Menu
{
    public class CategoryModel
    {
        public CategoryModel()
        {
        }
    }
}
