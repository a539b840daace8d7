/*
 * Describes one nutrient definition built from a row of the nut_data join Nutr_def query that Food
 * issues. Only NutrNo, Units and NutrDesc are filled from the reader; Tagname, NumDec and SrOrder
 * stay null unless assigned.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace NutritionFacts.API
{
    [Serializable]
    public class Nutrient
    {
        private string _NutrNo;
        private string _Units;
        private string _Tagname;
        private string _NutrDesc;
        private string _NumDec;
        private string _SrOrder;

        #region properties

        public string NutrNo
        {
            get { return _NutrNo; }
            set { _NutrNo = value; }
        }

        public string Units
        {
            get { return _Units; }
            set { _Units = value; }
        }

        public string Tagname
        {
            get { return _Tagname; }
            set { _Tagname = value; }
        }

        public string NutrDesc
        {
            get { return _NutrDesc; }
            set { _NutrDesc = value; }
        }

        public string NumDec
        {
            get { return _NumDec; }
            set { _NumDec = value; }
        }

        public string SrOrder
        {
            get { return _SrOrder; }
            set { _SrOrder = value; }
        }

        #endregion

        /// <summary>
        /// Column positions follow that query. Column 0 is the value, which NutrientData reads; 1
        /// is Nutr_No, 2 Units and 3 NutrDesc.
        /// </summary>
        public Nutrient(IDataReader reader)
        {
            _NutrNo = reader.GetString(1);
            _Units = reader.GetString(2);
            _NutrDesc = reader.GetString(3);
        }
    }
}
