using System;
using System.Data;

namespace DallaRa
{
    /// <summary>
    /// Cursor over the precomputed transitions of the panchang (table BINARY_FILE of the BinaryFile database, as
    /// Panchang.FillBinaryData reads it): one record a change, in time order. A record holds the day number N at which
    /// its state ends and the state, STITHI = "SunRasiNx,MonRasiNx,Karan,Yoga,Mah,Eclipse".
    /// </summary>
    internal class AccessingBinaryFile
    {
        internal struct BinaryRecord
        {
            internal double Date;
            internal byte SunRasiNx;
            internal byte MonRasiNx;
            internal byte Karan;
            internal byte Yoga;
            internal byte Mah;
            internal byte Eclipse;
        }

        private DataTable records = new DataTable();

        //The record read last and its position
        internal BinaryRecord N1TD;
        internal int CurrRec = -1;

        internal void ReadFileHeader()
        {
            records = DBModule.GetDataTable("SELECT N, STITHI FROM BINARY_FILE ORDER BY FTITHT", "BinaryFile", true);
            CurrRec = -1;
        }

        /// <summary>Reads the record count places after the current one</summary>
        internal void ReadForward(int count)
        {
            Read(CurrRec + count);
        }

        /// <summary>Reads, from the current record on, the count-th one dated from fromDate to toDate; stays where it is when there is none</summary>
        internal void ReadForward(int count, double fromDate, double toDate)
        {
            for (int record = Math.Max(CurrRec, 0); record < records.Rows.Count; record++)
            {
                double date = Convert.ToDouble(records.Rows[record]["N"]);
                if (date > toDate)
                    break;
                if (date >= fromDate && --count == 0)
                {
                    Read(record);
                    break;
                }
            }
        }

        private void Read(int record)
        {
            if (record < 0 || record >= records.Rows.Count)
                return;
            string[] values = records.Rows[record]["STITHI"].ToString().Split(',');
            CurrRec = record;
            N1TD.Date = Convert.ToDouble(records.Rows[record]["N"]);
            N1TD.SunRasiNx = Convert.ToByte(values[0]);
            N1TD.MonRasiNx = Convert.ToByte(values[1]);
            N1TD.Karan = Convert.ToByte(values[2]);
            N1TD.Yoga = Convert.ToByte(values[3]);
            N1TD.Mah = Convert.ToByte(values[4]);
            N1TD.Eclipse = Convert.ToByte(values[5]);
        }
    }
}
