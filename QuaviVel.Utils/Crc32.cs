namespace QuaviVel.Utils
{
    /// <summary>
    /// Standardní CRC-32 (polynom 0xEDB88320). Soubor se překládá do serveru i klienta, aby obě strany
    /// počítaly stejný součet.
    /// </summary>
    public static class Crc32
    {
        private static readonly uint[] tabulka = VytvorTabulku();

        private static uint[] VytvorTabulku()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                t[i] = c;
            }
            return t;
        }

        /// <summary>
        /// Spočítá CRC-32 zadaných dat.
        /// </summary>
        public static uint Spocitej(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc = tabulka[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
