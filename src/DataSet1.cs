/*
 * Creates a DataSet named DataSet1 holding the empty tables balance_suffer_all and encash.
 */
namespace Clinic
{
    using System.Data;

    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            base.DataSetName = "DataSet1";
            base.Tables.Add("balance_suffer_all");
            base.Tables.Add("encash");
        }
    }
}
