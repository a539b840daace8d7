/*
 * Checks FoodQuery's search results against the fixture rows, and checks that cancelling a running
 * search stops it from reporting completion.
 */
using System.Linq;
using System.Threading;
using Xunit;

namespace NutritionFacts.API.Tests
{
    [Collection("Database")]
    public class FoodQueryTests
    {
        [Fact]
        public void SearchFindsFoodsHoldingEveryWordInDescriptionOrder()
        {
            int count;
            // The doubled space and the reversed word order still yield both apple foods, since
            // each description holds both words.
            var foods = DatabaseFixture.Search("raw  apples", out count);

            Assert.Equal(2, count);
            Assert.Equal(new[] { "09003", "09004" }, foods.Select(f => f.NDB_No));
            Assert.Equal(new[] { "0900", "0900" }, foods.Select(f => f.Group));
            Assert.Equal(new[] { "Apples, raw, with skin", "Apples, raw, without skin" }, foods.Select(f => f.Description));
            // Null common and manufacturer names come back as empty strings.
            Assert.Equal(new[] { "apple", "" }, foods.Select(f => f.CommonName));
            Assert.Equal(new[] { "", "Acme" }, foods.Select(f => f.ManufacturerName));

            Assert.Equal(4, DatabaseFixture.Search("", out count).Count);
            Assert.Equal(4, count);
        }

        [Fact]
        public void CancelQueryAbortsTheRunningSearch()
        {
            var entered = new ManualResetEvent(false);
            var gate = new ManualResetEvent(false);
            bool completed = false;
            // The found callback blocks on gate, which holds the first search inside its first
            // result so it is still running when it is cancelled.
            FoodQuery.SearchFoodList("", (sender, e) => { entered.Set(); gate.WaitOne(); }, (sender, e) => completed = true);
            Assert.True(entered.WaitOne(10000));
            Assert.True(FoodQuery.QueryActive);

            FoodQuery.CancelQuery();
            Assert.False(FoodQuery.QueryActive);

            int count;
            DatabaseFixture.Search("carrots", out count);
            Assert.Equal(1, count);
            gate.Set();
            // This gives the released search time to run on, and its complete callback must not
            // fire.
            Thread.Sleep(200);
            Assert.False(completed);
        }
    }
}
