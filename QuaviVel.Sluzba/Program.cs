using QuaviVel.Konfigurator;
using System.ServiceProcess;
using System.Threading;

namespace QuaviVel.Sluzba
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        static void Main()
        {
            // Waits ten seconds before handing control to the service controller.
            Thread.Sleep(10000);
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new QuaviVelSluzba() 
            };

            // Values 0, 1 and 2 choose Czech, Slovak and English. Any other value leaves the
            // system UI culture. The default is set, so the timer's threads use it too.
            switch(Nastaveni.NastaveniAplikace.Jazyk)
            {
                case 0:
                {
                    System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("cs-CZ");
                    break;
                }
                case 1:
                {
                    System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("sk-SK");
                    break;
                }
                case 2:
                {
                    System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                    break;
                }
            }
            ServiceBase.Run(ServicesToRun);
        }
    }
}
