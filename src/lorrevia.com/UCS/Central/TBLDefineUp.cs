/*
 * Reads the A01T row for one node ID through a bound parameter and returns its two define numbers,
 * or null when no row matches.
 */
using System;
using System.Data.Common;

namespace lorrevia.com.UCS.Central
{
    // One row of A01T: the define numbers that tell a node ("" for the owner) whether its copy is current.
    public class TBLDefineUp
    {
        public int DefineNumber_ErrorCondition { get; set; }
        public int DefineNumber_ErrorExcept { get; set; }

        public static TBLDefineUp GetTBLDefineUp(UCSDBConnectOwner inUCSDBConnectOwner, string inNodeID)
        {
            using (DbCommand loCommand = inUCSDBConnectOwner.CreateCommand("Select * From A01T Where A01001 = @NodeID"))
            {
                DbParameter loParameter = loCommand.CreateParameter();
                loParameter.ParameterName = "@NodeID";
                loParameter.Value = inNodeID;
                loCommand.Parameters.Add(loParameter);

                using (DbDataReader loReader = loCommand.ExecuteReader())
                {
                    // Only the first matching row is read; a DBNull in either column makes
                    // Convert.ToInt32 throw InvalidCastException.
                    if (!loReader.Read())
                        return null;

                    TBLDefineUp loTBLDefineUp = new TBLDefineUp();
                    loTBLDefineUp.DefineNumber_ErrorCondition = Convert.ToInt32(loReader["A01002"]);
                    loTBLDefineUp.DefineNumber_ErrorExcept = Convert.ToInt32(loReader["A01003"]);
                    return loTBLDefineUp;
                }
            }
        }
    }
}
