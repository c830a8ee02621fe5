/*
 * Reads and clears this device's latest phone QR image record through two stored procedures, both
 * keyed by the iID setting. Check returns the fetched image only when the first row has a path and
 * is at most 60 seconds old. It returns null otherwise or on any error. Delete runs its procedure
 * and discards the result.
 */
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using Sunshine_v5.Utilities;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Sunshine_v5.Services
{
    public static class QRService
    {
        public static string Check()
        {
            try
            {
                using (SqlConnection Connection = new SqlConnection(Const.Paths.ConnectionVelvalinDB))
                {
                    DataTable Result = new DataTable();
                    using (var Adapter = new SqlDataAdapter())
                    {
                        Connection.Open();

                        Adapter.SelectCommand = new SqlCommand("GET_PHONE_QR", Connection);
                        // The setting string goes into an Int parameter and is converted when the
                        // command runs. A non-numeric value throws there and is logged, so Check
                        // returns null.
                        Adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        Adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                        Adapter.Fill(Result);
                    }

                    // Only the first row is read, in whatever order the procedure returns rows.
                    if (Result.Rows.Count == 0 || string.IsNullOrEmpty(Result.Rows[0]["Path"].ToString())) return null;

                    DateTime Date1 = Convert.ToDateTime(Result.Rows[0]["InsertDate"]);
                    DateTime Date2 = DateTime.Now;
                    // Age check example: a row inserted at 10:00:00 and checked at 10:00:45 gives
                    // 45 seconds, so the image is fetched. At 10:01:05 the age is 65 seconds, so
                    // Check returns null. A null InsertDate throws in the conversion and returns
                    // null through the catch.
                    double li_Second = (Date2 - Date1).TotalSeconds;

                    if (li_Second > 60) return null;

                    return ImageHelper.GetImageFromFTP(Result.Rows[0]["Path"].ToString());
                }
            }
            catch (Exception Ex)
            {
                LogHelper.Instance.Add(new LogModel()
                {
                    Type = Enums.LOG_TYPE.SYSTEM_ERROR,
                    Message = Ex.Message
                });

                return null;
            }
        }

        public static void Delete()
        {
            try
            {
                using (SqlConnection Connection = new SqlConnection(Const.Paths.ConnectionVelvalinDB))
                {
                    DataTable Result = new DataTable();
                    using (var Adapter = new SqlDataAdapter())
                    {
                        Connection.Open();

                        Adapter.SelectCommand = new SqlCommand("DELETE_LAST_IMAGE_V5", Connection);
                        Adapter.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        Adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                        // Fill is used only to run the procedure, and the filled table is never
                        // read.
                        Adapter.Fill(Result);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogHelper.Instance.Add(new LogModel()
                {
                    Type = Enums.LOG_TYPE.SYSTEM_ERROR,
                    Message = Ex.Message
                });
            }
        }
    }
}
