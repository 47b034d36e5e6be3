using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace QuaviVel.Konfigurator
{
    /// <summary>
    /// Statická třída Secure obsahuje metody pro počítání s kryptografií a podpisy.
    /// </summary>
    public static class Secure
    {
        /// <summary>
        /// Certifikáty příjemců podle sériového čísla.
        /// </summary>
        private static Dictionary<string, X509Certificate2> recipientCert = new Dictionary<string, X509Certificate2>();

        /// <summary> Certifikát. </summary>
        public static X509Certificate2 MyCert { get; set; }

        /// <summary>
        /// Získá certifikáty příjemců.
        /// </summary>
        public static Dictionary<string, X509Certificate2> RecipientCert
        {
            get { return recipientCert; }
            set { recipientCert = value; }
        }

        /// <summary>
        /// Metoda dešifrovává data.
        /// </summary>
        /// <param name="data">Data k dešifrování.</param>
        /// <param name="certificate">Certifikát.</param>
        /// <returns>Vrací dešifrovaná data.</returns>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentException"/>
        public static byte[] DecryptData(byte[] data, Nastaveni.MyCertificate certificate)
        {
            if (data == null || data.Length == 0) { throw new ArgumentNullException("Data jsou prázdná", "data"); }
            if (certificate == null) { throw new ArgumentException("Nesprávný certifikát", "certificat"); }

            byte[] decryptedData = data;

            EnvelopedCms cms = new EnvelopedCms(new ContentInfo(decryptedData));

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            // Decode replaces the placeholder content passed to the constructor, so the input must
            // be a full encoded enveloped message.
            cms.Decode(decryptedData);
            // Uses the first recipient only, matched against the current user's personal store; an
            // envelope for several recipients fails unless the first one is ours.
            cms.Decrypt(cms.RecipientInfos[0], store.Certificates);
            decryptedData = cms.ContentInfo.Content;

            return decryptedData;
        }

        /// <summary>
        /// Metoda šifrování dat.
        /// </summary>
        /// <param name="data">Data pro šifrování.</param>
        /// <param name="certificate">Certifikát příjemce.</param>
        /// <returns>Vrací zašifrovaného data.</returns>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentException"/>
        public static byte[] EncryptData(byte[] data, Nastaveni.RecipientCertificate certificate)
        {
            if (data == null || data.Length == 0) { throw new ArgumentNullException("Data jsou prázdná", "data"); }
            if (certificate == null) { throw new ArgumentException("Nesprávný certifikát", "certificate"); }

            EnvelopedCms cms = new EnvelopedCms(new ContentInfo(data));
            // The recipient certificate must already be in RecipientCert under this serial number,
            // or a KeyNotFoundException is thrown.
            CmsRecipient recipient = new CmsRecipient(SubjectIdentifierType.IssuerAndSerialNumber, RecipientCert[certificate.SerialNumber]);
            cms.Encrypt(recipient);

            return cms.Encode();
        }

        /// <summary>
        /// Metoda exportuje veřejný klíč certifikátu.
        /// </summary>
        /// <param name="selCert">Sériové číslo certifikátu pro export.</param>
        public static void ExportPublicKey(string selCert)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            // When no certificate matches, nothing is exported and the caller is told.
            foreach (X509Certificate2 cert in store.Certificates)
            {
                if (cert.SerialNumber == selCert)
                {
                    MyCert = cert;
                    break;
                }
            }
            if (MyCert == null || MyCert.SerialNumber != selCert) { throw new ArgumentException("Nesprávný certifikát", "selCert"); }

            SaveFileDialog frm = new SaveFileDialog();
            frm.Filter = "Certificate files (*.cer)|*.cer";
            frm.FileName = "PublicKey";
            frm.Title = @"Uložte certifikát pouze s vaším veřejným klíčem";
            if (frm.ShowDialog() == DialogResult.OK && frm.FileName != "")
            {
                // Cert content type exports only the public part; the private key never reaches
                // the file.
                File.WriteAllBytes(frm.FileName, MyCert.Export(X509ContentType.Cert));
            }
        }

        /// <summary>
        /// Metoda získá certifikát.
        /// </summary>
        /// <param name="num">Sériové číslo.</param>
        /// <param name="hash">Hash.</param>
        /// <returns>Zadaný certifikát.</returns>
        public static X509Certificate2 FindCertificate(string num, string hash)
        {
            X509Certificate2 cert = null;

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            // Find narrows the candidates by serial; the thumbprint check then picks the exact
            // certificate, and null is returned when nothing matches.
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindBySerialNumber, num, false);

            foreach (X509Certificate2 X509Cert in certs)
            {
                try
                {
                    // Both serial and hash must be non-null and equal; the hash comparison is
                    // case-sensitive against the uppercase hex from GetCertHashString.
                    if (num != null && hash != null && X509Cert.SerialNumber == num && X509Cert.GetCertHashString() == hash) { cert = X509Cert; break; }
                }
                catch (CryptographicException)
                {
                    Console.WriteLine(@"Information could not be written out for this certificate.");
                }
            }

            store.Close();

            return cert;
        }

        /// <summary>
        /// Metoda nechá uživatele vybrat jeden certifikát z úložiště.
        /// </summary>
        /// <param name="store">Název úložiště.</param>
        /// <param name="location">Umístění úložiště.</param>
        /// <param name="windowTitle">Titulek okna.</param>
        /// <param name="windowMsg">Zpráva zobrazená v okně.</param>
        /// <returns>Vybraný certifikát z uložiště.</returns>
        public static X509Certificate2 SelectCert(StoreName store, StoreLocation location, string windowTitle, string windowMsg)
        {
            X509Certificate2 cert = null;

            X509Store x509Store = new X509Store(store, location);
            x509Store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection collection = X509Certificate2UI.SelectFromCollection(x509Store.Certificates, windowTitle, windowMsg, X509SelectionFlag.SingleSelection);

            // Cancelling the dialog gives an empty collection, so the method returns null.
            if (collection.Count > 0)
            {
                X509Certificate2Enumerator enumerator = collection.GetEnumerator();
                enumerator.MoveNext();
                cert = enumerator.Current;
            }

            x509Store.Close();

            return cert;
        }
    }
}
