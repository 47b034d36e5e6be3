/*
 * Calls the file-transfer operations of a SOAP web service. Every public method of Server passes
 * its arguments, in order, to the Invoke method of SoapHttpClientProtocol. Invoke sends them as a
 * document/literal wrapped request and returns the response values as an array. Each method is
 * marked with SoapHeader on AuthHeaderValue, so the AuthHeader held in that field goes with every
 * request. That field and Url, which no code here sets, must be assigned before the first call.
 * Soubor, Prenos and SouborAktualizace are the XML shapes of the messages, all in the Ns
 * namespace.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace QuaviVel.Klient.Server
{
    /// <summary>
    /// Klient webové služby serveru (Server.asmx) pro přenos souborů.
    /// </summary>
    [WebServiceBinding(Name = "ServerSoap", Namespace = Server.Ns)]
    public class Server : SoapHttpClientProtocol
    {
        /// <summary>
        /// Ns is both the XML namespace of the requests, responses and data types and the prefix of
        /// each SOAP action, which is Ns followed by the method name. It has to match the service's
        /// namespace, or the server will not recognise the elements.
        /// </summary>
        internal const string Ns = "http://tempuri.org/";

        /// <summary> Přihlašovací hlavička posílaná s každým voláním. </summary>
        public AuthHeader AuthHeaderValue;

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod(Ns + "PosliSoubor", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void PosliSoubor(string ciloveId, Soubor soubor)
        {
            Invoke("PosliSoubor", new object[] { ciloveId, soubor });
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod(Ns + "StahniSoubor", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Soubor StahniSoubor(int id)
        {
            // Invoke returns the response's values as an array, and index 0 holds the return
            // value; the cast throws if that value is not a Soubor.
            return (Soubor)Invoke("StahniSoubor", new object[] { id })[0];
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod(Ns + "VratSeznamKeStazeni", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Prenos[] VratSeznamKeStazeni(string typSouboru)
        {
            return (Prenos[])Invoke("VratSeznamKeStazeni", new object[] { typSouboru })[0];
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod(Ns + "OznacSouborStazeny", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void OznacSouborStazeny(int idSouboru)
        {
            Invoke("OznacSouborStazeny", new object[] { idSouboru });
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod(Ns + "VratVerzi", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string VratVerzi()
        {
            return (string)Invoke("VratVerzi", new object[0])[0];
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod(Ns + "VratNovouVerzi", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SouborAktualizace[] VratNovouVerzi()
        {
            return (SouborAktualizace[])Invoke("VratNovouVerzi", new object[0])[0];
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod(Ns + "OvereniPripojeni", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool OvereniPripojeni()
        {
            return (bool)Invoke("OvereniPripojeni", new object[0])[0];
        }
    }

    [XmlType(Namespace = Server.Ns)]
    [XmlRoot(Namespace = Server.Ns, IsNullable = false)]
    public class AuthHeader : SoapHeader
    {
        public string Login;
        public string Heslo;
        public string UserId;
    }

    [XmlType(Namespace = Server.Ns)]
    public class Soubor
    {
        public int Id;
        public string Jmeno;
        public int Velikost;
        [XmlElement(DataType = "base64Binary")]
        public byte[] Data;
        /// <summary>
        /// Crc is a uint, like the result of Crc32.Spocitej. With IsNullable set, a null is sent as
        /// an element marked nil instead of being left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public uint? Crc;
    }

    [XmlType(Namespace = Server.Ns)]
    public class Prenos
    {
        public string IdOdesilatel;
        public Soubor Soubor;
    }

    [XmlType(Namespace = Server.Ns)]
    public class SouborAktualizace
    {
        public string PlnyNazev;
        [XmlElement(DataType = "base64Binary")]
        public byte[] DataSouboru;
    }
}
