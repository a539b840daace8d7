/*
 * Checks User's derived values: energy requirement, BMI status, unit conversion, activity
 * description and the pregnancy and lactation flags that depend on sex.
 */
using System;
using Xunit;

namespace NutritionFacts.API.Tests
{
    public class UserTests
    {
        private static User MetricUser(Sex sex, int age, decimal kilograms, decimal meters)
        {
            // Subtracting whole years from today makes the user exactly age years old.
            return new User { Sex = sex, Birthday = DateTime.Today.AddYears(-age), UnitOfMeasure = UnitsOfMeasure.Metric, Weight = kilograms, Height = meters };
        }

        [Fact]
        public void EERCaloriesUsesEachSexsOwnEquation()
        {
            var man = MetricUser(Sex.Male, 30, 70M, 1.75M);
            man.PhysicalActivityLevel = 1.5M;
            var woman = MetricUser(Sex.Female, 30, 70M, 1.75M);
            woman.PhysicalActivityLevel = 1.5M;

            // Age, size and activity level are the same, so the 420 calorie gap comes from the two
            // equations alone.
            Assert.Equal(3463, man.EERCalories);
            Assert.Equal(3043, woman.EERCalories);
        }

        [Theory]
        [InlineData(18.44, 30, "Underweight")]
        [InlineData(24.94, 30, "Normal")]
        [InlineData(24.96, 30, "Overweight")]
        [InlineData(29.96, 30, "Obese")]
        [InlineData(24.96, 19, "Underage")]
        public void BMIWeightStatusComparesTheRoundedBMIFromAgeTwenty(double kilogramsAtOneMeter, int age, string expected)
        {
            // At a height of one meter the BMI equals the kilograms, so 24.94 and 24.96 fall
            // either side of 24.95 and show that rounding to one decimal decides the status, while
            // age 19 gives Underage.
            Assert.Equal(expected, MetricUser(Sex.Female, age, (decimal)kilogramsAtOneMeter, 1M).BMIWeightStatus.ToString());
        }

        [Fact]
        public void StandardUnitsAreStoredAsMetersAndKilograms()
        {
            var user = new User { UnitOfMeasure = UnitsOfMeasure.Standard, Height = 70M, Weight = 150M };
            Assert.Equal(70.00M, user.Height);
            Assert.Equal(150.0M, user.Weight);
            // Converted, 70 inches is 1.778 m and 150 lb is 68.0388555 kg, giving 68.0388555 /
            // 1.778² ≈ 21.52, reported as 21.5.
            Assert.Equal(21.5M, user.BodyMassIndex);

            // After the switch to metric, the stored metric values are returned unchanged.
            user.UnitOfMeasure = UnitsOfMeasure.Metric;
            Assert.Equal(1.778M, user.Height);
            Assert.Equal(68.0388555M, user.Weight);
        }

        /// <summary>
        /// 1.9 still counts as VeryActive, and 1.91 is the first tested level above it.
        /// </summary>
        [Theory]
        [InlineData(1.3, PALDescription.ChairBound)]
        [InlineData(1.5, PALDescription.LowActive)]
        [InlineData(1.7, PALDescription.Active)]
        [InlineData(1.9, PALDescription.VeryActive)]
        [InlineData(1.91, PALDescription.ProAthlete)]
        public void PALDescriptionFollowsTheActivityLevelRanges(double level, PALDescription expected)
        {
            Assert.Equal(expected, new User { PhysicalActivityLevel = (decimal)level }.PALDescription);
        }

        [Fact]
        public void PregnantAndLactatingAreForcedFalseForAMale()
        {
            var man = new User { Sex = Sex.Male, Pregnant = true, Lactating = true };
            var woman = new User { Sex = Sex.Female, Pregnant = true, Lactating = true };

            Assert.False(man.Pregnant || man.Lactating);
            Assert.True(woman.Pregnant && woman.Lactating);
        }
    }
}
