/*
 * Runs one food search at a time on a background thread. SearchFoodList cancels any running
 * search, wires the caller's handlers to a new FoodQuerySearch and starts a thread for it. The
 * static queryActive flag is set there. CancelQuery, the internal completion handler or a failed
 * setup clears it.
 */
using System;
using System.Threading;

namespace NutritionFacts.API
{
    public static class FoodQuery
    {
        private static Thread searchThread;
        private static bool queryActive = false;

        public static bool QueryActive
        {
            get { return queryActive; }
        }

        public static void CancelQuery()
        {
            // Abort ends the thread without raising the completion event, so the flag is cleared
            // here instead.
            if (queryActive && searchThread != null)
            {
                searchThread.Abort();
                queryActive = false;
            }
        }

        public static void SearchFoodList(string searchTerm, FoodEventHandler foodEventHandler, EventHandler<SearchCompleteEventArgs> searchCompleteHandler)
        {
            try
            {
                if (QueryActive)
                    CancelQuery();

                queryActive = true;
                searchThread = null;
                FoodQuerySearch foodQuery = new FoodQuerySearch(searchTerm);
                foodQuery.foodFoundEvent += new FoodEventHandler(foodEventHandler);

                foodQuery.foodSearchCompleteEvent += new EventHandler<SearchCompleteEventArgs>(searchCompleteHandler);
                // Subscribed after the caller's handler, so QueryActive still reads true while the
                // caller's completion handler runs; both handlers run on the search thread.
                foodQuery.foodSearchCompleteEvent += new EventHandler<SearchCompleteEventArgs>(SearchComplete);
                ThreadStart threadStart = new ThreadStart(delegate()
                {
                    // The search thread closes its own connection when the search ends or is aborted.
                    try
                    {
                        foodQuery.SearchFoodList();
                    }
                    finally
                    {
                        ConnectionFactory.GetNutrientConnection().Close();
                    }
                });
                searchThread = new Thread(threadStart);
                searchThread.Start();

            }
            catch
            {
                // Any exception during setup is swallowed, so the caller sees only QueryActive
                // false and no events.
                queryActive = false;
            }
        }

        private static void SearchComplete(object sender, SearchCompleteEventArgs eventArgs)
        {
            queryActive = false;
        }
    }
}
