/*
 * Carries one Food found by a search to FoodEventHandler subscribers. FoodQuerySearch raises it
 * once per matching row, on whichever thread runs the search.
 */
using System;
using System.Data.SQLite;

namespace NutritionFacts.API
{
    public delegate void FoodEventHandler(object sender, FoodEventArgs foodEventArgs);

    public class FoodEventArgs : EventArgs
    {
        private Food food;

        public FoodEventArgs(Food food)
        {
            Food = food;
        }

        #region properties

        public Food Food
        {
            get { return food; }
            set { food = value; }
        }

        #endregion
    }
}
