/*
 * Holds one run's result record; the constructor calls Clear, so a new instance starts from the
 * same defaults as a reused one, with result NOTSET until a caller sets it.
 */
using System;

namespace Project
{    
    public class CResult
    {
        public enum eResult { NG, OK, NOTSET };
        
        public Pub.eRunType runType;
        public eResult result;
        public DateTime startTime;
        public string SID;
        public string ITName;
        public string VLot;
        public string VName;
        public int SlotIndex;
        public int Qty;             // 每盒物料數量

        public CResult() { Clear(); }

        public void Clear()
        {
            Qty = 0;
            runType = Pub.eRunType.IN;
            // -1 lies outside any zero-based index, so no slot is selected after clearing.
            SlotIndex = -1;
            SID = string.Empty;
            ITName = string.Empty;
            VLot = string.Empty;
            VName = string.Empty;
            result = eResult.NOTSET;
            startTime = DateTime.Parse("1982-11-23");
            SID = string.Empty;
        }
    }
}
