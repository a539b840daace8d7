/*
 * Models a person's body measurements and derives activity class, age, body mass index and
 * estimated energy requirement from them. Height and weight are stored in meters and kilograms.
 * The public properties convert to and from inches and pounds when UnitOfMeasure is Standard. BMI
 * and calorie figures read the stored metric fields directly, so they do not depend on the chosen
 * units.
 */
using System;

namespace NutritionFacts.API
{
    internal enum Sex
    {
        Male,
        Female
    }

    public enum UnitsOfMeasure
    {
        Standard=0,
        Metric=1
    }

    public enum PALDescription
    {
        ChairBound,
        Sedentary,
        LowActive,
        Active,
        VeryActive,
        ProAthlete
    }

    internal enum BMIWeightStatus
    {
        Unknown,        
        Underage,
        Underweight,
        Normal,
        Overweight,
        Obese        
    }

    internal class User
    {
        private decimal _height;
        private decimal _weight;
        private DateTime _lastUpdate;
        private bool _lactating;
        private bool _pregnant;

        #region Properties

        public string Name
        { get; set; }

        public Sex Sex
        { get; set; }

        public DateTime Birthday
        { get; set; }

        public decimal PhysicalActivityLevel
        { get; set; }

        /// <summary>
        /// Bands are upper-inclusive: 1.3 or less is ChairBound, up to 1.5 LowActive, up to 1.7
        /// Active, up to 1.9 VeryActive, and above that ProAthlete. So 1.5 gives LowActive and 1.51
        /// gives Active.
        /// </summary>
        public PALDescription PALDescription
        {
            get
            {
                if (this.PhysicalActivityLevel <= 1.3M)
                    return PALDescription.ChairBound;
                if (this.PhysicalActivityLevel > 1.3M && this.PhysicalActivityLevel <= 1.5M)
                    return PALDescription.LowActive;
                if (this.PhysicalActivityLevel > 1.5M && this.PhysicalActivityLevel <= 1.7M)
                    return PALDescription.Active;
                if (this.PhysicalActivityLevel > 1.7M && this.PhysicalActivityLevel <= 1.9M)
                    return PALDescription.VeryActive;
                if (this.PhysicalActivityLevel > 1.9M)
                    return PALDescription.ProAthlete;
                return PALDescription.LowActive;
            }
        }

        public UnitsOfMeasure UnitOfMeasure
        { get; set; }

        /// <summary>
        /// Changing UnitOfMeasure leaves the stored value alone and changes only how it is read and
        /// written, so set UnitOfMeasure before Height. Setting 70 in Standard stores 1.778 m,
        /// which reads back as 70.00; in Metric the value is taken as meters.
        /// </summary>
        public decimal Height
        {
            get
            {
                if (this.UnitOfMeasure == UnitsOfMeasure.Standard)
                    return Math.Round((_height * 39.3700787M), 2);
                else
                    return _height;
            }
            set
            {
                if (this.UnitOfMeasure == UnitsOfMeasure.Standard)
                    _height = value * 0.0254M;
                else
                    _height = value;
            }
        }

        /// <summary>
        /// Follows the same pattern as Height. In Standard, 154 stores about 69.85 kg and reads
        /// back as 154.0 after rounding to one decimal; in Metric the value is kilograms as given.
        /// </summary>
        public decimal Weight
        {
            get
            {
                if (this.UnitOfMeasure == UnitsOfMeasure.Standard)
                    return Math.Round(_weight * 2.20462262M, 1);
                else
                    return _weight;
            }
            set
            {
                if (this.UnitOfMeasure == UnitsOfMeasure.Standard)
                    _weight = value * 0.45359237M;
                else
                    _weight = value;
            }
        }

        public DateTime LastUpdate
        {
            get { return _lastUpdate; }
        }

        /// <summary>
        /// Stays true only if Sex is already Female when the value is set; changing Sex later does
        /// not clear it.
        /// </summary>
        public bool Lactating
        {
            get { return _lactating; }
            set
            {
                if (this.Sex == Sex.Female)
                    _lactating = value;
                else
                    _lactating = false;
            }
        }

        /// <summary>
        /// Follows the same rule as Lactating, so set Sex first.
        /// </summary>
        public bool Pregnant
        {
            get { return _pregnant; }
            set
            {
                if (this.Sex == Sex.Female)
                    _pregnant = value;
                else
                    _pregnant = false;
            }

        }

        /// <summary>
        /// Subtracts one when this year's birthday has not yet passed, because the plain year
        /// difference is then one too high. Uses local time from DateTime.Now.
        /// </summary>
        public int Age
        {
            get
            {
                DateTime now = DateTime.Now;
                int age = now.Year - this.Birthday.Year;
                if (this.Birthday.AddYears(age) > now)
                    age--;
                return age;
            }
        }

        /// <summary>
        /// Divides kilograms by meters squared and rounds to one decimal: 70 kg at 1.75 m gives
        /// 22.857, shown as 22.9. A zero height makes the decimal division throw
        /// DivideByZeroException.
        /// </summary>
        public decimal BodyMassIndex
        {
            get { return Math.Round(_weight / (_height * _height), 1); }
        }

        /// <summary>
        /// Users under 20 get Underage without using BMI. The adult bands have inclusive lower
        /// limits, so 25.0 is Overweight and 24.9 is Normal.
        /// </summary>
        public BMIWeightStatus BMIWeightStatus
        {
            get
            {
                if (this.Age >= 20)
                {
                    if (this.BodyMassIndex < 18.5M)
                    {
                        return BMIWeightStatus.Underweight;
                    }
                    if (this.BodyMassIndex >= 18.5M && this.BodyMassIndex < 25.0M)
                    {
                        return BMIWeightStatus.Normal;
                    }
                    if (this.BodyMassIndex >= 25.0M && this.BodyMassIndex < 30.0M)
                    {
                        return BMIWeightStatus.Overweight;
                    }
                    if (this.BodyMassIndex >= 30.0M)
                    {
                        return BMIWeightStatus.Obese;
                    }
                }
                else
                {
                    return BMIWeightStatus.Underage;
                }
                return BMIWeightStatus.Unknown;
            }
        }

        /// <summary>
        /// Uses kilograms, meters and age in years. Example for a 30-year-old male at 70 kg, 1.75 m
        /// and level 1.5: 662 - 285.9 + 1.5 * (1113.7 + 944.3) = 3463.1, rounded to 3463.
        /// </summary>
        public int EERCalories
        {
            get
            {
                if (this.Sex == Sex.Female)
                {
                    // Female example: age 30, 60 kg, 1.65 m and level 1.5 give 354 - 207.3 + 1.5 *
                    // (561.6 + 1202.85) = 2793.375, rounded to 2793.
                    return (int)Math.Round(354M - (6.91M * this.Age) + (this.PhysicalActivityLevel * (9.36M * _weight + 729M * _height)));
                }
                else
                {
                    return (int)Math.Round(662M - (9.53M * this.Age) + (this.PhysicalActivityLevel * (15.91M * _weight + 539.6M * _height)));
                }
            }
        }

        #endregion
    }
}
