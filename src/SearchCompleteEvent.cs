/*
 * Carries the number of rows a finished search produced. FoodQuery and FoodQuerySearch pass it
 * through the generic EventHandler<SearchCompleteEventArgs>.
 */
using System;

namespace NutritionFacts.API
{
    public delegate void SearchCompleteHandler(object sender, SearchCompleteEventArgs eventArgs);

    public class SearchCompleteEventArgs : EventArgs
    {
        public SearchCompleteEventArgs(int count)
        {
            Count = count;
        }

        #region properties

        private int count;

        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        #endregion
    }
}
