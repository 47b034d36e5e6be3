namespace QuaviVel.Klient
{
    /// <summary>
    /// Počítadla přenosu souborů: kolik se má poslat a stáhnout, kolik se podařilo a kolik skončilo chybou.
    /// </summary>
    public class StatistikaPrenosu
    {
        public int PosilanoCelkem { get; set; }
        public int PoslanoPocetOperaci { get; set; }
        public int PoslanoPocetChyb { get; set; }
        public int StahovanoCelkem { get; set; }
        public int StahnutoPocetOperaci { get; set; }
        public int StahnutoPocetChyb { get; set; }

        /// <summary> Vynuluje všechna počítadla. </summary>
        public void Vynuluj()
        {
            VynulujOdeslane();
            VynulujPrijate();
        }

        /// <summary> Vynuluje počítadla odesílání. </summary>
        public void VynulujOdeslane()
        {
            PosilanoCelkem = PoslanoPocetOperaci = PoslanoPocetChyb = 0;
        }

        /// <summary> Vynuluje počítadla příjmu. </summary>
        public void VynulujPrijate()
        {
            StahovanoCelkem = StahnutoPocetOperaci = StahnutoPocetChyb = 0;
        }
    }
}
