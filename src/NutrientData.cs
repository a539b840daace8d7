/*
 * Pairs one nutrient value with its Nutrient definition, both built from the same row of the
 * nutrient query.
 */
using System;
using System.Data;

namespace NutritionFacts.API
{
    [Serializable]
    public class NutrientData
    {
        private Nutrient _Nutrient;
        private decimal _NutrVal;

        #region Properties

        public Nutrient Nutrient
        {
            get { return _Nutrient; }
        }

        public decimal NutrVal
        {
            get { return _NutrVal; }
            set { _NutrVal = value; }
        }

        #endregion

        /// <summary>
        /// Reads column 0 as the value, then hands the same row to Nutrient, which reads columns 1
        /// to 3. The reader must already be positioned on a row.
        /// </summary>
        public NutrientData(IDataReader reader)
        {
            _NutrVal = reader.GetDecimal(0);
            _Nutrient = new Nutrient(reader);
        }
    }
}
