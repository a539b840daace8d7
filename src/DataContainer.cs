/*
 * Turns an open reader into a list by reading every remaining row, then disposes the reader, so
 * callers hand over ownership of it.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace NutritionFacts.API
{
    public class NutrientDataList : List<NutrientData>
    {
        public NutrientDataList(IDataReader reader)
        {
            while (reader.Read())
                this.Add(new NutrientData(reader));
            reader.Dispose();
        }
    }

    public class WeightList : List<Weight>
    {
        internal WeightList(IDataReader reader)
        {
            while (reader.Read())
                this.Add(new Weight(reader));

            // Appended after the database rows, so every WeightList has at least this entry:
            // amount 100, description gram, Grams of 1.
            this.Add(new Weight(100, "gram", 1));
            reader.Dispose();
        }
    }
}
