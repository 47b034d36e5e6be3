/*
 * Exposes BLL as a SOAP web service, where ASP.NET fills the public auth field from the incoming
 * AuthHeader before each web method runs. Every method that needs data builds a fresh BLL from
 * that header and makes one call. It then releases the SQL object on success and on failure alike,
 * so no database object outlives a request. Rethrown errors reach the client as SOAP faults after
 * BLL has already logged them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using QuaviVel.Server.Properties;
using QuaviVel.Utils;
using System.Xml.Serialization;

namespace QuaviVel.Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Server : WebService
    {
        /// <summary>
        /// Public because the SoapHeader attributes bind the header to a member by this name; it
        /// stays null when the client sends no header, and the BLL constructor then throws.
        /// </summary>
        public AuthHeader auth;
        
        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public void PosliSoubor(string ciloveId, Soubor soubor)
        {
            // Constructed outside the try: if it throws for missing credentials, no SQL object
            // exists and there is nothing to dispose.
            BLL bll = new BLL(auth);
            try
            {
                bll.PosliSoubor(ciloveId, soubor);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block here does the same job as the paired dispose calls in the
                // methods below.
                bll.SQLDispose();
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public Soubor StahniSoubor(int id)
        {
            BLL bll = new BLL(auth);
            try
            {
                Soubor soubor = bll.StahniSoubor(id);
                bll.SQLDispose();
                return soubor;
            }
            catch (Exception ex)
            {
                bll.SQLDispose();
                throw ex;
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public List<Prenos> VratSeznamKeStazeni(string typSouboru)
        {
            BLL bll = new BLL(auth);
            try
            {
                List<Prenos> lstPrenos = bll.SeznamNestazenychPrenosu(typSouboru);
                bll.SQLDispose();
                return lstPrenos;
            }
            catch (Exception ex)
            {
                bll.SQLDispose();
                throw ex;
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public void OznacSouborStazeny(int idSouboru)
        {
            BLL bll = new BLL(auth);
            try
            {
                bll.OznacSouborStazeny(idSouboru);
                bll.SQLDispose();
            }
            catch (Exception ex)
            {
                bll.SQLDispose();
                throw ex;
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public ServerNastaveni VratNastaveni()
        {
            BLL bll = new BLL(auth);
            try
            {
                ServerNastaveni srvNastaveni = bll.VratNastaveni();
                bll.SQLDispose();
                return srvNastaveni;
            }
            catch (Exception ex)
            {
                bll.SQLDispose();
                throw ex;
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public void UlozNastaveni(ServerNastaveni nastaveni)
        {
            BLL bll = new BLL(auth);
            try
            {
                 bll.UlozNastaveni(nastaveni);
                 bll.SQLDispose();
            }
            catch (Exception ex)
            {
                bll.SQLDispose();
                throw ex;
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public string VratVerzi()
        {
            BLL bll = new BLL(auth);
            try
            {
                // BLL.VratVerzi returns null instead of throwing when it fails, so the client then
                // receives a null version string.
                string verze = bll.VratVerzi();
                bll.SQLDispose();
                return verze;
            }
            catch (Exception ex)
            {
                bll.SQLDispose();
                throw ex;
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public SouborAktualizace[] VratNovouVerzi()
        {
            BLL bll = new BLL(auth);
            try
            {
                SouborAktualizace[] verze = bll.VratNovouVerzi();
                bll.SQLDispose();
                return verze;
            }
            catch (Exception ex)
            {
                bll.SQLDispose();
                throw ex;
            }
        }

        [SoapHeader("auth", Direction = SoapHeaderDirection.In)]
        [WebMethod]
        public bool OvereniPripojeni()
        {
            // Answers true without building a BLL, so it touches neither the credentials nor the
            // database; a successful call shows only that the service can be reached.
            return true;
        }
    }

    /// <summary>
    /// Carries the caller's credentials in the SOAP header; BLL requires Login and Heslo to be
    /// non-empty and passes all three values to SQL.
    /// </summary>
    public class AuthHeader : SoapHeader
    {
        public string Login;
        public string Heslo;
        public string UserId;
    }
}
