using System.Data;

namespace NutritionFacts.API
{
    public class Weight
    {
        internal Weight(decimal defaultAmount, string description, decimal grams)
        {
            DefaultAmount = defaultAmount;
            Description = description;
            Grams = grams;
        }

        /// <summary>
        /// Columns are read by position, so the query feeding this must select amount, description
        /// and grams in that order. A null in any column throws.
        /// </summary>
        internal Weight(IDataReader reader)
        {
            DefaultAmount = reader.GetDecimal(0);
            Description = reader.GetString(1);
            Grams = reader.GetDecimal(2);
        }

        /// <summary>
        /// Portion of measure. Eg this is "5"
        /// for 5 ounces of something
        /// </summary>
        public decimal DefaultAmount { get; set; }
        /// <summary>
        /// description of portion. Eg this is "ounce"
        /// for 5 ounces of something
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// the weight of the above measure
        /// in grams
        /// </summary>
        public decimal Grams { get; set; }
    }
}
