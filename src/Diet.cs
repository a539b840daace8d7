/*
 * Plain data holder for a diet's ID, name, description and website, with no behavior or database
 * access.
 */
using System.Data.SqlClient;

namespace NutritionFacts.API
{
    public class Diet
    {
        public int ID
        { get; set; }

        public string Name
        { get; set; }

        public string Description
        { get; set; }

        public string Website
        { get; set; }
    }
}
