/*
 * Builds an empty DataSet with tables housemaster and encash; a Fill into either name adds rows to
 * that table instead of making a new one.
 */
namespace Clinic
{
    using System.Data;

    public class DataSet_selecet_fare_address : DataSet
    {
        public DataSet_selecet_fare_address()
        {
            base.DataSetName = "DataSet_selecet_fare_address";
            base.Tables.Add("housemaster");
            base.Tables.Add("encash");
        }
    }
}
