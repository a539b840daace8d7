/*
 * Checks that a food's nutrient and weight lists are filled from the fixture's NUT_DATA and WEIGHT
 * rows, and what a food with no such rows gets.
 */
using System.Linq;
using Xunit;

namespace NutritionFacts.API.Tests
{
    [Collection("Database")]
    public class FoodTests
    {
        [Fact]
        public void NutrientDataListHoldsTheFoodsNutrientRows()
        {
            // The list is sorted by nutrient number because the test does not rely on the list's
            // own order.
            var nutrients = DatabaseFixture.Find("apples", "09003").NutrientDataList.OrderBy(n => n.Nutrient.NutrNo).ToList();

            Assert.Equal(new[] { "203", "208" }, nutrients.Select(n => n.Nutrient.NutrNo));
            Assert.Equal(new[] { 0.26M, 52M }, nutrients.Select(n => n.NutrVal));
            Assert.Equal(new[] { "g", "kcal" }, nutrients.Select(n => n.Nutrient.Units));
            Assert.Equal(new[] { "Protein", "Energy" }, nutrients.Select(n => n.Nutrient.NutrDesc));
            Assert.Empty(DatabaseFixture.Find("butter", "01001").NutrientDataList);
        }

        [Fact]
        public void WeightListHoldsTheFoodsWeightsInSeqOrderThenOneHundredGrams()
        {
            var weights = DatabaseFixture.Find("apples", "09003").WeightList;

            // The rows were stored as seq 2 and then seq 1, and a 100 gram entry of one gram per
            // unit follows them.
            Assert.Equal(new[] { "cup, quartered", "large", "gram" }, weights.Select(w => w.Description));
            Assert.Equal(new[] { 1M, 1M, 100M }, weights.Select(w => w.DefaultAmount));
            Assert.Equal(new[] { 125M, 223M, 1M }, weights.Select(w => w.Grams));
            // Butter has no WEIGHT rows, so the gram entry is all it gets.
            var gram = Assert.Single(DatabaseFixture.Find("butter", "01001").WeightList);
            Assert.Equal(new object[] { 100M, "gram", 1M }, new object[] { gram.DefaultAmount, gram.Description, gram.Grams });
        }
    }
}
