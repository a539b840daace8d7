/*
 * Runs a single food search synchronously on the calling thread. SearchFoodList builds a WHERE
 * clause with one LIKE parameter per word. It raises foodFoundEvent with a new Food for each
 * matching row, in Long_Desc order. It then raises foodSearchCompleteEvent with the row count.
 */
using System.Data.SQLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace NutritionFacts.API
{
    public class FoodQuerySearch
    {
        private string _searchTerm;

        public event FoodEventHandler foodFoundEvent;

        public event EventHandler<SearchCompleteEventArgs> foodSearchCompleteEvent;

        #region FoodQuerySearch members

        public FoodQuerySearch(string searchTerm)
        {
            _searchTerm = searchTerm;
        }

        public void SearchFoodList()
        {
            int count = 0;
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            ConnectionFactory.QueryToReader("Select NDB_No, FdGrp_Cd, Long_Desc, Shrt_Desc, ComName, ManufacName from \"FOOD_DES\" " +
                GetSearchWhereSQL(_searchTerm, parameters) + " ORDER BY Long_Desc;",
                delegate(IDataReader reader)
                {
                    // Counts every row even when nobody is subscribed, so the completion count
                    // equals the number of matches.
                    count++;
                    if (foodFoundEvent != null)
                        foodFoundEvent(this, new FoodEventArgs(new Food(reader)));

                },
                parameters.ToArray());

            if (foodSearchCompleteEvent != null)
                foodSearchCompleteEvent(this, new SearchCompleteEventArgs(count));
        }

        #endregion

        #region Methods

        private string GetSearchWhereSQL(string searchTerm, List<SQLiteParameter> parameters)
        {
            StringBuilder sb = new StringBuilder();
            string[] words = _searchTerm.Split(' ');
            foreach (string word in words)
                if (word.Trim().Length > 0)
                {
                    if (sb.Length > 0)
                        sb.Append(" AND ");
                    string parameterName = "@p" + parameters.Count;
                    sb.Append("(long_desc like ");
                    sb.Append(parameterName);
                    sb.Append(")");
                    parameters.Add(new SQLiteParameter(parameterName, "%" + word + "%"));
                }
            if (sb.Length > 0)
                sb.Insert(0, " WHERE ");
            return sb.ToString();
        }

        /// <summary>
        /// Opens and caches the nutrient connection for the calling thread, so the SQLite library
        /// loads before the first search.
        /// </summary>
        public static void PreLoadDlls()
        {
            ConnectionFactory.GetNutrientConnection();
        }

        #endregion
    }
}
