using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Linq;
using static QuaviVel.Konfigurator.Nastaveni;
using QuaviVel.Konfigurator.Properties;

namespace QuaviVel.Konfigurator
{
    /// <summary>
    /// Třída ObsluhaSluzby
    /// </summary>
    public class ObsluhaSluzby
    {
        /// <summary>
        /// Název služby MediDat, nebo alternativní název, pod kterým ji našla KontrolaSluzby.
        /// </summary>
        public static string Nazev = "MediDat";

        /// <summary>
        /// Kontrola funkčnosti služby.
        /// </summary>
        /// <returns>Stav spuštění MediDat služby.Bool</returns>
        public bool KontrolaSluzby()
        {
            try
            {
                // Either service name counts; if both are installed, the first one listed by
                // GetServices wins.
                ServiceController sluzba = ServiceController.GetServices().FirstOrDefault(f => f.ServiceName == Resources.ServiceNameMediDat || f.ServiceName == Resources.ServiceNameRALBERIO);

                if (sluzba != null)
                {
                    Nazev = sluzba.ServiceName;
                    // An installed but stopped service still leaves Service true; only a missing
                    // service or an exception sets it to false.
                    NastaveniAplikace.Service = true;

                    if (sluzba.Status == ServiceControllerStatus.Running)
                    {
                        NastaveniAplikace.Service = true;
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception vyjimka)
            {
                MessageBox.Show(vyjimka.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            NastaveniAplikace.Service = false;

            return false;
        }

        /// <summary>
        /// Spustí službu MediDat.
        /// </summary>
        /// <returns>True/False.Bool</returns>
        public bool SpustitSluzbu()
        {
            ServiceController servis = new ServiceController(Nazev);
            // 10000 ms gives a 10 second wait for the Running state.
            int limit = 10000;
            TimeSpan timeout = TimeSpan.FromMilliseconds(limit);

            try
            {
                // The name found by KontrolaSluzby is started. Any failure, including an already
                // running service or a timeout in WaitForStatus, returns false.
                servis.Start();
                servis.WaitForStatus(ServiceControllerStatus.Running, timeout);

                return true;
            }
            catch
            {
            }
            finally
            {
                servis.Dispose();
            }

            return false;
        }

        /// <summary>
        /// Zastaví službu MediDat
        /// </summary>
        /// <returns>True/False.Bool</returns>
        public bool ZastavitSluzbu()
        {
            ServiceController servis = new ServiceController(Nazev);
            int limit = 10000;
            TimeSpan timeout = TimeSpan.FromMilliseconds(limit);

            try
            {
                // Same rule as in SpustitSluzbu: any failure or a wait longer than 10 seconds
                // returns false.
                servis.Stop();
                servis.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                return true;
            }
            catch
            {
            }
            finally
            {
                servis.Dispose();
            }

            return false;
        }
    }
}
