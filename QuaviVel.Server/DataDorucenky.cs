/*
 * Holds the receipt details for one downloaded file; all five values are strings, both times
 * included, and PosliDorucenku copies them into the receipt text unchanged.
 */
using System;

namespace QuaviVel.Server
{
    public class DataDorucenky
    {
        public String nazev { set; get; }

        public String uploadTime { set; get; }

        public String downloadTime { set; get; }

        public String UserId { set; get; }

        public String TargetUserId { set; get; }

        public DataDorucenky(string nazev, string uploadTime, string downloadTime, string UserId, string TargetUserId)
        {
            this.nazev = nazev;
            this.uploadTime = uploadTime;
            this.downloadTime = downloadTime;
            this.UserId = UserId;
            this.TargetUserId = TargetUserId;
        }

        public DataDorucenky()
        {
        }
    }
}
