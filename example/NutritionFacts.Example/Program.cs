using System;
using System.Collections.Generic;
using System.Threading;
using NutritionFacts.API;

namespace NutritionFacts.Example
{
    /// <summary>
    /// Searches nutfacts.db3 in the working directory for the words given on the command line
    /// (none: every food) and prints each food found with its nutrients and weights.
    /// </summary>
    class Program
    {
        private static List<Food> _Foods = new List<Food>();
        private static ManualResetEvent _Complete = new ManualResetEvent(false);
        private static int _Count;

        static void Main(string[] args)
        {
            FoodQuerySearch.PreLoadDlls();
            FoodQuery.SearchFoodList(string.Join(" ", args), FoodFound, SearchComplete);
            _Complete.WaitOne();

            // Nutrients and weights are read here, on the main thread's connection.
            foreach (Food food in _Foods)
            {
                Console.WriteLine("{0} {1} (group {2}, common name {3}, manufacturer {4})", food.NDB_No, food.Description, food.Group, food.CommonName, food.ManufacturerName);
                foreach (NutrientData nutrientData in food.NutrientDataList)
                    Console.WriteLine("    {0}: {1} {2}", nutrientData.Nutrient.NutrDesc, nutrientData.NutrVal, nutrientData.Nutrient.Units);
                foreach (Weight weight in food.WeightList)
                    Console.WriteLine("    {0} {1}, grams {2}", weight.DefaultAmount, weight.Description, weight.Grams);
            }
            Console.WriteLine("{0} foods found", _Count);
        }

        private static void FoodFound(object sender, FoodEventArgs foodEventArgs)
        {
            _Foods.Add(foodEventArgs.Food);
        }

        private static void SearchComplete(object sender, SearchCompleteEventArgs eventArgs)
        {
            _Count = eventArgs.Count;
            _Complete.Set();
        }
    }
}
