/*
 * Checks scanned barcodes against a SQL Server database and writes accepted ones to the
 * application log. CheckBarcode is the entry point. It first tests internet access, and when
 * online it hands the barcode to one private checker per menu type. Each checker runs a
 * type-specific stored procedure with the device id, the barcode and the price, and treats a
 * positive @iResult output as acceptance. Every database method catches its own exceptions, logs
 * them as SYSTEM_ERROR and returns a negative result. Campaign codes use a separate pair of calls,
 * CheckCampain and UpdateCampain. All methods read shared state from singletons: the selected
 * menu, the language, the country and the device settings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Const;
using Sunshine_v5.Enums;
using Sunshine_v5.Managers;
using Sunshine_v5.Models;
using Sunshine_v5.Statics;
using LOG_TYPE = Sunshine_v5.Enums.LOG_TYPE;

namespace Sunshine_v5.Services
{
    /// <summary>
    /// Stateless static class. Each call opens and disposes its own SqlConnection, so calls do not
    /// depend on one another's connection state.
    /// </summary>
    public static class BarcodeService
    {
        /// <summary>
        /// Returns true only when the device is online and the checker for the given type accepts
        /// the barcode. price is passed through to the stored procedure unchanged. freeOne only
        /// matters for MenuType.FREEONE, where true switches to a local keyword check with no
        /// database call.
        /// </summary>
        public static bool CheckBarcode(MenuType type, string barcode, int price = 0, bool freeOne = false)
        {
            // Offline case: the barcode is never sent anywhere, and the call fails after an error
            // is logged.
            if (!WifiManager.Instance.CheckInternet())
            {
                var message = string.Empty;

                // The message is chosen from the currently selected menu's type, not from the type
                // argument. A caller passing a type different from the selected menu gets the text
                // for the selected one. Any type not listed here leaves the message as an empty
                // string.
                switch (MenuManager.Instance.SelectedMenu.Type)
                {
                    case MenuType.POLOCARD:
                        message = LanguageManager.Instance.SelectedLanguage.Context.FunnyNotConnected;
                        break;
                    case MenuType.BIOMETRIC:
                        message = LanguageManager.Instance.SelectedLanguage.Context.BiometricNotConnected;
                        break;
                    case MenuType.PHONE:
                        message = LanguageManager.Instance.SelectedLanguage.Context.PhoneNotConnected;
                        break;
                    case MenuType.FOTOROLL:
                        message = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                        break;
                    // FILMARK, POSTCARD and FREEONE reuse the Fotoroll not-connected text, so
                    // changing that text affects all four types.
                    case MenuType.FILMARK:
                        message = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                        break;
                    case MenuType.POSTCARD:
                        message = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                        break;
                    case MenuType.FREEONE:
                        message = LanguageManager.Instance.SelectedLanguage.Context.FotorollNotConnected;
                        break;
                }
                
                // Suspend is set and Telegram is cleared on this entry only. Every other log entry
                // in this class leaves them at the LogModel defaults.
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.BARCODE_ERROR,
                    Message = message,
                    Telegram = false,
                    Suspend = true
                });

                return false;
            }
            else
            {
                // Online case: each listed type maps to exactly one checker, and each checker gets
                // the same barcode and price.
                switch (type)
                {
                    case MenuType.POLOCARD:
                        return CheckFunny(barcode, price);
                    case MenuType.BIOMETRIC:
                        return CheckBiometric(barcode, price);
                    case MenuType.PHONE:
                        return CheckPhone(barcode, price);
                    case MenuType.FOTOROLL:
                        return CheckFotoroll(barcode, price);
                    case MenuType.FILMARK:
                        return CheckFilmark(barcode, price);
                    case MenuType.POSTCARD:
                        return CheckPostcard(barcode, price);
                    case MenuType.FREEONE:
                        return CheckFreeOne(barcode, price, freeOne);
                }

                // A type with no case here is rejected without a database call and without a log
                // entry.
                return false;
            }
        }

        private static bool CheckFunny(string barcode, int price)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    objConn.Open();
                    using (var objCmd = new SqlCommand("CHECK_FUNNY_BARCODE", objConn))
                    {
                        objCmd.CommandType = CommandType.StoredProcedure;
                        // The device id comes from the "iID" setting in the "AYARLAR" section and
                        // is sent as an int parameter, so the procedure can tie the check to this
                        // device.
                        objCmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        objCmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = price;
                        // @iResult carries the verdict back. It is read only after
                        // ExecuteNonQuery, because output parameters are filled in when the
                        // command completes.
                        objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                        // If the procedure leaves @iResult unset, its value is DBNull,
                        // Convert.ToInt32 throws, and the catch below turns this into false.
                        objCmd.ExecuteNonQuery();
                        
                        // Example: an @iResult of 1 accepts the barcode and writes an accounting
                        // log entry. An @iResult of 0 returns false with nothing logged.
                        if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                        {
                            // The configured freepass code gets its own log type. Its message puts
                            // the menu id first and the barcode second, which is the reverse of
                            // the normal accounting message below.
                            if (barcode == Paths.FreepassCode)
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.FREEPASS_ACCOUNTING,
                                    Message = MenuManager.Instance.SelectedMenu.Id + ";" + barcode,
                                });
                            }
                            else
                            {
                                // Message format is "barcode;menuId". For example, barcode ABC on
                                // menu 7 gives "ABC;7".
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.BARCODE_ACCOUNTING,
                                    Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                                });
                            }

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, whether opening the connection, running the procedure or converting
                // the result, is logged with only the exception message, and the stack trace is
                // dropped.
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                // A database error and a rejected barcode both return false, so callers cannot
                // tell the two apart.
                return false;
            }
        }

        /// <summary>
        /// Runs CHECK_BIOMETRIC_BARCODE for BIOMETRIC menus, using the same parameters and the same
        /// result rule as CheckFunny.
        /// </summary>
        private static bool CheckBiometric(string barcode, int price)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    objConn.Open();
                    using (var objCmd = new SqlCommand("CHECK_BIOMETRIC_BARCODE", objConn))
                    {
                        objCmd.CommandType = CommandType.StoredProcedure;
                        objCmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        objCmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = price;
                        objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                        objCmd.ExecuteNonQuery();
                        
                        if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                        {
                            if (barcode == Paths.FreepassCode)
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.FREEPASS_ACCOUNTING,
                                    Message = MenuManager.Instance.SelectedMenu.Id + ";" + barcode,
                                });
                            }
                            else
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.BARCODE_ACCOUNTING,
                                    Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                                });
                            }
                            
                            // Written only on acceptance and in addition to the accounting entry,
                            // so an accepted biometric barcode produces two log entries. The
                            // message holds only the selected country's code.
                            LogHelper.Instance.Add(new LogModel
                            {
                                Type = LOG_TYPE.BIOMETRIC_USAGE,
                                Message = CountryManager.Instance.SelectedCountry.CountryCode,
                            });

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return false;
            }
        }
        
        /// <summary>
        /// Runs CHECK_PHONE_BARCODE for PHONE menus. Parameters, acceptance rule and logging are
        /// the same as in CheckFunny.
        /// </summary>
        private static bool CheckPhone(string barcode, int price)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    objConn.Open();
                    using (var objCmd = new SqlCommand("CHECK_PHONE_BARCODE", objConn))
                    {
                        objCmd.CommandType = CommandType.StoredProcedure;
                        objCmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        objCmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = price;
                        objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                        objCmd.ExecuteNonQuery();
                        
                        if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                        {
                            if (barcode == Paths.FreepassCode)
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.FREEPASS_ACCOUNTING,
                                    Message = MenuManager.Instance.SelectedMenu.Id + ";" + barcode,
                                });
                            }
                            else
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.BARCODE_ACCOUNTING,
                                    Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                                });
                            }

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return false;
            }
        }
        
        /// <summary>
        /// Runs CHECK_FOTOROLL_BARCODE for FOTOROLL menus. Parameters, acceptance rule and logging
        /// are the same as in CheckFunny.
        /// </summary>
        private static bool CheckFotoroll(string barcode, int price)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    objConn.Open();
                    using (var objCmd = new SqlCommand("CHECK_FOTOROLL_BARCODE", objConn))
                    {
                        objCmd.CommandType = CommandType.StoredProcedure;
                        objCmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        objCmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = price;
                        objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                        objCmd.ExecuteNonQuery();
                        
                        if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                        {
                            if (barcode == Paths.FreepassCode)
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.FREEPASS_ACCOUNTING,
                                    Message = MenuManager.Instance.SelectedMenu.Id + ";" + barcode,
                                });
                            }
                            else
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.BARCODE_ACCOUNTING,
                                    Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                                });
                            }

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return false;
            }
        }

        /// <summary>
        /// Runs CHECK_FILMARK_BARCODE for FILMARK menus. Parameters, acceptance rule and logging
        /// are the same as in CheckFunny.
        /// </summary>
        private static bool CheckFilmark(string barcode, int price)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    objConn.Open();
                    using (var objCmd = new SqlCommand("CHECK_FILMARK_BARCODE", objConn))
                    {
                        objCmd.CommandType = CommandType.StoredProcedure;
                        objCmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        objCmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = price;
                        objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                        objCmd.ExecuteNonQuery();
                        
                        if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                        {
                            if (barcode == Paths.FreepassCode)
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.FREEPASS_ACCOUNTING,
                                    Message = MenuManager.Instance.SelectedMenu.Id + ";" + barcode,
                                });
                            }
                            else
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.BARCODE_ACCOUNTING,
                                    Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                                });
                            }

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return false;
            }
        }

        /// <summary>
        /// Runs CHECK_POSTCARD_BARCODE for POSTCARD menus. Parameters, acceptance rule and logging
        /// are the same as in CheckFunny.
        /// </summary>
        private static bool CheckPostcard(string barcode, int price)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    objConn.Open();
                    using (var objCmd = new SqlCommand("CHECK_POSTCARD_BARCODE", objConn))
                    {
                        objCmd.CommandType = CommandType.StoredProcedure;
                        objCmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        objCmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = price;
                        objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                        objCmd.ExecuteNonQuery();
                        
                        if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                        {
                            if (barcode == Paths.FreepassCode)
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.FREEPASS_ACCOUNTING,
                                    Message = MenuManager.Instance.SelectedMenu.Id + ";" + barcode,
                                });
                            }
                            else
                            {
                                LogHelper.Instance.Add(new LogModel
                                {
                                    Type = LOG_TYPE.BARCODE_ACCOUNTING,
                                    Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                                });
                            }

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return false;
            }
        }
        
        /// <summary>
        /// FREEONE has two paths. When freeOne is true, the barcode is compared against a fixed
        /// keyword locally. Otherwise CHECK_FREEONE_BARCODE runs like the other checkers. The local
        /// path does not use price.
        /// </summary>
        private static bool CheckFreeOne(string barcode, int price, bool freeOne)
        {
            try
            {
                // This local path needs neither the database nor the freepass comparison. It
                // returns as soon as the keyword is matched or missed.
                if (freeOne)
                {
                    // Two spellings are accepted: "cinedate" with a dotted i, and "cınedate" with
                    // a dotless ı. This covers input typed or lowercased under Turkish casing
                    // rules, where lowercasing "I" gives "ı". A null barcode makes ToLower throw,
                    // and the catch turns that into false.
                    if (barcode.ToLower() == "cinedate" || string.Equals(barcode.ToLower(), "cınedate", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The log always records the fixed text "cinedate", so both accepted
                        // spellings give the same accounting entry, "cinedate;menuId".
                        LogHelper.Instance.Add(new LogModel
                        {
                            Type = LOG_TYPE.BARCODE_ACCOUNTING,
                            Message = "cinedate" + ";" + MenuManager.Instance.SelectedMenu.Id
                        });
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Same stored-procedure check as CheckFunny, including the freepass logging
                    // split and the rule that @iResult must be above zero.
                    using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                    {
                        objConn.Open();
                        using (var objCmd = new SqlCommand("CHECK_FREEONE_BARCODE", objConn))
                        {
                            objCmd.CommandType = CommandType.StoredProcedure;
                            objCmd.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                            objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                            objCmd.Parameters.Add("@iPrice", SqlDbType.Int).Value = price;
                            objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                            objCmd.ExecuteNonQuery();
                        
                            if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                            {
                                if (barcode == Paths.FreepassCode)
                                {
                                    LogHelper.Instance.Add(new LogModel
                                    {
                                        Type = LOG_TYPE.FREEPASS_ACCOUNTING,
                                        Message = MenuManager.Instance.SelectedMenu.Id + ";" + barcode,
                                    });
                                }
                                else
                                {
                                    LogHelper.Instance.Add(new LogModel
                                    {
                                        Type = LOG_TYPE.BARCODE_ACCOUNTING,
                                        Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                                    });
                                }

                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return false;
            }
        }

        /// <summary>
        /// Looks up a campaign barcode for the selected menu. Returns (true, percent) when the
        /// procedure yields at least one row, and (false, 0) when it yields no rows or any error
        /// occurs. A zero percent from a matching row can still come back with true.
        /// </summary>
        public static Tuple<bool, double> CheckCampain(string barcode)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    // Unlike the checkers, this procedure returns a result set rather than an
                    // output parameter, so the rows are read into a DataTable.
                    var dt = new DataTable();
                    using (var objDa = new SqlDataAdapter())
                    {
                        objConn.Open();
                        // The connection is opened before Fill. Because Fill leaves an
                        // already-open connection open, it is closed when the outer using block
                        // disposes it.
                        objDa.SelectCommand = new SqlCommand("CHECK_CAMPAIN_BARCODE", objConn);
                        objDa.SelectCommand.Parameters.Add("@iDeviceID", SqlDbType.Int).Value = Setting.Instance.GetValue("iID", "AYARLAR");
                        objDa.SelectCommand.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        // The selected menu id is sent here, so the same barcode can match for one
                        // menu and not for another.
                        objDa.SelectCommand.Parameters.Add("@iSelectedMenu", SqlDbType.Int).Value = MenuManager.Instance.SelectedMenu.Id;
                        objDa.SelectCommand.CommandType = CommandType.StoredProcedure;
                        // CommandType is set to StoredProcedure before this Fill, which is the
                        // only point where the command runs.
                        objDa.Fill(dt);
                    }

                    if (dt.Rows.Count > 0)
                        return new Tuple<bool, double>(true, Convert.ToDouble(dt.Rows[0]["Percent"]));
                    else
                        return new Tuple<bool, double>(false, 0);
                }
            }
            catch (Exception e)
            {
                // Errors are logged the same way as in the checkers. The returned tuple looks
                // identical to a "no campaign" result.
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return new Tuple<bool, double>(false, 0);
            }
        }

        public static bool UpdateCampain(string barcode)
        {
            try
            {
                using (var objConn = new SqlConnection(Paths.ConnectionVelvalinDB))
                {
                    objConn.Open();
                    // Same output-parameter pattern as the checkers. If @iResult is unset, the
                    // DBNull value makes the conversion throw, and the catch returns false.
                    using (var objCmd = new SqlCommand("UPDATE_CAMPAIN_BARCODE", objConn))
                    {
                        objCmd.CommandType = CommandType.StoredProcedure;
                        // Only the barcode and the output result are sent, so whatever the
                        // procedure changes is keyed by the barcode alone.
                        objCmd.Parameters.Add("@sBarcode", SqlDbType.NVarChar, 50).Value = barcode;
                        objCmd.Parameters.Add("@iResult", SqlDbType.Int).Direction = ParameterDirection.Output;

                        objCmd.ExecuteNonQuery();
                        
                        // For example, an @iResult of 1 logs a CAMPAIN entry and returns true,
                        // while 0 returns false with nothing logged.
                        if (Convert.ToInt32(objCmd.Parameters["@iResult"].Value) > 0)
                        {
                            // The message uses the same "barcode;menuId" format as the normal
                            // accounting entries, with the menu id read from the current selection
                            // at the time of the call.
                            LogHelper.Instance.Add(new LogModel
                            {
                                Type = LOG_TYPE.CAMPAIN,
                                Message = barcode + ";" + MenuManager.Instance.SelectedMenu.Id
                            });
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged as SYSTEM_ERROR and return false, the same result as an
                // update the procedure reports as not done.
                LogHelper.Instance.Add(new LogModel
                {
                    Type = LOG_TYPE.SYSTEM_ERROR,
                    Message = e.Message
                });

                return false;
            }
        }
    }
}
