/*
 * Represents one food row and loads its nutrients and weights on demand. The constructor takes the
 * basic columns from a search row. The first read of NutrientDataList or WeightList runs a query
 * keyed on NDB_No through ConnectionFactory and caches the result, so later reads skip the
 * database. Those queries run on the reading thread's own nutrient connection, which need not be
 * the thread that built the Food.
 */
using System.Data;
using System.Data.SQLite;
using System.Linq;


namespace NutritionFacts.API
{
    public class Food
    {
        /// <summary>
        /// Null until the matching property is first read; after that the cached list is returned
        /// even if NDB_No changes.
        /// </summary>
        private NutrientDataList _NutrientDataList;
        private WeightList _WeightList;

        private string _NDB_No;
        private string _Description;
        private string _Group;
        private string _ShortDescription;
        private string _CommonName;
        private string _ManufacturerName;
        private bool _IsUsedInSurvey;
        private string _RefuseDescription;
        private decimal _RefusePercent;
        private string _ScientificName;
        private decimal _NitrogenToProtienFactor;
        private decimal _CaloriesFromProteinFactor;
        private decimal _CaloriesFromFatFactor;
        private decimal _CaloriesFromCarbsFactor;
        #region properties

        public decimal CaloriesFromCarbsFactor
        {
            get { return _CaloriesFromCarbsFactor; }
            set { _CaloriesFromCarbsFactor = value; }
        }

        public decimal CaloriesFromFatFactor
        {
            get { return _CaloriesFromFatFactor; }
            set { _CaloriesFromFatFactor = value; }
        }

        public decimal CaloriesFromProteinFactor
        {
            get { return _CaloriesFromProteinFactor; }
            set { _CaloriesFromProteinFactor = value; }
        }

        public decimal NitrogenToProtienFactor
        {
            get { return _NitrogenToProtienFactor; }
            set { _NitrogenToProtienFactor = value; }
        }

        public string ScientificName
        {
            get { return _ScientificName; }
            set { _ScientificName = value; }
        }

        public decimal RefusePercent
        {
            get { return _RefusePercent; }
            set { _RefusePercent = value; }
        }

        public string RefuseDescription
        {
            get { return _RefuseDescription; }
            set { _RefuseDescription = value; }
        }

        public bool IsUsedInSurvey
        {
            get { return _IsUsedInSurvey; }
            set { _IsUsedInSurvey = value; }
        }


        public string ManufacturerName
        {
            get { return _ManufacturerName; }
            set { _ManufacturerName = value; }
        }

        public string CommonName
        {
            get { return _CommonName; }
            set { _CommonName = value; }
        }

        public string ShortDescription
        {
            get { return _ShortDescription; }
            set { _ShortDescription = value; }
        }

        public string NDB_No
        {
            get { return _NDB_No; }
            set { _NDB_No = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public string Group
        {
            get { return _Group; }
            set
            {
                if (_Group == value)
                    return;
                _Group = value;
            }
        }

        public NutrientDataList NutrientDataList
        {
            get
            {
                if (_NutrientDataList == null)
                {
                    // The list constructor reads every row and disposes the reader, so no reader
                    // from this query stays open.
                    _NutrientDataList = new NutrientDataList(RetrieveNutrientsFromDB());
                }
                return _NutrientDataList;
            }
        }

        public WeightList WeightList
        {
            get
            {
                if (_WeightList == null)
                {
                    _WeightList = new WeightList(RetrieveWeightsFromDB());
                }
                return _WeightList;
            }
        }


        #endregion

        #region retrieval methods

        /// <summary>
        /// Returns an open reader that the caller must dispose. Its column order (value, number,
        /// units, description) matches what NutrientData and Nutrient read. A null NDB_No is bound
        /// as an empty string rather than null.
        /// </summary>
        private IDataReader RetrieveNutrientsFromDB()
        {
            return ConnectionFactory.QueryToReader("select d.Nutr_Val, n.Nutr_No, n.Units, n.NutrDesc from nut_data d join Nutr_def n on d.Nutr_No=n.Nutr_No where NDB_NO=@ndbno;",
                new SQLiteParameter("@ndbno", NDB_No ?? ""));

        }

        private IDataReader RetrieveWeightsFromDB()
        {
            // Groups by NDB_No and MSRE_Desc so each measure description yields one row, ordered
            // by seq. Its columns match the Weight reader constructor: amount, description, grams.
            return ConnectionFactory.QueryToReader("select Amount, Msre_Desc, gm_wgt from weight  where NDB_No=@ndbno group by NDB_No, MSRE_Desc order by seq;",
                new SQLiteParameter("@ndbno", NDB_No ?? ""));
        }

        #endregion

        /// <summary>
        /// Expects the search query's column order: 0 NDB_No, 1 FdGrp_Cd, 2 Long_Desc, 3 Shrt_Desc,
        /// 4 ComName, 5 ManufacName. Column 3 is not read, so ShortDescription stays null unless
        /// set, and the refuse, scientific-name and factor fields keep their defaults.
        /// </summary>
        internal Food(IDataReader reader)
        {
            _NDB_No = reader.GetString(0);
            _Group = reader.GetString(1);
            _Description = reader.GetString(2);
                   // These two columns may be null in the table; a null becomes an empty string,
                   // so both properties are non-null after construction.
                   if (!reader.IsDBNull(4))
                _CommonName = reader.GetString(4);
                   else
                       _CommonName = "";
             if (!reader.IsDBNull(5))
                _ManufacturerName = reader.GetString(5);
                   else
                _ManufacturerName = "";
        }
    }
}
