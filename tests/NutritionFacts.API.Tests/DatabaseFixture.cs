/*
 * Builds a throwaway SQLite database from the nutfacts.sql schema, plus four foods, two nutrients,
 * two nutrient values and two weights, then makes its folder the working directory so the library
 * finds nutfacts.db3 there. As an xUnit collection fixture it is built once for the Database
 * collection, before any of its tests run. Search and Find are static helpers the tests call to
 * drive FoodQuery synchronously: they pass it callbacks and block until it completes.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace NutritionFacts.API.Tests
{
    /// <summary>
    /// Builds nutfacts.db3 from src/nutfacts.sql and a few rows in a temporary folder, and makes
    /// that folder the working directory before the library opens its first connection.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            // A random folder name keeps each run from reusing an older database.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            using (var connection = new SQLiteConnection("data source=" + Path.Combine(folder, "nutfacts.db3")))
            {
                connection.Open();
                // The schema script is read from the test output folder, so it has to be copied
                // there with the binaries.
                Execute(connection, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nutfacts.sql")));
                // 09004 has a manufacturer but no common name and 09003 has the reverse, so the
                // tests can see how each null column comes back.
                Execute(connection, "insert into FOOD_DES values (@p0, @p1, @p2, @p3, @p4, @p5);", "09004", "0900", "Apples, raw, without skin", "APPLES,RAW,WO/SKN", null, "Acme");
                Execute(connection, "insert into FOOD_DES values (@p0, @p1, @p2, @p3, @p4, @p5);", "09003", "0900", "Apples, raw, with skin", "APPLES,RAW,WITH SKN", "apple", null);
                Execute(connection, "insert into FOOD_DES values (@p0, @p1, @p2, @p3, @p4, @p5);", "01001", "0100", "Butter, salted", "BUTTER,WITH SALT", null, null);
                Execute(connection, "insert into FOOD_DES values (@p0, @p1, @p2, @p3, @p4, @p5);", "11124", "1100", "Carrots, raw", "CARROTS,RAW", null, null);
                Execute(connection, "insert into NUTR_DEF values (@p0, @p1, @p2);", "208", "kcal", "Energy");
                Execute(connection, "insert into NUTR_DEF values (@p0, @p1, @p2);", "203", "g", "Protein");
                Execute(connection, "insert into NUT_DATA values (@p0, @p1, @p2);", "09003", "208", 52.0);
                Execute(connection, "insert into NUT_DATA values (@p0, @p1, @p2);", "09003", "203", 0.26);
                // Seq 2 is inserted before seq 1, so a WeightList in seq order cannot come from
                // insertion order.
                Execute(connection, "insert into WEIGHT values (@p0, @p1, @p2, @p3, @p4);", "09003", 2, 1.0, "large", 223.0);
                Execute(connection, "insert into WEIGHT values (@p0, @p1, @p2, @p3, @p4);", "09003", 1, 1.0, "cup, quartered", 125.0);
            }
            // The directory is changed only after the connection is disposed, since the library
            // looks for nutfacts.db3 in the working directory.
            Directory.SetCurrentDirectory(folder);
        }

        private static void Execute(SQLiteConnection connection, string sql, params object[] values)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs FoodQuery.SearchFoodList and waits for its complete event and for QueryActive to
        /// turn false.
        /// </summary>
        public static List<Food> Search(string term, out int count)
        {
            var foods = new List<Food>();
            var complete = new ManualResetEvent(false);
            // -1 marks a count that the complete callback never delivered.
            int found = -1;
            FoodQuery.SearchFoodList(term, (sender, e) => foods.Add(e.Food),
                (sender, e) => { found = e.Count; complete.Set(); });
            Assert.True(complete.WaitOne(10000), "the search did not complete");
            // The complete event and the QueryActive flag are checked separately, and waiting for
            // both keeps the next search from starting while this one still counts as active.
            Assert.True(SpinWait.SpinUntil(() => !FoodQuery.QueryActive, 10000), "QueryActive stayed true");
            count = found;
            return foods;
        }

        public static Food Find(string term, string ndbNo)
        {
            int count;
            // Single throws unless exactly one result has that NDB number.
            return Search(term, out count).Single(f => f.NDB_No == ndbNo);
        }
    }

    /// <summary>
    /// FoodQuery is static and runs one search at a time, so the tests that search share this
    /// collection and never run in parallel.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
