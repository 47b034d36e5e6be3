/*
 * Wraps one SqlConnection, opened from the "MediDat" connection string, and runs every database
 * operation as a stored procedure over it. The constructor opens the connection and immediately
 * runs the login procedure, whose result replaces the customer id that the later methods send as
 * "uid". Each public method builds its own SqlCommand on the shared connection and disposes it on
 * both success and failure. Readers are closed before a method returns, because the connection
 * allows only one open reader at a time. Failures are written to the Windows event log or, through
 * UlozChybu, to the database, then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Web.Configuration;
using System.Diagnostics;
using QuaviVel.Server.Properties;
using System.Xml.Serialization;

namespace QuaviVel.Server
{
    /// <summary>
    /// Holds one open connection per instance; callers must call Dispose, which closes it.
    /// </summary>
    public class SQL : IDisposable
    {
        static bool NelzeZapisovatZalogovano = false;

        string connStr;
        /// <summary>
        /// The single connection that every command in this class shares. It is opened in the
        /// constructor and closed only by Dispose.
        /// </summary>
        SqlConnection conn;
        string appName;//nazev aplikace ve Windows Event Logu
        string login;
        string heslo;
        /// <summary>
        /// Starts as the UserId passed to the constructor and is then overwritten by the login
        /// result, so every later "uid" or "idZakaznik" parameter carries the id returned by the
        /// database, not the caller's value.
        /// </summary>
        string idZakaznika = null;

        public String Login 
        {
            get
            {
                return login;
            }
        }

        public String Heslo
        {
            get
            {
                return heslo;
            } 
        }

        /// <summary>
        /// Reflects the id returned by ZalogujUzivatele once construction has finished.
        /// </summary>
        public String IdZakaznika
        { 
            get
            {
                return idZakaznika;
            }
        }

        /// <summary>
        /// Construction order matters: the connection must be open before ZalogujUzivatele runs,
        /// and the login result must be stored before any other method uses idZakaznika.
        /// </summary>
        public SQL(string login, string heslo, string UserId)
        {
            this.login = login;
            this.heslo = heslo;
            this.idZakaznika = UserId;
            connStr  = WebConfigurationManager.ConnectionStrings["MediDat"].ConnectionString;
            appName  = "MediDat";

            try
            {
                conn = new System.Data.SqlClient.SqlConnection(connStr);
                conn.Open();
            }
            catch (Exception ex)
            {
                // conn is null only when the SqlConnection constructor itself threw (for example
                // on a malformed connection string), so the data source falls back to an empty
                // string in the message.
                string hlaska = String.Format(QuaviVel.Server.Properties.Resources.chybaPripojeniDatabaze, conn != null ? conn.DataSource : String.Empty, ex.Message); 
                // The event log is used here because the database, which UlozChybu writes to, is
                // not reachable at this point.
                UlozChybuDoAppLogu(hlaska);
                throw ex;
            }
            try
            {
                idZakaznika = ZalogujUzivatele();
            }
            catch (Exception exc)
            {
                // No instance reaches the caller, so the connection is closed here.
                Dispose();
                throw exc;
            }
        }

        public void Dispose()
        {
            conn.Close();
            conn.Dispose(); 
        }

        /// <summary>
        /// Writes one entry to the Windows event log, using appName as the source. It is the
        /// fallback for errors that cannot be stored through the database.
        /// </summary>
        public void UlozChybuDoAppLogu(String chybovaHlaska)
        {
            using (System.Diagnostics.EventLog log = new System.Diagnostics.EventLog())
            {
                log.Source = appName;
                log.WriteEntry(chybovaHlaska);
            }

        }

        /// <summary>
        /// Sends the login, password and current id to the login procedure and returns its scalar
        /// result. A procedure that returns no rows yields null; a DBNull result makes the string
        /// cast throw.
        /// </summary>
        public String ZalogujUzivatele()
        {
            String UserId;
            String sqlStr = "SPR_ZalogujUzivatele";
            

            SqlCommand cmd = new SqlCommand(sqlStr, conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("login", SqlDbType.VarChar);
            cmd.Parameters["login"].Value = this.Login; 
            cmd.Parameters.Add("pass", SqlDbType.VarChar);
            cmd.Parameters["pass"].Value = this.Heslo; 
            cmd.Parameters.Add("id", SqlDbType.VarChar);
            cmd.Parameters["id"].Value = this.idZakaznika; 

            try
            {
                UserId = (String)cmd.ExecuteScalar();
                cmd.Dispose();
            }
            catch (SqlException sqlEx)
            {
                cmd.Dispose();
                // Error number 60001 is the only SqlException given special handling. Its message
                // is taken from the chybaAutentizce resource, stored through UlozChybu, and
                // rethrown as a plain Exception; every other SQL error is rethrown unchanged.
                if (sqlEx.Number == 60001)
                {
                    String hlaska = QuaviVel.Server.Properties.Resources.chybaAutentizce;
                    UlozChybu(hlaska);
                    throw new Exception(hlaska);
                }
                else
                {
                    throw sqlEx;
                }
            }
            catch (Exception ex)
            {
                cmd.Dispose();                
                throw ex;
            }

            return UserId;
        }

        /// <summary>
        /// Stores a transfer under the logged-in customer's id and returns the id the procedure
        /// reports. Because the scalar is cast to int, this method returns a value or throws, but
        /// never returns null.
        /// </summary>
        public Nullable<int> UlozPrenosSoubor(Prenos prenos)
        {
            int idPrenosu;
            String sqlStrPrenos = "SPR_UlozPrenosSouboru";

            SqlCommand cmd2 = new SqlCommand(sqlStrPrenos, conn);
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.Parameters.Add("uid", SqlDbType.VarChar);
            cmd2.Parameters.Add("F_jmeno", SqlDbType.VarChar);
            cmd2.Parameters.Add("F_filesize", SqlDbType.Int);
            cmd2.Parameters.Add("F_Data", SqlDbType.VarBinary);
            cmd2.Parameters.Add("F_FileCRC", SqlDbType.Int);
            cmd2.Parameters.Add("TargetUserId", SqlDbType.VarChar);

            cmd2.Parameters["uid"].Value = idZakaznika;
            cmd2.Parameters["F_jmeno"].Value = prenos.Soubor.Jmeno;
            cmd2.Parameters["F_filesize"].Value = prenos.Soubor.Velikost;
            cmd2.Parameters["F_Data"].Value = prenos.Soubor.Data;
            // The CRC is sent as a signed Int parameter, so its value is cast to int before
            // assignment.
            cmd2.Parameters["F_FileCRC"].Value = (int)prenos.Soubor.Crc.Value;
            cmd2.Parameters["TargetUserId"].Value = prenos.IdPrijemce;

            try
            {
                idPrenosu = (int)cmd2.ExecuteScalar();
                cmd2.Dispose();
            }
            catch (Exception exc)
            {
                cmd2.Dispose();
                throw exc;
            }

            return idPrenosu;
        }


        /// <summary>
        /// Calls the same procedure as the overload above, with two differences: the "uid" is the
        /// given sender instead of the logged-in customer, and the extra IsDorucenka bit is set to
        /// 1. No id is read back.
        /// </summary>
        public void UlozPrenosSoubor(Prenos prenos, String sender)
        {
            String sqlStrPrenos = "SPR_UlozPrenosSouboru";

            SqlCommand cmd2 = new SqlCommand(sqlStrPrenos, conn);
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.Parameters.Add("uid", SqlDbType.VarChar);
            cmd2.Parameters.Add("F_jmeno", SqlDbType.VarChar);
            cmd2.Parameters.Add("F_filesize", SqlDbType.Int);
            cmd2.Parameters.Add("F_Data", SqlDbType.VarBinary);
            cmd2.Parameters.Add("F_FileCRC", SqlDbType.Int);
            cmd2.Parameters.Add("TargetUserId", SqlDbType.VarChar);
            cmd2.Parameters.Add("IsDorucenka", SqlDbType.Bit);

            cmd2.Parameters["uid"].Value = sender;
            cmd2.Parameters["F_jmeno"].Value = prenos.Soubor.Jmeno;
            cmd2.Parameters["F_filesize"].Value = prenos.Soubor.Velikost;
            cmd2.Parameters["F_Data"].Value = prenos.Soubor.Data;
            cmd2.Parameters["F_FileCRC"].Value = (int)prenos.Soubor.Crc.Value;
            cmd2.Parameters["TargetUserId"].Value = prenos.IdPrijemce;
            cmd2.Parameters["IsDorucenka"].Value = 1;

            try
            {
                cmd2.ExecuteNonQuery();
                cmd2.Dispose();
            }
            catch (Exception exc)
            {
                cmd2.Dispose();
                throw exc;
            }
        }

        /// <summary>
        /// Writes the settings for the logged-in customer. Each ServerNastaveni property is mapped
        /// to one procedure parameter, with no checking done here.
        /// </summary>
        public void UlozNastaveni(ServerNastaveni nastaveni)
        {
            String sqlStrUpdateNastaveni = "SPR_UlozNastaveni";
            
            SqlCommand cmdUpdateNastaveni = new SqlCommand(sqlStrUpdateNastaveni, conn);
            cmdUpdateNastaveni.CommandType = CommandType.StoredProcedure;

            cmdUpdateNastaveni.Parameters.Add("uid", SqlDbType.VarChar);
            cmdUpdateNastaveni.Parameters["uid"].Value = this.idZakaznika;
            cmdUpdateNastaveni.Parameters.Add("alertenabled", SqlDbType.Bit);
            cmdUpdateNastaveni.Parameters["alertenabled"].Value = nastaveni.PosliMail;
            cmdUpdateNastaveni.Parameters.Add("AlertAfterHours", SqlDbType.Int);
            cmdUpdateNastaveni.Parameters["AlertAfterHours"].Value = nastaveni.DobaPoslani;
            cmdUpdateNastaveni.Parameters.Add("Mail", SqlDbType.VarChar);
            cmdUpdateNastaveni.Parameters["Mail"].Value = nastaveni.MailZakaznika;
            cmdUpdateNastaveni.Parameters.Add("Dorucenky", SqlDbType.VarChar);
            cmdUpdateNastaveni.Parameters["Dorucenky"].Value = nastaveni.ZasilatDorucenky;

            try
            {
                cmdUpdateNastaveni.ExecuteNonQuery();
                cmdUpdateNastaveni.Dispose();
            }
            catch (Exception exc)
            {
                cmdUpdateNastaveni.Dispose();
                throw exc;
            }
        }

        /// <summary>
        /// Returns the settings from the first row only; the return inside the loop ends reading
        /// after one row. If the procedure returns no rows, the method returns null.
        /// </summary>
        public ServerNastaveni VratNastaveni()
        {
            String sqlNastaveni = "SPR_VratNastaveni";
            
            SqlCommand cmdVratNastaveni = new SqlCommand(sqlNastaveni, conn);
            cmdVratNastaveni.CommandType = CommandType.StoredProcedure;

            cmdVratNastaveni.Parameters.Add("uid", SqlDbType.VarChar);
            cmdVratNastaveni.Parameters["uid"].Value = this.idZakaznika;

            try
            {
                // The using block closes the reader on every path, including the early return, so
                // the shared connection is free for the next command.
                using (SqlDataReader reader = cmdVratNastaveni.ExecuteReader())
                {
                    cmdVratNastaveni.Dispose();
                    while (reader.Read())
                    {
                        // Nullable columns go through the DBNullTo helpers, so a NULL in any of
                        // them reaches the ServerNastaveni constructor as null rather than
                        // throwing.
                        return new ServerNastaveni(DBNullToBoolean(reader["alertenabled"]),
                                                   DBNullToInt32(reader["AlertAfterHours"]),
                                                   DBNullToString(reader["MailZakaznika"]),
                                                   DBNullToBoolean(reader["Dorucenka"]));
                    }
                }

            }
            catch (Exception exc)
            {
                cmdVratNastaveni.Dispose();
                throw exc;
            }
            
            return null;
        }

        /// <summary>
        /// Lists the logged-in customer's transfers that the procedure reports, building one Prenos
        /// with its Soubor from each row. It returns null, not an empty list, when no rows come
        /// back.
        /// </summary>
        public List<Prenos> SeznamNestazenychPrenosu(string TypSouboru)
        {
            List<Prenos> prenosy = new List<Prenos>();

            SqlDataReader myReader = null;
            String sqlStr = "SPR_SeznamNestazenychPrenosu";
            SqlCommand cmd = new SqlCommand(sqlStr, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("uid", SqlDbType.VarChar);
            cmd.Parameters["uid"].Value = idZakaznika;

            try
            {
                myReader = cmd.ExecuteReader();
            }
            catch (Exception exc)
            {
                if (myReader != null)
                {
                    myReader.Close();
                    myReader.Dispose();
                }
                cmd.Dispose();
                throw exc;
            }


            try
            {
                // Only DatumStazeni, F_Data and F_Crc tolerate NULL. Every other column is unboxed
                // directly, so its SQL type must match exactly: PovoleneZarizeni and
                // StazenoZarizenim must arrive as smallint (short), and a NULL in any of these
                // columns throws InvalidCastException.
                while (myReader.Read())
                {
                    prenosy.Add(new Prenos((int)myReader["Id"],
                                           (string)myReader["IdOdesilatel"],
                                           (string)myReader["IdPrijemce"],
                                           (bool)myReader["Odeslano"],
                                           (bool)myReader["Stazeno"],
                                           (DateTime)myReader["DatumOdeslani"],
                                           DBNullToDateTimeParse(myReader["DatumStazeni"]),
                                           (short)myReader["PovoleneZarizeni"],
                                           (short)myReader["StazenoZarizenim"],
                                           new Soubor((int)myReader["F_Id"],
                                                      (string)myReader["F_Jmeno"],
                                                      (int)myReader["F_Velikost"],
                                                      DBNullToByteArray(myReader["F_Data"]),
                                                      (uint?)DBNullToInt32(myReader["F_Crc"]))
                                    )
                           );
                }
                // The reader is closed on both the success and failure paths so that later
                // commands on the shared connection can run.
                myReader.Close();
                myReader.Dispose();
                cmd.Dispose();
            }
            catch (Exception exc)
            {
                myReader.Close();
                myReader.Dispose();
                cmd.Dispose();
                throw exc;
            }

            if (prenosy.Count > 0)
                return prenosy;
            return null;
        }

        /// <summary>
        /// Each DBNullTo helper maps DBNull.Value to null and otherwise unboxes to the exact target
        /// type. For example, a boxed short passed to DBNullToInt32 throws InvalidCastException
        /// instead of widening to int.
        /// </summary>
        public Nullable<Boolean> DBNullToBoolean(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return (Boolean)obj;

        }

        public String DBNullToString(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return (String)obj;

        }

        public Nullable<int> DBNullToInt32(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return (int)obj;

        }

        /// <summary>
        /// Unboxing requires the object to be a boxed uint exactly; a boxed int throws here.
        /// </summary>
        public Nullable<uint> DBNullToUInt32(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return (uint)obj;

        }


        public Byte[] DBNullToByteArray(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return (Byte[])obj;

        }

        public Nullable<DateTime> DBNullToDateTime(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return (DateTime)obj;

        }

        /// <summary>
        /// Unlike DBNullToDateTime, this converts the value to text and parses it back with
        /// DateTime.Parse, so it accepts any value whose string form parses under the current
        /// culture.
        /// </summary>
        public Nullable<DateTime> DBNullToDateTimeParse(object obj)
        {
            if (obj == DBNull.Value)
                return null;
            else
                return DateTime.Parse(obj.ToString());

        }


        /// <summary>
        /// Stores a message with no transfer-log id, by delegating to the two-argument overload.
        /// </summary>
        public void UlozChybu(string message)
        {
            UlozChybu(message, null);
        }

        /// <summary>
        /// Saves an error message in the database with the optional transfer-log id and the current
        /// customer id. If that write fails, the failure is sent to the event log and a new
        /// Exception carrying the formatted message is thrown.
        /// </summary>
        public void UlozChybu(string message, int? idTransLog)
        {
            String sqlStr = "SPR_UlozChybu";

            SqlCommand cmd = new SqlCommand(sqlStr, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("message", SqlDbType.VarChar);
            cmd.Parameters["message"].Value = message;
            cmd.Parameters.Add("idTranslog", SqlDbType.Int);
            cmd.Parameters["idTranslog"].Value = idTransLog;
            cmd.Parameters.Add("idZakaznik", SqlDbType.VarChar);
            cmd.Parameters["idZakaznik"].Value = idZakaznika;

            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }catch(Exception err)
            {
                cmd.Dispose();
                // The original database error text is embedded in the chybaNelzeUlozitChybu
                // resource format, so the event-log entry and the thrown message both include it.
                String hlaska = String.Format(QuaviVel.Server.Properties.Resources.chybaNelzeUlozitChybu, err.Message);
                UlozChybuDoAppLogu(hlaska);
                throw new Exception(hlaska);
            }

        }

        /// <summary>
        /// Returns the first file row for the given id and the logged-in customer, or null if there
        /// are no rows. F_Data is cast directly to a byte array, so a NULL there throws, while
        /// F_Crc may be NULL.
        /// </summary>
        public Soubor StahniSoubor(int idSouboru)
        {
            String sqlStr = "SPR_StahniSouborById";

            SqlCommand cmd = new SqlCommand(sqlStr, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("uid", SqlDbType.VarChar);
            cmd.Parameters["uid"].Value = idZakaznika;
            cmd.Parameters.Add("F_Id", SqlDbType.VarChar);
            cmd.Parameters["F_Id"].Value = idSouboru;

            SqlDataReader myReader;
            try
            {
                myReader = cmd.ExecuteReader();
                cmd.Dispose();
            }
            catch (Exception exc)
            {
                cmd.Dispose();
                throw exc;
            }

            try
            {
                while (myReader.Read())
                {
                    return new Soubor((int)myReader["F_Id"], (string)myReader["F_Jmeno"], (int)myReader["F_Velikost"], (Byte[])myReader["F_Data"], (uint?)DBNullToInt32(myReader["F_Crc"]));
                }
            }
            catch (Exception exc)
            {
                myReader.Close();
                myReader.Dispose();
                throw exc;
            }
            finally
            {
                // Closed on every path, so later commands on this connection can run.
                myReader.Close();
            }

            return null;

        }

        /// <summary>
        /// Marks a file by its id through the procedure; only F_Id is sent, not the customer id.
        /// </summary>
        public void SouborStazeno(int idSouboru)
        {
            String sqlStr = "SPR_OznacSouborDownloaded";

            SqlCommand cmd = new SqlCommand(sqlStr, conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("F_Id", SqlDbType.Int);
            cmd.Parameters["F_Id"].Value = idSouboru;
            try
            {
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception exc)
            {
                cmd.Dispose();
                throw exc;
            }
        }


        /// <summary>
        /// Builds a DataDorucenky from the procedure's rows for the file id. Every row overwrites
        /// the previous result, so with three rows the third one is returned. With no rows, the
        /// method returns null.
        /// </summary>
        public DataDorucenky VratDorucenku(int idSouboru)
        {
            DataDorucenky data = null;

            String sqlStr = "SPR_dorucenky";

            SqlCommand cmd = new SqlCommand(sqlStr, conn);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("F_Id", SqlDbType.Int);
            cmd.Parameters["F_Id"].Value = idSouboru;

            SqlDataReader myReader;
            try
            {
                myReader = cmd.ExecuteReader();
                cmd.Dispose();
            }
            catch (Exception exc)
            {
                cmd.Dispose();
                throw exc;
            }

            try
            {
                while (myReader.Read())
                {
                    // Each column is converted with ToString, so date columns arrive as text
                    // formatted by the current culture rather than as DateTime values.
                    data = new DataDorucenky(myReader["nazev"].ToString(), myReader["uploadTime"].ToString(), myReader["downloadTime"].ToString(), myReader["UserId"].ToString(), myReader["TargetUserId"].ToString());
                }

                // The reader is closed on both paths, which keeps the shared connection usable for
                // the next command.
                myReader.Close();
                myReader.Dispose();
            }
            catch (Exception exc)
            {
                myReader.Close();
                myReader.Dispose();
                throw exc;
            }

            return data;
        }

    }
}
