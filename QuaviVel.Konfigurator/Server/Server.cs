/*
 * Reads and stores a customer's server-side settings through a SOAP web service. The constructor
 * points Url at the AdresaServeru application setting. VratNastaveni and UlozNastaveni pass
 * through Invoke, with AuthHeaderValue sent as the SOAP header of each call. ServerNastaveni is
 * the XML shape of the exchanged settings.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace QuaviVel.Konfigurator.Server
{
    /// <summary>
    /// Klient webové služby serveru (Server.asmx) pro serverové nastavení zákazníka.
    /// </summary>
    [WebServiceBinding(Name = "ServerSoap", Namespace = "http://tempuri.org/")]
    public class Server : SoapHttpClientProtocol
    {
        /// <summary> Přihlašovací hlavička posílaná s každým voláním. </summary>
        public AuthHeader AuthHeaderValue;

        public Server()
        {
            // Url is read once here, so a changed setting reaches only instances created later.
            Url = global::QuaviVel.Konfigurator.Properties.Settings.Default.AdresaServeru;
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/VratNastaveni", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ServerNastaveni VratNastaveni()
        {
            // Index 0 of the array that Invoke returns holds the return value.
            return (ServerNastaveni)Invoke("VratNastaveni", new object[0])[0];
        }

        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UlozNastaveni", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void UlozNastaveni(ServerNastaveni nastaveni)
        {
            Invoke("UlozNastaveni", new object[] { nastaveni });
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public class AuthHeader : SoapHeader
    {
        public string Login;
        public string Heslo;
        public string UserId;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class ServerNastaveni
    {
        public bool PosliMail;
        /// <summary>
        /// With IsNullable set, a missing DobaPoslani is sent as an element marked nil instead of
        /// being left out.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public int? DobaPoslani;
        public string MailZakaznika;
        public bool ZasilatDorucenky;
    }
}
